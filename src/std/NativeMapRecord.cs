/*
 * Opaque 53-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 53), UnsafeValueType, NativeCppClass]
internal struct NativeMapRecord
{
    private long _data;
}
