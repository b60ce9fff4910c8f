using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// The native part of a running job: the handle of the job that the engine's callbacks receive.
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct DJobBase
{
    public IntPtr reportData;
}
