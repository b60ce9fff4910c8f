/*
 * Opaque 33-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 33), NativeCppClass, UnsafeValueType]
internal struct NativeFilterRecord
{
    private long _data;
}
