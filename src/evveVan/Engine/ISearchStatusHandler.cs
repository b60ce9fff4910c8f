/*
 * Callback contract for a search: it answers abort checks and receives each found item and the
 * file or index being searched.
 */
namespace evveVan.Engine
{
    public interface ISearchStatusHandler
    {
        AbortValue CheckForAbort();
        void OnFound(SearchResultsItem item);
        void OnSearchingFile(string filename);
        void OnSearchingIndex(string index);
    }
}
