/*
 * Public opaque 10816-byte native C++ value type flagged UnsafeValueType.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 10816), NativeCppClass, UnsafeValueType]
public struct CApiIndexJobForNet
{
    private long _data;
}
