// Stand-in for the evveVan engine: hits-in-context reports (dtsSR_MakeReport) on the items of a result set,
// and the hit marking that reports and file conversion share.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace EngineStandIn
{
    internal static class HitMarker
    {
        // Sorted, distinct hits (word offsets) that are words of the text.
        public static int[] Clean(IEnumerable<int> hits, int wordCount, int maxWords = 0) =>
            (hits ?? Array.Empty<int>()).Where(h => h >= 0 && h < wordCount && (maxWords <= 0 || h < maxWords))
                .Distinct().OrderBy(h => h).ToArray();

        // Appends text[start, end) with each hit word wrapped in before/after; esc converts the text parts.
        public static void Append(StringBuilder sb, string text, int start, int end, List<Word> words, int[] hits,
            string before, string after, Func<string, string> esc)
        {
            int pos = start;
            foreach (int h in hits)
            {
                Word w = words[h];
                if (w.Start < pos || w.Start + w.Length > end) continue;
                sb.Append(esc(text.Substring(pos, w.Start - pos))).Append(before)
                  .Append(esc(text.Substring(w.Start, w.Length))).Append(after);
                pos = w.Start + w.Length;
            }
            sb.Append(esc(text.Substring(pos, end - pos)));
        }
    }

    internal static unsafe class ReportMaker
    {
        const int WholeFile = 8;

        public static void Make(ResultSet rs, dtsSearchReportJob* job)
        {
            var r = new Reporter(job->callback);
            bool html = job->outputFormat == DocText.it_HTML || job->outputFormat == DocText.it_UnformattedHTML;
            var sb = new StringBuilder(Native.Str(job->header));
            var clock = Stopwatch.StartNew();
            for (int i = 0; rs != null && job->selections != null && i < job->selectionCount; i++)
            {
                if (job->timeoutSeconds > 0 && clock.Elapsed.TotalSeconds > job->timeoutSeconds)
                {
                    r.Error(Native.dtsErTimeout, "The report timed out");
                    break;
                }
                int n = job->selections[i];
                if (n >= 0 && n < rs.Items.Count && rs.Items[n].Text != null)
                    AppendDoc(sb, rs.Items[n], job, html ? Converter.HtmlEscape : s => s);
            }
            sb.Append(Native.Str(job->footer));
            Converter.Output(sb.ToString(), Native.Str(job->outputFile), job->outputToString != 0, job->outputStringMaxSize,
                &job->outputString, new UTF8Encoding(false), r);
        }

        static void AppendDoc(StringBuilder sb, ResultEntry e, dtsSearchReportJob* job, Func<string, string> esc)
        {
            string text = e.Text;
            List<Word> words = DocText.Tokenize(text);
            int[] hits = HitMarker.Clean(e.Hits, words.Count, job->maxWordsToRead);
            string fileHeader = Native.Str(job->fileHeader);
            sb.Append(string.IsNullOrEmpty(fileHeader) ? e.Filename + "\n" : Symbols(fileHeader, e));
            var blocks = new List<(int Start, int End)>();
            if ((job->flags & WholeFile) != 0)
                blocks.Add((0, text.Length));
            else
                foreach (var (a, b) in WordBlocks(text, words, hits, job))
                {
                    int start = words[a].Start, end = words[b].Start + words[b].Length;
                    if (job->paragraphsOfContext > 0)
                    {
                        start = text.LastIndexOfAny(LineBreaks, start) + 1;
                        int next = text.IndexOfAny(LineBreaks, end);
                        end = next >= 0 ? next : text.Length;
                    }
                    blocks.Add((start, end));
                }
            if (job->maxContextBlocks > 0 && blocks.Count > job->maxContextBlocks)
                blocks.RemoveRange(job->maxContextBlocks, blocks.Count - job->maxContextBlocks);
            string before = Native.Str(job->beforeHit) ?? "", after = Native.Str(job->afterHit) ?? "";
            string separator = Native.Str(job->contextSeparator) ?? "\n";
            string contextHeader = Native.Str(job->contextHeader), contextFooter = Native.Str(job->contextFooter);
            for (int i = 0; i < blocks.Count; i++)
            {
                if (i > 0) sb.Append(separator);
                sb.Append(contextHeader);
                HitMarker.Append(sb, text, blocks[i].Start, blocks[i].End, words, hits, before, after, esc);
                sb.Append(contextFooter);
            }
            string fileFooter = Native.Str(job->fileFooter);
            if (fileFooter != null) sb.Append(Symbols(fileFooter, e));
        }

        static string Symbols(string s, ResultEntry e) =>
            s.Replace("%%FileName%%", e.Filename).Replace("%%Title%%", e.Title)
             .Replace("%%HitCount%%", (e.Hits?.Length ?? 0).ToString());

        // Word ranges [a, b] around the hits: wordsOfContextExact (when > 0) or wordsOfContext words on each side,
        // or with paragraphsOfContext p > 0 the words of the hit's paragraph (a line) and of p - 1 paragraphs on
        // each side; ranges that overlap or touch are merged.
        static List<(int a, int b)> WordBlocks(string text, List<Word> words, int[] hits, dtsSearchReportJob* job)
        {
            int n = job->wordsOfContextExact > 0 ? job->wordsOfContextExact : Math.Max(0, job->wordsOfContext);
            int p = job->paragraphsOfContext;
            int[] para = p > 0 ? Paragraphs(text, words) : null;
            var blocks = new List<(int a, int b)>();
            foreach (int h in hits)
            {
                int a = Math.Max(0, h - n), b = Math.Min(words.Count - 1, h + n);
                if (para != null)
                {
                    for (a = h; a > 0 && para[a - 1] >= para[h] - (p - 1); a--) { }
                    for (b = h; b < words.Count - 1 && para[b + 1] <= para[h] + (p - 1); b++) { }
                }
                if (blocks.Count > 0 && a <= blocks[^1].b + 1)
                    blocks[^1] = (blocks[^1].a, Math.Max(blocks[^1].b, b));
                else
                    blocks.Add((a, b));
            }
            return blocks;
        }

        // The paragraph number of each word: a new paragraph starts after a line break.
        static int[] Paragraphs(string text, List<Word> words)
        {
            var para = new int[words.Count];
            for (int i = 1; i < words.Count; i++)
            {
                int from = words[i - 1].Start + words[i - 1].Length;
                para[i] = para[i - 1] + (text.IndexOfAny(LineBreaks, from, words[i].Start - from) >= 0 ? 1 : 0);
            }
            return para;
        }

        static readonly char[] LineBreaks = { '\n', '\r' };
    }
}
