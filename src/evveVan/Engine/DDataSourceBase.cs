/*
 * Opaque 360-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using Microsoft.VisualC;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 360), UnsafeValueType, NativeCppClass]
internal struct DDataSourceBase
{
    private long _data;
}
