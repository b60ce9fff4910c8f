// Stand-in for the evveVan engine's index format: one Lucene index per index folder, the documents as
// the stand-in stores them, its word-breaking analyzer, and the index settings kept in the commit data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.TokenAttributes;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.Util;
using LuceneDirectory = Lucene.Net.Store.Directory;

namespace EngineStandIn
{
    // A document as the index keeps it.
    internal sealed class StoredDoc
    {
        public int DocId;
        public string Name;
        public string DisplayName;
        public string Title;
        public string Text;
        public int TypeId;
        public long Size;
        public long ModifiedTicks, CreatedTicks;
        public int WordCount;
        public bool IsFile;
        public List<KeyValuePair<string, string>> Fields;
        public List<KeyValuePair<string, string>> UserFields;
    }

    internal sealed class IndexSettings
    {
        public bool CaseSensitive, AccentSensitive, RelativePaths;
        public int NextDocId = 1;
        public List<string> StoredFields = new List<string>();

        public static IndexSettings From(IDictionary<string, string> data)
        {
            string Get(string k) => data != null && data.TryGetValue(k, out string v) ? v : null;
            return new IndexSettings
            {
                CaseSensitive = Get("case") == "1",
                AccentSensitive = Get("accent") == "1",
                RelativePaths = Get("relative") == "1",
                NextDocId = int.TryParse(Get("nextId"), out int n) ? n : 1,
                StoredFields = (Get("storedFields") ?? "").Split('\n', StringSplitOptions.RemoveEmptyEntries).ToList(),
            };
        }

        public Dictionary<string, string> ToData() => new Dictionary<string, string>
        {
            ["case"] = CaseSensitive ? "1" : "0",
            ["accent"] = AccentSensitive ? "1" : "0",
            ["relative"] = RelativePaths ? "1" : "0",
            ["nextId"] = NextDocId.ToString(),
            ["storedFields"] = string.Join("\n", StoredFields),
        };

        public bool IsUserField(string name) =>
            StoredFields.Any(p => DocText.WildcardMatch(p.Trim().ToLowerInvariant(), name.ToLowerInvariant()));
    }

    // Words as DocText.Tokenize breaks them, folded as the index is; Lucene positions = word ordinals.
    internal sealed class WordAnalyzer : Analyzer
    {
        private readonly bool caseSensitive, accentSensitive;

        public WordAnalyzer(bool caseSensitive, bool accentSensitive)
        {
            this.caseSensitive = caseSensitive;
            this.accentSensitive = accentSensitive;
        }

        protected override TokenStreamComponents CreateComponents(string fieldName, TextReader reader) =>
            new TokenStreamComponents(new WordTokenizer(reader, caseSensitive, accentSensitive));

        private sealed class WordTokenizer : Tokenizer
        {
            private const int MaxTermChars = 8000;
            private readonly bool caseSensitive, accentSensitive;
            private readonly ICharTermAttribute term;
            private readonly IOffsetAttribute offset;
            private readonly IPositionIncrementAttribute increment;
            private string text;
            private List<Word> words;
            private int next;

            public WordTokenizer(TextReader reader, bool caseSensitive, bool accentSensitive) : base(reader)
            {
                this.caseSensitive = caseSensitive;
                this.accentSensitive = accentSensitive;
                term = AddAttribute<ICharTermAttribute>();
                offset = AddAttribute<IOffsetAttribute>();
                increment = AddAttribute<IPositionIncrementAttribute>();
            }

            public override void Reset()
            {
                base.Reset();
                text = m_input.ReadToEnd();
                words = DocText.Tokenize(text);
                next = 0;
            }

            public override bool IncrementToken()
            {
                if (next >= words.Count)
                    return false;
                ClearAttributes();
                Word w = words[next++];
                string folded = DocText.Fold(text.Substring(w.Start, w.Length), caseSensitive, accentSensitive);
                term.SetEmpty().Append(folded.Length > MaxTermChars ? folded.Substring(0, MaxTermChars) : folded);
                offset.SetOffset(CorrectOffset(w.Start), CorrectOffset(w.Start + w.Length));
                increment.PositionIncrement = 1;
                return true;
            }

