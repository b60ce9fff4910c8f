/*
 * Extends the search callbacks with progress updates, so implementers supply all five methods.
 */
namespace evveVan.Engine
{
    public interface ISearchStatusHandler2 : ISearchStatusHandler
    {
        void OnProgressUpdate(SearchProgressInfo info);
    }
}
