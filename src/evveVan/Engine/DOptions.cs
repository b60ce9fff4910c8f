using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 7896), NativeCppClass]
internal unsafe struct DOptions
{
    public sbyte** strings;
    public int count;
}

internal partial class Module1
{
	/// <summary>
	/// Frees count strings and then the array. The fields are reset so that a second call frees
	/// nothing.
	/// </summary>
	internal static unsafe void DestroyOptions(DOptions* a)
	{
		for (int i = 0; i < a->count; i++)
		{
			delete(a->strings[i], 0UL);
		}
		delete(a->strings, 0UL);
		a->strings = null;
		a->count = 0;
	}
}
