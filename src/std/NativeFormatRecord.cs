/*
 * Opaque 40-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using Microsoft.VisualC;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass, UnsafeValueType]
internal struct NativeFormatRecord
{
    private long _data;
}
