/*
 * Opaque 12-byte native C++ value type with no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass]
internal struct NativeCursorBlock
{
    private int _data;
}
