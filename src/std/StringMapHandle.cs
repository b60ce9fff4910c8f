/*
 * Opaque 32-byte native C++ value type with no readable members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
internal struct StringMapHandle
{
    private long _data;
}
