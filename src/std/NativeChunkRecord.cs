/*
 * Opaque 59-byte native C++ value type flagged UnsafeValueType; StructLayout Size sets its
 * footprint.
 */
using Microsoft.VisualC;
using std;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 59), UnsafeValueType, NativeCppClass]
internal struct NativeChunkRecord
{
    private long _data;
}
