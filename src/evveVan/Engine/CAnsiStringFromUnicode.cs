/*
 * Opaque 40-byte native C++ value type; no managed members are readable.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass]
internal struct CAnsiStringFromUnicode
{
    private long _data;
}
