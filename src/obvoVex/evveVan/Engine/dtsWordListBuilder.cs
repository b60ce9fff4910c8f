using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// Holds the handle of an engine word list builder.
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
public struct dtsWordListBuilder
{
    private long _data;
}
