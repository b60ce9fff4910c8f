/*
 * Opaque 20-byte native C++ value type; StructLayout Size sets its footprint.
 */
using Microsoft.VisualC;
using std;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass]
internal struct NativeStateRecord
{
    private int _data;
}
