/*
 * Opaque 30-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 30), NativeCppClass, UnsafeValueType]
internal struct NativeCursorRecord
{
    private long _data;
}
