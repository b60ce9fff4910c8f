// Stand-in for the evveVan engine: the search request language (parser) and its matching on the words
// of a document (word positions = ordinals of DocText.Tokenize).
using System;
using System.Collections.Generic;
using System.Text;
using Lucene.Net.Tartarus.Snowball.Ext;

namespace EngineStandIn
{
    // The words of one document, folded as the request folds its words.
    internal sealed class DocWords
    {
        public readonly string[] Words;
        public readonly Dictionary<string, List<int>> Positions = new Dictionary<string, List<int>>();

        public DocWords(string text, List<Word> tokens, Request request)
        {
            Words = new string[tokens.Count];
            for (int i = 0; i < tokens.Count; i++)
            {
                string w = request.Fold(text.Substring(tokens[i].Start, tokens[i].Length));
                Words[i] = w;
                if (!Positions.TryGetValue(w, out var list)) Positions[w] = list = new List<int>();
                list.Add(i);
            }
        }
    }

    internal sealed class Collector
    {
        public readonly List<int> Hits = new List<int>();
        public int Phrases;

        public void Truncate(int hits, int phrases)
        {
            Hits.RemoveRange(hits, Hits.Count - hits);
            Phrases = phrases;
        }
    }

    internal abstract class QueryNode
    {
        public abstract bool Eval(DocWords d, Collector c);
    }

    internal sealed class AndNode : QueryNode
    {
        public readonly List<QueryNode> Items = new List<QueryNode>();

        public override bool Eval(DocWords d, Collector c)
        {
            int n = c.Hits.Count, p = c.Phrases;
            foreach (var item in Items)
                if (!item.Eval(d, c)) { c.Truncate(n, p); return false; }
            return true;
        }
    }

    internal sealed class OrNode : QueryNode
    {
        public readonly List<QueryNode> Items = new List<QueryNode>();

        public override bool Eval(DocWords d, Collector c)
        {
            bool any = false;
            foreach (var item in Items) any |= item.Eval(d, c);
            return any;
        }
    }

    internal sealed class NotNode : QueryNode
    {
        public QueryNode Item;

        public override bool Eval(DocWords d, Collector c)
        {
            int n = c.Hits.Count, p = c.Phrases;
            bool found = Item.Eval(d, c);
            c.Truncate(n, p);
            return !found;
        }
    }

    // One word of the request, with wildcards, fuzziness and stemming.
    internal sealed class WordPattern
    {
        readonly string text, stem;
        readonly bool wild;
        readonly int edits;
        readonly EnglishStemmer stemmer;
        readonly Dictionary<string, bool> known = new Dictionary<string, bool>();

        public WordPattern(string folded, int edits, EnglishStemmer stemmer)
        {
            text = folded;
            wild = folded.IndexOf('*') >= 0 || folded.IndexOf('?') >= 0;
            if (wild) return;
            this.edits = edits;
            this.stemmer = stemmer;
            if (stemmer != null) stem = Stem(folded);
        }

        string Stem(string w)
        {
            stemmer.SetCurrent(w.ToLowerInvariant());
            stemmer.Stem();
            return stemmer.Current;
        }

        public bool Matches(string w)
        {
            if (known.TryGetValue(w, out bool m)) return m;
            if (wild) m = DocText.WildcardMatch(text, w);
            else m = w == text || (edits > 0 && Distance(text, w, edits) <= edits) || (stemmer != null && Stem(w) == stem);
            known[w] = m;
            return m;
        }

