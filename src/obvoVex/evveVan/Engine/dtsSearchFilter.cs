using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// Holds the handle of an engine search filter.
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
public struct dtsSearchFilter
{
    private long _data;
}
