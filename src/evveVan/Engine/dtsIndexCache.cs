using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
public struct dtsIndexCache
{
    internal long cache;
}

internal partial class Module1
{
	internal static unsafe void FreeIndexCache(dtsIndexCache* a, uint flags)
	{
		dtsIndexCache_Free(a->cache);
		a->cache = 0L;
		if (flags == 1U)
		{
			delete(a, 16UL);
		}
	}
}
