/*
 * Callback contract that answers abort checks and receives index progress updates.
 */
namespace evveVan.Engine
{
    public interface IIndexStatusHandler
    {
        AbortValue CheckForAbort();
        void OnProgressUpdate(IndexProgressInfo info);
    }
}
