/*
 * Opaque 32-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 32), UnsafeValueType, NativeCppClass]
internal struct NativeQueryRecord
{
    private long _data;
}
