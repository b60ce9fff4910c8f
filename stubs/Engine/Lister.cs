// Stand-in for the evveVan engine: list index jobs (dtssListIndex) — the words, files or fields of a
// Lucene index that the stand-in's index jobs wrote.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Util;

namespace EngineStandIn
{
    internal static unsafe class Lister
    {
        private const int liWords = 1, liFiles = 2, liFields = 4, liCount = 8, liTabs = 0x200, liDocId = 0x400, liDocCount = 0x800;

        public static void Run(dtsListIndexJob* job, short* result)
        {
            var r = new Reporter(job->callback);
            string path = Native.Str(job->indexPath);
            using (IndexStore store = IndexStore.Open(path))
            {
                if (store == null)
                    r.Error(Native.dtsErAccIndex, "Cannot open the index " + path, path);
                else
                    Converter.Output(List(store, r, job->listIndexFlags, Native.Str(job->toMatch)), Native.Str(job->outputFile),
                        job->outputToString != 0, job->outputStringMaxSize, &job->outputString, new UTF8Encoding(false), r);
            }
            if (result != null)
                *result = (short)(r.ErrorCount == 0 ? 0 : -1);
        }

        private static string List(IndexStore store, Reporter r, int flags, string toMatch)
        {
            var sb = new StringBuilder();
            string sep = (flags & liTabs) != 0 ? "\t" : " ";
            bool any = string.IsNullOrEmpty(toMatch);
            void Line(string item, long count, long docCount, long docId)
            {
                sb.Append(item);
                if ((flags & liCount) != 0)
                    sb.Append(sep).Append(count);
                if (docCount >= 0 && (flags & liDocCount) != 0)
                    sb.Append(sep).Append(docCount);
                if (docId >= 0 && (flags & liDocId) != 0)
                    sb.Append(sep).Append(docId);
                sb.Append('\n');
            }
            if ((flags & liWords) != 0)
            {
                string pattern = any ? null : DocText.Fold(toMatch, store.CaseSensitive, store.AccentSensitive);
                Terms terms = MultiFields.GetTerms(store.Reader, IndexLayout.Text);
                IBits live = MultiFields.GetLiveDocs(store.Reader);
                TermsEnum te = terms?.GetEnumerator();
                DocsEnum de = null;
                while (te != null && te.MoveNext() && r.CheckForAbort() == 0)
                {
                    string word = te.Term.Utf8ToString();
                    if (pattern != null && !DocText.WildcardMatch(pattern, word))
                        continue;
                    de = te.Docs(live, de, DocsFlags.FREQS);
                    long count = 0, docCount = 0;
                    while (de.NextDoc() != DocIdSetIterator.NO_MORE_DOCS)
                    {
                        docCount++;
                        count += de.Freq;
                    }
                    if (docCount > 0)
                        Line(word, count, docCount, -1);
                }
            }
            string lower = any ? null : toMatch.ToLowerInvariant();
            if ((flags & liFiles) != 0)
                foreach (StoredDoc d in store.Docs().TakeWhile(_ => r.CheckForAbort() == 0))
                    if (lower == null || DocText.WildcardMatch(lower, d.Name.ToLowerInvariant()))
                        Line(d.Name, d.WordCount, -1, d.DocId);
            if ((flags & liFields) != 0)
                foreach (WordListItem f in store.FieldStats(_ => r.CheckForAbort() == 0).Values)
                    if (lower == null || DocText.WildcardMatch(lower, f.Word.ToLowerInvariant()))
                        Line(f.Word, f.Count, f.DocCount, -1);
            return sb.ToString();
        }
    }
}
