/*
 * Opaque 28-byte native C++ value type with no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 28), NativeCppClass]
internal struct NativePoolRecord
{
    private int _data;
}
