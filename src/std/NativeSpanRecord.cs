/*
 * Opaque 42-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 42), NativeCppClass, UnsafeValueType]
internal struct NativeSpanRecord
{
    private long _data;
}
