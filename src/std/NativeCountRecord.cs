/*
 * Opaque 46-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 46), UnsafeValueType, NativeCppClass]
internal struct NativeCountRecord
{
    private long _data;
}
