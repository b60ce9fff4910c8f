/*
 * Opaque 47-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 47), UnsafeValueType, NativeCppClass]
internal struct NativeRangeRecord
{
    private long _data;
}
