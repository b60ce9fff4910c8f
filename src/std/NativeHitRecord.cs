/*
 * Opaque 35-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 35), NativeCppClass, UnsafeValueType]
internal struct NativeHitRecord
{
    private long _data;
}
