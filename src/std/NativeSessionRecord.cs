/*
 * Opaque 28-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using Microsoft.VisualC;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 28), UnsafeValueType, NativeCppClass]
internal struct NativeSessionRecord
{
    private long _data;
}
