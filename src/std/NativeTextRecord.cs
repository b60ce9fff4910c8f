/*
 * Opaque 44-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 44), NativeCppClass, UnsafeValueType]
internal struct NativeTextRecord
{
    private long _data;
}
