/*
 * Opaque 36-byte native C++ value type flagged UnsafeValueType; StructLayout Size sets its
 * footprint.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using vc.cppcli.attributes.u;

[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass, UnsafeValueType]
internal struct NativeEntryRecord
{
    private long _data;
}
