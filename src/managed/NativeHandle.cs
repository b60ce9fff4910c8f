/*
 * An 8-byte native handle value; Destroy hands the struct's address to Module1.FreeStreamHandle.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle
{
	[SpecialName]
	public unsafe static void Destroy(NativeHandle* handle)
	{
		Module1.FreeStreamHandle(handle);
	}

	private long m_handle;
}
