/*
 * Opaque 280-byte native C++ value type flagged UnsafeValueType; StructLayout Size sets its
 * footprint.
 */
using Microsoft.VisualC;
using std;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using vc.cppcli.attributes.ac;
using vc.cppcli.attributes.ad;

[StructLayout(LayoutKind.Sequential, Size = 280), UnsafeValueType, NativeCppClass]
internal struct DConvertPathRequest
{
    private long _data;
}
