/*
 * Opaque 4792-byte native C++ value type flagged UnsafeValueType; StructLayout Size sets its
 * footprint.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using vc.cppcli.attributes.ad;
using vc.cppcli.attributes.ac;
using std;

[StructLayout(LayoutKind.Sequential, Size = 4792), UnsafeValueType, NativeCppClass]
internal struct CInternalApiConvertJob
{
    private long _data;
}
