/*
 * Opaque 38-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 38), NativeCppClass, UnsafeValueType]
internal struct NativeMarkerRecord
{
    private long _data;
}
