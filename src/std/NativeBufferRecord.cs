/*
 * Opaque 49-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 49), NativeCppClass, UnsafeValueType]
internal struct NativeBufferRecord
{
    private long _data;
}
