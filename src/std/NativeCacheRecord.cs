/*
 * Opaque 51-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 51), NativeCppClass, UnsafeValueType]
internal struct NativeCacheRecord
{
    private long _data;
}
