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
	internal static unsafe void SelectAllReportItems(DSearchReportJob* a)
	{
		// With count 0 the last index is -1, and nothing is selected.
		SelectReportItems(a, 0, a->count - 1);
	}

	internal static unsafe void ClearReportSelections(DSearchReportJob* a)
	{
		for (int i = 0; i < a->count; i++)
		{
			a->selected[i] = 0;
		}
	}

	/// <summary>
	/// The range is clamped to 0..count-1, and a last index below the first selects nothing. For
	/// example, with count 5, the range (-2, 10) selects 0..4.
	/// </summary>
	internal static unsafe void SelectReportItems(DSearchReportJob* a, int iFirstItem, int iLastItem)
	{
		for (int i = (iFirstItem < 0) ? 0 : iFirstItem; i <= iLastItem && i < a->count; i++)
		{
			a->selected[i] = 1;
		}
	}
}
