/*
 * Opaque 52-byte native C++ value type with no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 52), NativeCppClass]
internal struct NativeIndexBlock
{
    private int _data;
}
