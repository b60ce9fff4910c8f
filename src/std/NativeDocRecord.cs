/*
 * Opaque 41-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 41), NativeCppClass, UnsafeValueType]
internal struct NativeDocRecord
{
    private long _data;
}