            public override void End()
            {
                base.End();
                int end = CorrectOffset(text?.Length ?? 0);
                offset.SetOffset(end, end);
            }
        }
    }

    // The Lucene layout of a document.
    internal static class IndexLayout
    {
        public const string Id = "_id", Key = "_key", Name = "_name", Display = "_display", Title = "_title",
            Type = "_type", Size = "_size", Mod = "_mod", Created = "_created", Words = "_words", IsFile = "_isfile",
            Text = "text", FieldPrefix = "f:", UserFieldNames = "uf";

        // The name as the index stores it: relative to the index folder for files when the index keeps relative paths.
        public static string StoredName(string name, string indexPath, IndexSettings s) =>
            s.RelativePaths ? System.IO.Path.GetRelativePath(System.IO.Path.GetFullPath(indexPath), name) : name;

        // The full name of a stored name: resolved against the index folder when the index keeps relative paths.
        public static string FullName(string stored, bool isFile, string indexPath, IndexSettings s) =>
            isFile && s.RelativePaths ? System.IO.Path.GetFullPath(System.IO.Path.Combine(System.IO.Path.GetFullPath(indexPath), stored)) : stored;

        public static Document ToDocument(StoredDoc d, string key, IndexSettings s)
        {
            var doc = new Document
            {
                new Int32Field(Id, d.DocId, Field.Store.YES),
                new StringField(Key, key, Field.Store.NO),
                new StoredField(Name, key),
                new StoredField(Display, d.DisplayName ?? d.Name ?? ""),
                new StoredField(Title, d.Title ?? ""),
                new StoredField(Type, d.TypeId),
                new StoredField(Size, d.Size),
                new StoredField(Mod, d.ModifiedTicks),
                new StoredField(Created, d.CreatedTicks),
                new StoredField(Words, d.WordCount),
                new StoredField(IsFile, d.IsFile ? 1 : 0),
                new TextField(Text, d.Text ?? "", Field.Store.YES),
            };
            foreach (var f in d.Fields ?? new List<KeyValuePair<string, string>>())
            {
                doc.Add(new StoredField(FieldPrefix + f.Key, f.Value ?? ""));
                doc.Add(new TextField(Text, f.Value ?? "", Field.Store.NO));
                if (s.IsUserField(f.Key))
                    doc.Add(new StoredField(UserFieldNames, f.Key));
            }
            return doc;
        }

        public static StoredDoc FromDocument(Document doc, string indexPath, IndexSettings s)
        {
            bool isFile = (doc.GetField(IsFile)?.GetInt32Value() ?? 0) != 0;
            string name = FullName(doc.Get(Name) ?? "", isFile, indexPath, s);
            var fields = doc.Fields.Where(f => f.Name.StartsWith(FieldPrefix, StringComparison.Ordinal))
                .Select(f => new KeyValuePair<string, string>(f.Name.Substring(FieldPrefix.Length), f.GetStringValue() ?? "")).ToList();
            var userNames = new HashSet<string>(doc.GetValues(UserFieldNames));
            string display = doc.Get(Display);
            return new StoredDoc
            {
                DocId = doc.GetField(Id)?.GetInt32Value() ?? 0,
                Name = name,
                DisplayName = string.IsNullOrEmpty(display) ? name : display,
                Title = doc.Get(Title) ?? "",
                Text = doc.Get(Text) ?? "",
                TypeId = doc.GetField(Type)?.GetInt32Value() ?? 0,
                Size = doc.GetField(Size)?.GetInt64Value() ?? 0,
                ModifiedTicks = doc.GetField(Mod)?.GetInt64Value() ?? 0,
                CreatedTicks = doc.GetField(Created)?.GetInt64Value() ?? 0,
                WordCount = doc.GetField(Words)?.GetInt32Value() ?? 0,
                IsFile = isFile,
                Fields = fields,
                UserFields = fields.Where(f => userNames.Contains(f.Key)).ToList(),
            };
        }

