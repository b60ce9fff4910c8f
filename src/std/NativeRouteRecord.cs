/*
 * Opaque 54-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 54), UnsafeValueType, NativeCppClass]
internal struct NativeRouteRecord
{
    private long _data;
}
