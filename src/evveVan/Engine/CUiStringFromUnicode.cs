/*
 * Opaque 48-byte native C++ value type; no managed members are readable.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass]
internal struct CUiStringFromUnicode
{
    private long _data;
}
