/*
 * Opaque 32-byte native C++ value type with no readable members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
internal struct FdHandle
{
    private long _data;
}
