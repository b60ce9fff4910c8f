// Stand-in for the evveVan engine's word list builder (dtsWLB_*): the fields of a Lucene index that
// the stand-in's index jobs wrote, with word and document counts, optionally limited by a search filter.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EngineStandIn
{
    internal sealed class WordListItem
    {
        public string Word, Field;
        public long Count;
        public int DocCount;
    }

    internal sealed class WordListBuilderImpl : IDisposable
    {
        private const int sortAscending = 2, sortByWord = 4, sortByCount = 0x10, sortByCount2 = 0x400000,
            sortByWord2 = 0x2000000, sortByDocCount = 0x4000000;

        private IndexStore store;

        public int LastError;
        public int Flags;
        public SearchFilterImpl Filter;
        public List<WordListItem> Items = new List<WordListItem>();

        public bool Open(string path)
        {
            store?.Dispose();
            store = IndexStore.Open(path);
            Items.Clear();
            LastError = store == null ? Native.dtsErAccIndex : 0;
            return store != null;
        }

        public void ListFields(int maxCount)
        {
            Items.Clear();
            if (store == null)
            {
                LastError = Native.dtsErAccIndex;
                return;
            }
            Items = store.FieldStats(d => Filter == null || Filter.Selects(store.Path, d.DocId)).Values.Take(maxCount < 0 ? int.MaxValue : maxCount).ToList();
        }

        public bool Sort(int flags)
        {
            Comparison<WordListItem> by;
            if ((flags & (sortByWord | sortByWord2)) != 0)
                by = (a, b) => string.CompareOrdinal(a.Word, b.Word);
            else if ((flags & sortByDocCount) != 0)
                by = (a, b) => a.DocCount.CompareTo(b.DocCount);
            else if ((flags & (sortByCount | sortByCount2)) != 0)
                by = (a, b) => a.Count.CompareTo(b.Count);
            else
                return false;
            int sign = (flags & sortAscending) != 0 ? 1 : -1;
            Items = Items.OrderBy(i => i, Comparer<WordListItem>.Create((a, b) =>
            {
                int c = sign * by(a, b);
                return c != 0 ? c : string.CompareOrdinal(a.Word, b.Word);
            })).ToList();
            return true;
        }

        public WordListItem Get(int n) => n >= 0 && n < Items.Count ? Items[n] : null;

        public void Dispose()
        {
            store?.Dispose();
            store = null;
        }
    }
}
