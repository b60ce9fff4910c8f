/*
 * Opaque 52-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 52), UnsafeValueType, NativeCppClass]
internal struct NativeSlotRecord
{
    private long _data;
}
