/*
 * Opaque 50-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 50), NativeCppClass, UnsafeValueType]
internal struct NativeTableRecord
{
    private long _data;
}
