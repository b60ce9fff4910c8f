/*
 * Opaque 39-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 39), UnsafeValueType, NativeCppClass]
internal struct NativeStreamRecord
{
    private long _data;
}
