using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

/// <summary>
/// Holds the GCHandle, as an IntPtr, that the native report callback receives. NetJobBase allocates
/// 16 bytes for it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct DJobBase
{
    public IntPtr reportData;
}
