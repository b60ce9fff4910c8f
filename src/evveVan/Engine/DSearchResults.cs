using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 960), NativeCppClass]
public unsafe struct DSearchResults
{
    internal long results;
    internal int iCurrent;
    internal dtsSearchResultsItem item;
}

internal partial class Module1
{
	internal static unsafe DSearchResults* InitSearchResults(DSearchResults* a, int maxCount, int flags)
	{
		a->results = dtsSR_Alloc(maxCount, flags);
		// -1 means there is no current document until GotoSearchResultsDoc succeeds.
		a->iCurrent = -1;
		return a;
	}

	internal static unsafe int GotoSearchResultsDoc(DSearchResults* a, int iDoc)
	{
		// On failure (null, negative, or an index the engine rejects) the method returns -1 and
		// leaves iCurrent unchanged.
		if (a == null || iDoc < 0 || dtsSR_GetDocInfo(a->results, iDoc, &a->item) == 0)
		{
			return -1;
		}
		a->iCurrent = iDoc;
		return iDoc;
	}
}
