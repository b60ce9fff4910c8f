/*
 * Opaque 31-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 31), NativeCppClass, UnsafeValueType]
internal struct NativeIndexRecord
{
    private long _data;
}
