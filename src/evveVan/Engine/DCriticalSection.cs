/*
 * Opaque 40-byte native C++ value type holding a nested opaque 8-byte Lock struct, which is marked
 * not CLS-compliant.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass]
internal struct DCriticalSection
{
    private long _data;
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    [CLSCompliant(false)]
    public struct Lock
    {
        private long _data;
    }
}
