using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
public unsafe struct DSearchReportJob
{
    internal byte* selected;
    internal int count;
}

internal partial class Module1
{
	internal static unsafe void eyk(DSearchReportJob* a)
	{
		eym(a, 0, a->count - 1);
	}

	internal static unsafe void eyl(DSearchReportJob* a)
	{
		for (int i = 0; i < a->count; i++)
		{
			a->selected[i] = 0;
		}
	}

	internal static unsafe void eym(DSearchReportJob* a, int iFirstItem, int iLastItem)
	{
		for (int i = (iFirstItem < 0) ? 0 : iFirstItem; i <= iLastItem && i < a->count; i++)
		{
			a->selected[i] = 1;
		}
	}
}
