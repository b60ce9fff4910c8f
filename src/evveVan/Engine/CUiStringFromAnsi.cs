/*
 * Opaque 48-byte native C++ value type with no readable members.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass]
internal struct CUiStringFromAnsi
{
    private long _data;
}
