// Stand-in for the evveVan engine: search filters (dtsSF_*), per index a set of selected doc ids.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EngineStandIn
{
    internal sealed class SearchFilterImpl
    {
        sealed class Part
        {
            public string Path, Key;
            public SortedSet<int> Ids = new SortedSet<int>();
        }

        readonly List<Part> parts = new List<Part>();

        Part Find(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string key = IndexStore.KeyOf(path);
            return parts.FirstOrDefault(p => p.Key == key);
        }

        Part At(int whichIndex) => whichIndex >= 0 && whichIndex < parts.Count ? parts[whichIndex] : null;

        public int IndexCount => parts.Count;

        public bool Selects(string indexPath, int docId) => Find(indexPath)?.Ids.Contains(docId) == true;

        // The index gets exactly these ids selected (added to the filter when missing).
        public void SetIndex(string path, IEnumerable<int> ids)
        {
            var p = Find(path);
            if (p == null) parts.Add(p = new Part { Path = path, Key = IndexStore.KeyOf(path) });
            p.Ids = new SortedSet<int>(ids);
        }

        static SortedSet<int> LiveIds(string path)
        {
            using var store = IndexStore.Open(path);
            return new SortedSet<int>(store == null ? Enumerable.Empty<int>() : store.Docs().Select(d => d.DocId));
        }

        public void SelectAll(int whichIndex)
        {
            var p = At(whichIndex);
            if (p != null) p.Ids = LiveIds(p.Path);
        }

        public void SelectNone(int whichIndex) => At(whichIndex)?.Ids.Clear();

        // Selecting takes the live doc ids in the range; unselecting drops every id in it.
        public void SelectItems(int whichIndex, uint first, uint last, bool select)
        {
            var p = At(whichIndex);
            if (p == null) return;
            if (select) p.Ids.UnionWith(LiveIds(p.Path).Where(id => (uint)id >= first && (uint)id <= last));
            else p.Ids.RemoveWhere(id => (uint)id >= first && (uint)id <= last);
        }

        public void And(SearchFilterImpl b)
        {
            foreach (var p in parts)
            {
                var q = b.Find(p.Path);
                if (q == null) p.Ids.Clear();
                else p.Ids.IntersectWith(q.Ids);
            }
        }

        public void AndNot(SearchFilterImpl b)
        {
            foreach (var p in parts) p.Ids.ExceptWith(b.Find(p.Path)?.Ids ?? Enumerable.Empty<int>());
        }

        public void Or(SearchFilterImpl b)
        {
            foreach (var q in b.parts)
            {
                var p = Find(q.Path);
                if (p == null) parts.Add(new Part { Path = q.Path, Key = q.Key, Ids = new SortedSet<int>(q.Ids) });
                else p.Ids.UnionWith(q.Ids);
            }
        }

        public bool Equals(SearchFilterImpl b) =>
            parts.Count == b.parts.Count && parts.All(p => b.Find(p.Path) is Part q && p.Ids.SetEquals(q.Ids));

        public int[] GetItems(int whichIndex) => At(whichIndex)?.Ids.ToArray() ?? Array.Empty<int>();
    }
}
