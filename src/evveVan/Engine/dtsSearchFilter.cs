using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
public struct dtsSearchFilter
{
    private long _data;
}
