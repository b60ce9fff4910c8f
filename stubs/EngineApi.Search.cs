// Stand-in for the evveVan engine's C API: search jobs, search results (dtsSR_*), search filters (dtsSF_*)
// and the index cache (dtsIndexCache_*).
using EngineStandIn;

internal unsafe partial class Module1
{
    internal static void dtssDoSearchJob(dtsSearchJob* job, short* result) => Searcher.Run(job, result);

    internal static long dtsSR_Alloc(int maxCount, int unused) => Native.NewHandle(new ResultSet { MaxCount = maxCount });

    internal static void dtsSR_Free(long results)
    {
        Native.Get<ResultSet>(results)?.Arena.Dispose();
        Native.FreeHandle(results);
    }

    internal static void dtsSR_GetCounts(long results, int* count, int* hitCount, int* maxCount)
    {
        var rs = Native.Get<ResultSet>(results);
        int hits = 0;
        if (rs != null) foreach (var e in rs.Items) hits += e.Hits.Length;
        if (count != null) *count = rs?.Items.Count ?? 0;
        if (hitCount != null) *hitCount = hits;
        if (maxCount != null) *maxCount = rs?.MaxCount ?? 0;
    }

    internal static int dtsSR_GetDocInfo(long results, int iDoc, dtsSearchResultsItem* item)
    {
        var rs = Native.Get<ResultSet>(results);
        if (rs == null || iDoc < 0 || iDoc >= rs.Items.Count)
        {
            if (item != null) *item = default;
            return 0;
        }
        rs.Arena.Clear();
        rs.Items[iDoc].Fill(item, rs.Arena, (rs.SearchFlags & ResultSet.dtsSearchWantHitsArray) != 0,
            (rs.SearchFlags & ResultSet.dtsSearchWantHitsByWord) != 0);
        return 1;
    }

    internal static long dtsSF_Alloc() => Native.NewHandle(new SearchFilterImpl());

    internal static void dtsSF_Free(ulong filter) => Native.FreeHandle((long)filter);

    internal static void dtsSF_SelectAll(ulong filter, int whichIndex) => Native.Get<SearchFilterImpl>((long)filter)?.SelectAll(whichIndex);

    internal static void dtsSF_SelectNone(ulong filter, int whichIndex) => Native.Get<SearchFilterImpl>((long)filter)?.SelectNone(whichIndex);

    internal static void dtsSF_SelectItems(ulong filter, int whichIndex, uint firstDocId, uint lastDocId, int select) =>
        Native.Get<SearchFilterImpl>((long)filter)?.SelectItems(whichIndex, firstDocId, lastDocId, select != 0);

    internal static void dtsSF_And(long a, long b) => Filters(a, b, (x, y) => x.And(y));

    internal static void dtsSF_AndNot(long a, long b) => Filters(a, b, (x, y) => x.AndNot(y));

    internal static void dtsSF_Or(long a, long b) => Filters(a, b, (x, y) => x.Or(y));

    static void Filters(long a, long b, System.Action<SearchFilterImpl, SearchFilterImpl> op)
    {
        var x = Native.Get<SearchFilterImpl>(a);
        var y = Native.Get<SearchFilterImpl>(b);
        if (x != null && y != null) op(x, y);
    }

    internal static int dtsSF_Equals(long a, long b)
    {
        var x = Native.Get<SearchFilterImpl>(a);
        var y = Native.Get<SearchFilterImpl>(b);
        return x == y || (x != null && y != null && x.Equals(y)) ? 1 : 0;
    }

    internal static int dtsSF_GetIndexCount(long filter) => Native.Get<SearchFilterImpl>(filter)?.IndexCount ?? 0;

    internal static long dtsSF_GetItems(long filter, int whichIndex) =>
        Native.NewIntArray(Native.Get<SearchFilterImpl>(filter)?.GetItems(whichIndex) ?? System.Array.Empty<int>());

    internal static long dtsIndexCache_Alloc(int maxCount, int unused) => Native.NewHandle(new IndexCacheImpl(maxCount));

    internal static void dtsIndexCache_Free(long cache)
    {
        Native.Get<IndexCacheImpl>(cache)?.CloseAll();
        Native.FreeHandle(cache);
    }

    internal static void dtsIndexCache_SetOptions(long cache, dtsIndexCacheOptions* options)
    {
        if (options != null) Native.Get<IndexCacheImpl>(cache)?.SetOptions(options->autoReopenTime, options->autoCloseTime);
    }

    internal static void dtsIndexCache_GetStatus(long cache, dtsIndexCacheStatus* status)
    {
        if (status == null) return;
        *status = default;
        Native.Get<IndexCacheImpl>(cache)?.GetStatus(out status->openIndexCount, out status->inUseCount, out status->hitCount);
    }
}
