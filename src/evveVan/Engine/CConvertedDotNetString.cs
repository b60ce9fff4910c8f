/*
 * Opaque 40-byte native C++ value type; no managed members are readable.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass]
internal struct CConvertedDotNetString
{
    private long _data;
}
