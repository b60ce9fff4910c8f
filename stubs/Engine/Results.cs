// Stand-in for the evveVan engine: search results (dtsSR_*), the documents that a search job found.
using System.Collections.Generic;
using System.Linq;

namespace EngineStandIn
{
    internal sealed class ResultEntry
    {
        public string Filename, DisplayName, Title, IndexPath, Text;
        public int WhichIndex, DocId, TypeId, WordCount, Score, ScorePercent, PhraseCount;
        public long Size, ModifiedTicks, CreatedTicks;
        public int[] Hits;
        public string[] HitsByWord;
        public List<KeyValuePair<string, string>> UserFields;

        // Fills item with strings and ints from arena; hits and hitsByWord only when asked for.
        public unsafe void Fill(dtsSearchResultsItem* item, Utf8Arena arena, bool hits, bool hitsByWord)
        {
            *item = default;
            item->filename = arena.Add(Filename);
            item->displayName = arena.Add(DisplayName);
            item->title = arena.Add(Title);
            item->indexRetrievedFrom = arena.Add(IndexPath);
            item->userFields = arena.AddList(UserFields.SelectMany(kv => new[] { kv.Key, kv.Value ?? "" }));
            if (hitsByWord) item->hitsByWord = arena.AddList(HitsByWord);
            if (hits) item->hits = arena.AddInts(Hits);
            item->hitCount = Hits.Length;
            item->wordCount = WordCount;
            item->size = Size;
            item->score = Score;
            item->scorePercent = ScorePercent;
            item->phraseCount = PhraseCount;
            item->docId = DocId;
            item->whichIndex = WhichIndex;
            item->typeId = TypeId;
            item->modifiedTicks = ModifiedTicks;
            item->createdTicks = CreatedTicks;
        }
    }

    internal sealed class ResultSet
    {
        public const int dtsSearchWantHitsByWord = 0x100, dtsSearchWantHitsArray = 0x800;

        public List<ResultEntry> Items = new List<ResultEntry>();
        public int SearchFlags;
        public int MaxCount;
        public readonly Utf8Arena Arena = new Utf8Arena();
    }
}
