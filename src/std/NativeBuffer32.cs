/*
 * A 32-byte native buffer. CopyFrom forwards to Module1.CopyNativeBuffer and skips the call only
 * when target is null.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct NativeBuffer32
	{
		[SpecialName]
		public unsafe static void CopyFrom(NativeBuffer32* target, NativeBuffer32* source)
		{
			if (target != null)
			{
				Module1.CopyNativeBuffer(target, source);
			}
		}

		private long m_storage;
	}
}
