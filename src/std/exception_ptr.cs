/*
 * Opaque 16-byte native value type whose static Destroy, marked SpecialName, passes the given
 * pointer unchanged to Module1.__ExceptionPtrDestroy; nothing else reads or changes the struct
 * here.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using vc.cppcli.modopts;
using vc.cppcli.attributes.u;
using CrtImplementationDetails;

namespace std
{
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct exception_ptr
{
    [SpecialName]
    public static unsafe void Destroy(exception_ptr* exceptionPtr)
    {
      Module1.__ExceptionPtrDestroy(exceptionPtr);
    }

    private long _data;
}
}
