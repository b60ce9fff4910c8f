/*
 * Opaque 12-byte native C++ value type; StructLayout Size sets its footprint.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass]
internal struct CAccessFlags
{
    private int _data;
}
