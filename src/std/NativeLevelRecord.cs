/*
 * Opaque 20-byte native C++ value type with no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass]
internal struct NativeLevelRecord
{
    private int _data;
}
