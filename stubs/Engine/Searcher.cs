// Stand-in for the evveVan engine: search jobs (dtssDoSearchJob) on the Lucene indexes that the stand-in's
// index jobs write, and on folders of files.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace EngineStandIn
{
    internal sealed unsafe class Searcher
    {
        readonly dtsSearchJob* job;
        readonly Reporter r;
        readonly Stopwatch clock = Stopwatch.StartNew();
        readonly List<ResultEntry> found = new List<ResultEntry>();
        readonly Utf8Arena arena = new Utf8Arena();
        string request, conditions;
        int totalHits, bestScore;
        uint filesToSearch, filesSearched;
        bool stop;

        Searcher(dtsSearchJob* job)
        {
            this.job = job;
            r = new Reporter(job->callback);
        }

        public static void Run(dtsSearchJob* job, short* result)
        {
            var s = new Searcher(job);
            try { s.Search(); }
            finally { s.arena.Dispose(); }
            if (result != null) *result = (short)(s.r.ErrorCount == 0 ? 0 : -1);
        }

        void Search()
        {
            job->fileCount = job->hitCount = 0;
            request = Native.Str(job->request);
            conditions = Native.Str(job->booleanConditions);
            if (string.IsNullOrWhiteSpace(request)) request = null;
            if (string.IsNullOrWhiteSpace(conditions)) conditions = null;
            if (request == null && conditions == null)
            {
                r.Error(Native.dtsErSearchRequestEmpty, "The search request is empty");
                return;
            }
            if (job->maxSearchRequestLength > 0 && (request?.Length ?? 0) > job->maxSearchRequestLength)
            {
                r.Error(Native.dtsErRequestTooLong, "The search request is too long", request);
                return;
            }
            try { Parse(false, false, out _, out _); }
            catch (FormatException e)
            {
                r.Error(Native.dtsErBadRequest, "Syntax error in the search request: " + e.Message, request ?? conditions);
                return;
            }
            Progress(Native.dtsnSearchBegin, null, null);
            var indexes = Native.StrList(job->indexesToSearch);
            for (int i = 0; i < indexes.Count && !stop; i++) SearchIndex(i, indexes[i]);
            if (!stop) SearchFolders();
            Progress(Native.dtsnSearchDone, null, null);
            Finish();
        }

        void Parse(bool caseSensitive, bool accentSensitive, out Request req, out Request cond)
        {
            req = request == null ? null : Request.Parse(request, job->searchFlags, job->fuzziness, caseSensitive, accentSensitive);
            cond = conditions == null ? null : Request.Parse(conditions, job->searchFlags, job->fuzziness, caseSensitive, accentSensitive);
        }

        void Progress(int command, string indexPath, string fileName, long size = 0, int typeId = 0, int wordCount = 0)
        {
            var info = new dtsSearchProgressInfo
            {
                indexPath = arena.Add(indexPath),
                fileName = arena.Add(fileName),
                fileSize = size,
                fileTypeId = typeId,
                fileWordCount = wordCount,
                filesToSearch = filesToSearch,
                filesSearched = filesSearched,
                totalHitCount = (uint)totalHits,
                totalFileCount = (uint)found.Count,
            };
            r.Send(command, fileName ?? indexPath, &info);
            arena.Clear();
        }

        bool Interrupted()
        {
            if (stop) return true;
            if (job->timeoutSeconds > 0 && clock.Elapsed.TotalSeconds > job->timeoutSeconds)
            {
                r.Error(Native.dtsErTimeout, "The search timed out");
                return stop = true;
            }
            return stop = r.CheckForAbort() != 0;
        }

        // The entry for a document that satisfies the request (and the boolean conditions), else null;
        // tokens are the text's words when already broken.
        static ResultEntry Match(Request req, Request cond, string text, List<Word> tokens = null)
        {
            text ??= "";
            tokens ??= DocText.Tokenize(text);
            var words = new DocWords(text, tokens, req ?? cond);
            if (cond != null && !cond.Match(words, out _, out _)) return null;
            int[] hits = Array.Empty<int>();
            int phrases = 0;
            if (req != null && !req.Match(words, out hits, out phrases)) return null;
            var byWord = new List<string>();
            var counts = new Dictionary<string, int>();
            foreach (int h in hits)
            {
                string w = words.Words[h];
                if (!counts.ContainsKey(w)) { counts[w] = 0; byWord.Add(w); }
                counts[w]++;
            }
            return new ResultEntry
            {
                Text = text,
                Hits = hits,
                HitsByWord = byWord.Select(w => w + " (" + counts[w] + ")").ToArray(),
                PhraseCount = phrases,
                WordCount = tokens.Count,
                Score = Math.Max(1, (int)(hits.Length * 1000 / Math.Sqrt(tokens.Count + 1))),
                UserFields = new List<KeyValuePair<string, string>>(),
            };
        }

        // Reports the found document; false when the API drops it.
        bool Accept(ResultEntry e)
        {
            var item = new dtsSearchResultsItem();
            e.ScorePercent = (int)(e.Score * 100L / Math.Max(1, Math.Max(bestScore, e.Score)));
            e.Fill(&item, arena, true, true);
            int answer = r.Send(Native.dtsnSearchFound, e.Filename, &item);
            arena.Clear();
            if (answer == 1) return false;
            e.Score = item.score;
            bestScore = Math.Max(bestScore, e.Score);
            found.Add(e);
            totalHits += e.Hits.Length;
            if (job->autoStopLimit > 0 && found.Count >= job->autoStopLimit)
            {
                r.Error(Native.dtsErSearchLimitReached, "The search stopped after " + found.Count + " documents");
                stop = true;
            }
            return true;
        }

        void SearchIndex(int which, string path)
        {
            var ids = new List<int>();
            if (!IndexCacheImpl.Use(job->indexCache, path, store =>
            {
                filesToSearch += (uint)store.Reader.NumDocs;
                Progress(Native.dtsnSearchWhere, path, null);
                Parse(store.CaseSensitive, store.AccentSensitive, out var req, out var cond);
                foreach (var doc in store.Docs())
                {
                    if (Interrupted()) break;
                    filesSearched++;
                    var e = Match(req, cond, string.Join("\n", doc.Fields.Select(f => f.Value).Prepend(doc.Text)));
                    if (e == null) continue;
                    e.Filename = doc.Name;
                    e.DisplayName = doc.DisplayName;
                    e.Title = doc.Title;
                    e.IndexPath = path;
                    e.WhichIndex = which;
                    e.DocId = doc.DocId;
                    e.TypeId = doc.TypeId;
                    e.Size = doc.Size;
                    e.ModifiedTicks = doc.ModifiedTicks;
                    e.CreatedTicks = doc.CreatedTicks;
                    e.UserFields = doc.UserFields ?? e.UserFields;
                    if (Accept(e)) ids.Add(doc.DocId);
                }
            }))
                r.Error(Native.dtsErAccIndex, "Unable to open the index " + path, path);
            Native.Get<SearchFilterImpl>(job->outputSearchFilter)?.SetIndex(path, ids);
        }

        void SearchFolders()
        {
            var folders = Native.StrList(job->foldersToSearch);
            if (folders.Count == 0) return;
            var files = DocText.EnumerateFiles(folders, Native.StrList(job->includeFilters), Native.StrList(job->excludeFilters), r);
            filesToSearch += (uint)files.Count;
            Parse(false, false, out var req, out var cond);
            foreach (string file in files)
            {
                if (Interrupted()) break;
                byte[] data;
                try { data = File.ReadAllBytes(file); }
                catch (Exception) { continue; }
                bool isText = DocText.Extract(data, file, out string text, out string title, out int typeId);
                var tokens = isText ? DocText.Tokenize(text) : null;
                Progress(Native.dtsnSearchWhere, null, file, data.Length, typeId, tokens?.Count ?? 0);
                if (!isText) continue;
                filesSearched++;
                var e = Match(req, cond, text, tokens);
                if (e == null) continue;
                var fi = new FileInfo(file);
                e.Filename = e.DisplayName = fi.FullName;
                e.Title = title ?? "";
                e.IndexPath = "";
                e.TypeId = typeId;
                e.Size = data.Length;
                e.ModifiedTicks = fi.LastWriteTime.Ticks;
                e.CreatedTicks = fi.CreationTime.Ticks;
                Accept(e);
            }
        }

        void Finish()
        {
            foreach (var e in found) e.ScorePercent = bestScore > 0 ? (int)(e.Score * 100L / bestScore) : 0;
            job->fileCount = found.Count;
            job->hitCount = totalHits;
            var rs = Native.Get<ResultSet>(job->results);
            if (rs == null) return;
            IEnumerable<ResultEntry> items = found.OrderByDescending(e => e.Score);
            if (job->maxFilesToRetrieve > 0) items = items.Take(job->maxFilesToRetrieve);
            rs.Items = items.ToList();
            rs.SearchFlags = job->searchFlags;
        }
    }
}
