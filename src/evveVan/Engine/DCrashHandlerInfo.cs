/*
 * Opaque 520-byte native C++ value type flagged UnsafeValueType; no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using vc.cppcli.attributes.ad;
using vc.cppcli.attributes.ac;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 520), NativeCppClass, UnsafeValueType]
internal struct DCrashHandlerInfo
{
    private long _data;
}
