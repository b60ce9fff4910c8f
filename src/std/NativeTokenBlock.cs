/*
 * Opaque 22-byte native C++ value type flagged UnsafeValueType; StructLayout Size sets its
 * footprint.
 */
using std;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 22), UnsafeValueType, NativeCppClass]
internal struct NativeTokenBlock
{
    private long _data;
}
