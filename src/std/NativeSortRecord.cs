/*
 * Opaque 34-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 34), NativeCppClass, UnsafeValueType]
internal struct NativeSortRecord
{
    private long _data;
}
