/*
 * Opaque 45-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 45), NativeCppClass, UnsafeValueType]
internal struct NativeOffsetRecord
{
    private long _data;
}
