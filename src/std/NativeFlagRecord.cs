/*
 * Opaque 28-byte native C++ value type with no readable members.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 28), NativeCppClass]
internal struct NativeFlagRecord
{
    private int _data;
}
