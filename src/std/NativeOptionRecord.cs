/*
 * Opaque 36-byte native C++ value type; StructLayout Size, not its single int field, sets its
 * size.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using vc.cppcli.attributes.ac;
using vc.cppcli.attributes.at;
using vc.cppcli.attributes.ad;

[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass]
internal struct NativeOptionRecord
{
    private int _data;
}
