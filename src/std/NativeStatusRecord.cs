/*
 * Opaque 48-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using Microsoft.VisualC;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass, UnsafeValueType]
internal struct NativeStatusRecord
{
    private long _data;
}
