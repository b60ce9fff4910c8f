/*
 * An 8-byte native reference value; Release hands the struct's address to
 * Module1.FreeDataSourceHandle.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeReference
{
	[SpecialName]
	public unsafe static void Release(NativeReference* reference)
	{
		Module1.FreeDataSourceHandle(reference);
	}

	private long m_reference;
}