        public static uint CountWords(IndexReader reader)
        {
            Terms terms = MultiFields.GetTerms(reader, Text);
            if (terms == null)
                return 0;
            uint n = 0;
            TermsEnum te = terms.GetEnumerator();
            while (te.MoveNext())
                n++;
            return n;
        }
    }

    internal sealed class IndexStore : IDisposable
    {
        private readonly LuceneDirectory directory;
        private readonly object sync = new object();
        private Dictionary<int, int> byDocId;   // doc id -> Lucene doc number
        private int[] order;                    // Lucene doc numbers of the live docs in doc id order

        private IndexStore(string path, LuceneDirectory directory, DirectoryReader reader)
        {
            Path = path;
            this.directory = directory;
            Reader = reader;
            Settings = IndexSettings.From(reader.IndexCommit.UserData);
        }

        public static IndexStore Open(string path)
        {
            LuceneDirectory dir = null;
            try
            {
                dir = OpenDirectory(path);
                if (dir != null)
                    return new IndexStore(path, dir, DirectoryReader.Open(dir));
            }
            catch (Exception)
            {
            }
            dir?.Dispose();
            return null;
        }

        // The Lucene directory of the index in the folder, or null when the folder holds no index.
        public static LuceneDirectory OpenDirectory(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !System.IO.Directory.Exists(path))
                return null;
            LuceneDirectory dir = FSDirectory.Open(path);
            if (DirectoryReader.IndexExists(dir))
                return dir;
            dir.Dispose();
            return null;
        }

        // The key that names an index folder, whatever form of its path is given.
        public static string KeyOf(string path) =>
            string.IsNullOrWhiteSpace(path) ? "" : System.IO.Path.GetFullPath(path).TrimEnd('/', '\\');

        public string Path { get; }
        public IndexSettings Settings { get; }
        public bool CaseSensitive => Settings.CaseSensitive;
        public bool AccentSensitive => Settings.AccentSensitive;
        public DirectoryReader Reader { get; }

        private void Map()
        {
            lock (sync)
            {
                if (order != null)
                    return;
                IBits live = MultiFields.GetLiveDocs(Reader);
                var idOnly = new HashSet<string> { IndexLayout.Id };
                var ids = new List<KeyValuePair<int, int>>();
                for (int i = 0; i < Reader.MaxDoc; i++)
                    if (live == null || live.Get(i))
                        ids.Add(new KeyValuePair<int, int>(Reader.Document(i, idOnly).GetField(IndexLayout.Id)?.GetInt32Value() ?? 0, i));
                byDocId = new Dictionary<int, int>();
                foreach (var p in ids)
                    byDocId[p.Key] = p.Value;
                order = ids.OrderBy(p => p.Key).Select(p => p.Value).ToArray();
            }
        }

        public IEnumerable<StoredDoc> Docs()
        {
            Map();
            foreach (int n in order)
                yield return IndexLayout.FromDocument(Reader.Document(n), Path, Settings);
        }

        public StoredDoc GetDoc(int docId)
        {
            Map();
            return byDocId.TryGetValue(docId, out int n) ? IndexLayout.FromDocument(Reader.Document(n), Path, Settings) : null;
        }

        // Per field name of the documents that selects takes: the words of its values (Count) and the
        // documents that have it (DocCount).
        public SortedDictionary<string, WordListItem> FieldStats(Func<StoredDoc, bool> selects)
        {
            var byName = new SortedDictionary<string, WordListItem>(StringComparer.Ordinal);
            foreach (StoredDoc d in Docs().Where(selects))
                foreach (var g in d.Fields.GroupBy(f => f.Key))
                {
                    if (!byName.TryGetValue(g.Key, out WordListItem item))
                        byName[g.Key] = item = new WordListItem { Word = g.Key, Field = g.Key };
                    item.DocCount++;
                    item.Count += g.Sum(f => DocText.Tokenize(f.Value).Count);
                }
            return byName;
        }

        public void Dispose()
        {
            Reader.Dispose();
            directory.Dispose();
        }
    }
}
