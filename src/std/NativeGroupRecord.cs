/*
 * Opaque 36-byte native C++ value type with no readable members.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass]
internal struct NativeGroupRecord
{
    private int _data;
}
