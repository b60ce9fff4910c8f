/*
 * Opaque 37-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 37), UnsafeValueType, NativeCppClass]
internal struct NativeFieldRecord
{
    private long _data;
}
