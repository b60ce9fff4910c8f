/*
 * Opaque 24-byte native C++ value type with no readable members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct EntryHandle
{
    private long _data;
}
