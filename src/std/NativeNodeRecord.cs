/*
 * Opaque 55-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 55), UnsafeValueType, NativeCppClass]
internal struct NativeNodeRecord
{
    private long _data;
}
