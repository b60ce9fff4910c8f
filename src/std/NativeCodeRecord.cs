/*
 * Opaque 44-byte native C++ value type; StructLayout Size, not its single int field, sets its
 * footprint.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using vc.cppcli.attributes.ad;
using vc.cppcli.attributes.ac;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 44), NativeCppClass]
internal struct NativeCodeRecord
{
    private int _data;
}