        // Levenshtein distance, or max + 1 once it is certainly above max.
        static int Distance(string a, string b, int max)
        {
            if (Math.Abs(a.Length - b.Length) > max) return max + 1;
            var prev = new int[b.Length + 1];
            var cur = new int[b.Length + 1];
            for (int j = 0; j <= b.Length; j++) prev[j] = j;
            for (int i = 1; i <= a.Length; i++)
            {
                cur[0] = i;
                int rowMin = i;
                for (int j = 1; j <= b.Length; j++)
                {
                    cur[j] = Math.Min(Math.Min(prev[j] + 1, cur[j - 1] + 1), prev[j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
                    rowMin = Math.Min(rowMin, cur[j]);
                }
                if (rowMin > max) return max + 1;
                (prev, cur) = (cur, prev);
            }
            return prev[b.Length];
        }

        public List<int> Positions(DocWords d)
        {
            if (!wild && edits == 0 && stemmer == null)
                return d.Positions.TryGetValue(text, out var exact) ? exact : null;
            List<int> all = null;
            foreach (var kv in d.Positions)
                if (Matches(kv.Key)) (all ??= new List<int>()).AddRange(kv.Value);
            return all;
        }
    }

    // Words in a row: each occurrence of the words at consecutive positions is one phrase hit.
    internal sealed class PhraseNode : QueryNode
    {
        public readonly List<WordPattern> Words = new List<WordPattern>();

        public override bool Eval(DocWords d, Collector c)
        {
            var sets = new HashSet<int>[Words.Count];
            List<int> first = Words[0].Positions(d);
            if (first == null) return false;
            for (int i = 1; i < Words.Count; i++)
            {
                var p = Words[i].Positions(d);
                if (p == null) return false;
                sets[i] = new HashSet<int>(p);
            }
            bool found = false;
            foreach (int start in first)
            {
                int k = 1;
                while (k < Words.Count && sets[k].Contains(start + k)) k++;
                if (k < Words.Count) continue;
                found = true;
                c.Phrases++;
                for (k = 0; k < Words.Count; k++) c.Hits.Add(start + k);
            }
            return found;
        }
    }

    // A parsed request: words, and/or/not (any case), parentheses; OR binds loosest, then AND (also implied
    // between items in a row that are not words), NOT is unary. Words in a row form a phrase, or with
    // dtsSearchTypeAllWords / dtsSearchTypeAnyWords an AND / OR of the words.
    internal sealed class Request
    {
        public const int dtsSearchFuzzy = 1, dtsSearchStemming = 4, dtsSearchTypeAllWords = 0x20000, dtsSearchTypeAnyWords = 0x40000;

        readonly bool caseSensitive, accentSensitive;
        readonly int flags, edits;
        readonly EnglishStemmer stemmer;
        readonly List<string> tokens = new List<string>();
        int pos;
        QueryNode root;

        Request(int flags, int fuzziness, bool caseSensitive, bool accentSensitive)
        {
            this.flags = flags;
            this.caseSensitive = caseSensitive;
            this.accentSensitive = accentSensitive;
            // Fuzzy: edits allowed = max(1, fuzziness), but at most a third of the word's length, rounded up.
            edits = (flags & dtsSearchFuzzy) != 0 ? Math.Max(1, fuzziness) : 0;
            if ((flags & dtsSearchStemming) != 0) stemmer = new EnglishStemmer();
        }

        public string Fold(string word) => DocText.Fold(word, caseSensitive, accentSensitive);

        // Throws FormatException on a syntax error.
        public static Request Parse(string text, int flags, int fuzziness, bool caseSensitive, bool accentSensitive)
        {
            var r = new Request(flags, fuzziness, caseSensitive, accentSensitive);
            r.Split(text ?? "");
            if (r.tokens.Count == 0) throw new FormatException("The request has no words");
            r.root = r.ParseOr();
            if (r.pos < r.tokens.Count) throw new FormatException("Unexpected \"" + r.tokens[r.pos] + "\"");
            return r;
        }

        void Split(string s)
        {
            var word = new StringBuilder();
            foreach (char ch in s + " ")
            {
                if (char.IsLetterOrDigit(ch) || ch == '*' || ch == '?') { word.Append(ch); continue; }
                if (word.Length > 0) { tokens.Add(word.ToString()); word.Clear(); }
                if (ch == '(' || ch == ')') tokens.Add(ch.ToString());
            }
        }

        string Peek => pos < tokens.Count ? tokens[pos] : null;

        bool IsKeyword(string t, string k) => t != null && string.Equals(t, k, StringComparison.OrdinalIgnoreCase);

        bool IsWord(string t) => t != null && t != "(" && t != ")" && !IsKeyword(t, "and") && !IsKeyword(t, "or") && !IsKeyword(t, "not");

        QueryNode ParseOr()
        {
            var or = new OrNode();
            or.Items.Add(ParseAnd());
            while (IsKeyword(Peek, "or")) { pos++; or.Items.Add(ParseAnd()); }
            return or.Items.Count == 1 ? or.Items[0] : or;
        }

        QueryNode ParseAnd()
        {
            var and = new AndNode();
            and.Items.Add(ParseUnary());
            while (true)
            {
                if (IsKeyword(Peek, "and")) pos++;
                else if (!(IsWord(Peek) || Peek == "(" || IsKeyword(Peek, "not"))) break;
                and.Items.Add(ParseUnary());
            }
            return and.Items.Count == 1 ? and.Items[0] : and;
        }

        QueryNode ParseUnary()
        {
            string t = Peek;
            if (t == null) throw new FormatException("The request ends too early");
            if (IsKeyword(t, "not")) { pos++; return new NotNode { Item = ParseUnary() }; }
            if (t == "(")
            {
                pos++;
                var inner = ParseOr();
                if (Peek != ")") throw new FormatException("Missing \")\"");
                pos++;
                return inner;
            }
            if (!IsWord(t)) throw new FormatException("Unexpected \"" + t + "\"");
            var words = new List<string>();
            while (IsWord(Peek)) words.Add(tokens[pos++]);
            if ((flags & (dtsSearchTypeAllWords | dtsSearchTypeAnyWords)) == 0 || words.Count == 1)
            {
                var phrase = new PhraseNode();
                foreach (var w in words) phrase.Words.Add(Pattern(w));
                return phrase;
            }
            bool any = (flags & dtsSearchTypeAnyWords) != 0;
            var or = new OrNode();
            var and = new AndNode();
            var items = any ? or.Items : and.Items;
            foreach (var w in words)
            {
                var single = new PhraseNode();
                single.Words.Add(Pattern(w));
                items.Add(single);
            }
            return any ? or : and;
        }

        WordPattern Pattern(string w)
        {
            string f = Fold(w);
            return new WordPattern(f, Math.Min(edits, (f.Length + 2) / 3), stemmer);
        }

        // True when the document satisfies the request; hits = sorted distinct positions of the matching
        // positive words and phrases, phrases = their number of occurrences (a phrase counts once).
        public bool Match(DocWords d, out int[] hits, out int phrases)
        {
            var c = new Collector();
            bool found = root.Eval(d, c);
            var set = new SortedSet<int>(c.Hits);
            hits = new int[set.Count];
            set.CopyTo(hits);
            phrases = c.Phrases;
            return found;
        }
    }
}
