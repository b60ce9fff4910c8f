/*
 * Opaque 27-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 27), NativeCppClass, UnsafeValueType]
internal struct NativeTokenRecord
{
    private long _data;
}
