/*
 * Opaque 43-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 43), UnsafeValueType, NativeCppClass]
internal struct NativeLinkRecord
{
    private long _data;
}
