// Stand-in for the evveVan engine: the index cache (dtsIndexCache_*), open indexes kept for later jobs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EngineStandIn
{
    internal sealed class IndexCacheImpl
    {
        sealed class Entry
        {
            public string Key;
            public IndexStore Store;
            public int Uses;
            public bool Stale;      // reopened since; closed when no longer in use
            public DateTime Opened, LastUsed;
        }

        readonly List<Entry> entries = new List<Entry>();
        readonly int maxCount;
        int autoReopenTime, autoCloseTime, hitCount;

        public IndexCacheImpl(int maxCount) => this.maxCount = maxCount;

        void Close(Entry e)
        {
            entries.Remove(e);
            e.Store.Dispose();
        }

        // Closes the indexes that nobody used for autoCloseTime seconds.
        void Sweep()
        {
            if (autoCloseTime <= 0) return;
            var limit = DateTime.UtcNow.AddSeconds(-autoCloseTime);
            foreach (var e in entries.Where(e => e.Uses == 0 && e.LastUsed < limit).ToList()) Close(e);
        }

        // Runs use on the index at path, kept open in the cache (a handle, 0 for none) or opened for it;
        // false when it cannot be opened.
        public static bool Use(long cacheHandle, string path, Action<IndexStore> use)
        {
            var cache = Native.Get<IndexCacheImpl>(cacheHandle);
            IndexStore store;
            try { store = cache != null ? cache.Acquire(path) : IndexStore.Open(path); }
            catch (Exception) { store = null; }
            if (store == null) return false;
            try { use(store); }
            finally
            {
                if (cache != null) cache.Release(store);
                else store.Dispose();
            }
            return true;
        }

        public IndexStore Acquire(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            lock (entries)
            {
                Sweep();
                string key = IndexStore.KeyOf(path);
                var now = DateTime.UtcNow;
                var e = entries.FirstOrDefault(x => x.Key == key && !x.Stale);
                if (e != null && autoReopenTime > 0 && (now - e.Opened).TotalSeconds > autoReopenTime)
                {
                    e.Stale = true;
                    if (e.Uses == 0) Close(e);
                    e = null;
                }
                if (e != null) hitCount++;
                else
                {
                    var store = IndexStore.Open(path);
                    if (store == null) return null;
                    while (maxCount > 0 && entries.Count >= maxCount)
                    {
                        var lru = entries.Where(x => x.Uses == 0).OrderBy(x => x.LastUsed).FirstOrDefault();
                        if (lru == null) break;
                        Close(lru);
                    }
                    entries.Add(e = new Entry { Key = key, Store = store, Opened = now });
                }
                e.Uses++;
                e.LastUsed = now;
                return e.Store;
            }
        }

        public void Release(IndexStore s)
        {
            lock (entries)
            {
                var e = entries.FirstOrDefault(x => x.Store == s);
                if (e != null && e.Uses > 0)
                {
                    e.Uses--;
                    e.LastUsed = DateTime.UtcNow;
                    if (e.Stale && e.Uses == 0) Close(e);
                }
                Sweep();
            }
        }

        public void SetOptions(int autoReopenTime, int autoCloseTime)
        {
            lock (entries)
            {
                this.autoReopenTime = autoReopenTime;
                this.autoCloseTime = autoCloseTime;
                Sweep();
            }
        }

        public void GetStatus(out int openIndexCount, out int inUseCount, out int hitCount)
        {
            lock (entries)
            {
                Sweep();
                openIndexCount = entries.Count;
                inUseCount = entries.Count(e => e.Uses > 0);
                hitCount = this.hitCount;
            }
        }

        public void CloseAll()
        {
            lock (entries)
                foreach (var e in entries.ToList()) Close(e);
        }
    }
}
