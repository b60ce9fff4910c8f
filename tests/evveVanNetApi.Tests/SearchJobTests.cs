/*
 * Tests searching. Each fact builds a small index with Pies or writes loose files, runs SearchJob
 * with different requests, flags, limits and handlers, and checks the documents, counts and errors
 * returned. Several facts reuse one SearchJob across Execute calls, changing a property at a time,
 * so a later assertion depends on settings left by an earlier run. Handler and SlowHandler show
 * status callbacks vetoing and rescoring results, cancelling a search and running it past its
 * timeout. SearchFilter values taken from results are combined with And, AndNot and Or, and
 * IndexCache is checked for keeping an index open across jobs and closing it after AutoCloseTime.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using evveVan.Engine;
using Xunit;

namespace evveVanNetApi.Tests
{
    public class SearchJobTests
    {
        /// <summary>
        /// The four documents are chosen so requests can tell them apart: phrase.txt has the phrase
        /// apple pie, apart.txt has both words apart, apple.txt only apple, other.txt neither. The
        /// caller owns the returned folder and must dispose it.
        /// </summary>
        private static TestFolder Pies()
        {
            TestFolder t = new TestFolder();
            t.Write("docs/phrase.txt", "an apple pie for dinner");
            t.Write("docs/apart.txt", "the pie was made of apple");
            t.Write("docs/apple.txt", "one apple only");
            t.Write("docs/other.txt", "nothing to see here");
            t.Index("ix", "docs");
            return t;
        }

        [Fact]
        public void SearchesAnIndexAndReadsResults()
        {
            using TestFolder t = Pies();
            using SearchJob job = t.Search("ix", "apple pie", SearchFlags.dtsSearchWantHitsArray | SearchFlags.dtsSearchWantHitsByWord);
            // Only phrase.txt holds the phrase, and both of its words count as hits, giving
            // FileCount 1 and HitCount 2.
            Assert.Equal(0, job.Errors.Count);
            Assert.Equal(1, job.FileCount);
            Assert.Equal(2, job.HitCount);
            Assert.True(job.IsThreadDone());
            Assert.True(job.Results.GetNthDoc(0));
            SearchResultsItem item = job.Results.CurrentItem;
            Assert.Equal(t.PathOf("docs/phrase.txt"), item.Filename);
            Assert.Equal("phrase.txt", item.ShortName);
            Assert.Equal(t.PathOf("docs"), item.Location);
            Assert.Equal(t.PathOf("ix"), item.IndexRetrievedFrom);
            // Hits are word positions counted from zero: in "an apple pie for dinner", apple is
            // word 1 and pie word 2. The text has 5 words, and 23 is its length in bytes.
            Assert.Equal(new[] { 1, 2 }, item.Hits);
            Assert.Equal(2, item.HitCount);
            Assert.Equal(5, item.WordCount);
            Assert.Equal(23, item.Size);
            Assert.Equal(TypeId.it_Ansi, item.TypeId);
            Assert.Equal(File.GetLastWriteTime(item.Filename), item.ModifiedDate);
            // HitsByWord has one entry per request word, two here.
            Assert.Equal(2, item.HitsByWord.Length);
            Assert.True(item.Score > 0);
            Assert.False(job.Results.GetNthDoc(1));
            // Empty clears the result list, so GetNthDoc(0) then fails; Dispose below has the same
            // visible effect.
            job.Results.Empty();
            Assert.False(job.Results.GetNthDoc(0));

            job.Request = "apple";
            // Polls IsThreadDone with short sleeps until the threaded search ends; apple is in
            // three documents.
            job.ExecuteInThread();
            while (!job.IsThreadDone())
            {
                Thread.Sleep(1);
            }
            Assert.Equal(3, job.FileCount);
            job.Results.Dispose();
            Assert.False(job.Results.GetNthDoc(0));
        }

        [Fact]
        public void RequestSyntaxAndSearchTypes()
        {
            using TestFolder t = Pies();
            // AllWords needs both words somewhere in a document, and AnyWords needs either. The
            // expected names are listed alphabetically.
            Assert.Equal(new[] { "apart.txt", "phrase.txt" }, t.Found("ix", "apple pie", SearchFlags.dtsSearchTypeAllWords));
            Assert.Equal(new[] { "apart.txt", "apple.txt", "phrase.txt" }, t.Found("ix", "apple pie", SearchFlags.dtsSearchTypeAnyWords));
            Assert.Equal(new[] { "apart.txt", "phrase.txt" }, t.Found("ix", "apple AND pie"));
            // Parentheses group the or clauses: only matches apple.txt, while nothing and see
            // match other.txt.
            Assert.Equal(new[] { "apple.txt", "other.txt" }, t.Found("ix", "(only or nothing) or see"));
            // not drops documents holding pie, leaving apple.txt.
            Assert.Equal(new[] { "apple.txt" }, t.Found("ix", "apple not pie"));
            // ? stands for one character and * for any run, so app?e matches apple and din*
            // matches dinner.
            Assert.Equal(new[] { "apart.txt", "apple.txt", "phrase.txt" }, t.Found("ix", "app?e"));
            Assert.Equal(new[] { "phrase.txt" }, t.Found("ix", "din*"));
        }

        [Fact]
        public void FuzzyAndStemmingSearches()
        {
            using TestFolder t = Pies();
            // The misspelling finds nothing by default. With dtsSearchFuzzy and Fuzziness 1, dinnr
            // is expected to find dinner.
            Assert.Empty(t.Found("ix", "dinnr"));
            using (SearchJob job = new SearchJob())
            {
                job.IndexesToSearch.Add(t.PathOf("ix"));
                job.Request = "dinnr";
                job.SearchFlags = SearchFlags.dtsSearchFuzzy;
                job.Fuzziness = 1;
                job.Execute();
                Assert.Equal(new[] { "phrase.txt" }, TestFolder.ShortNames(job.Results));
            }
            // No document contains apples. With stemming it matches the three documents holding
            // apple.
            Assert.Empty(t.Found("ix", "apples"));
            Assert.Equal(new[] { "apart.txt", "apple.txt", "phrase.txt" }, t.Found("ix", "apples", SearchFlags.dtsSearchStemming));
        }

        [Fact]
        public void LimitsAndConditionsNarrowTheSearch()
        {
            using TestFolder t = Pies();
            using (SearchJob job = t.Search("ix", "apple"))
            {
                // BooleanConditions adds a requirement, pie here, so only the two documents with
                // both words remain. HitCount is 2 because only apple hits are counted, one per
                // document, not the pie hits.
                job.BooleanConditions = "pie";
                job.Execute();
                Assert.Equal(new[] { "apart.txt", "phrase.txt" }, TestFolder.ShortNames(job.Results));
                Assert.Equal(2, job.HitCount);
                job.BooleanConditions = null;
                // MaxFilesToRetrieve 1 keeps one result in the list, while FileCount still reports
                // all three matches.
                job.MaxFilesToRetrieve = 1;
                job.Execute();
                Assert.Single(TestFolder.ShortNames(job.Results));
                Assert.Equal(3, job.FileCount);
                job.MaxFilesToRetrieve = 0;
                // MaxFilesToRetrieve is reset to 0 so that only AutoStopLimit applies: the search
                // stops at two documents and records dtsErSearchLimitReached.
                job.AutoStopLimit = 2;
                job.Execute();
                Assert.Equal(2, job.FileCount);
                Assert.True(job.Errors.HasErrorCode(ErrorCodes.dtsErSearchLimitReached));
            }
        }

        [Fact]
        public void SearchErrors()
        {
            using TestFolder t = Pies();
            // A blank request yields dtsErSearchRequestEmpty and no results.
            using (SearchJob job = t.Search("ix", "  "))
            {
                Assert.True(job.Errors.HasErrorCode(ErrorCodes.dtsErSearchRequestEmpty));
                Assert.False(job.Results.GetNthDoc(0));
            }
            using (SearchJob job = new SearchJob())
            {
                job.IndexesToSearch.Add(t.PathOf("ix"));
                job.Request = "apple and pie";
                // MaxSearchRequestLength 5 is shorter than the 13-character request, so Execute
                // returns false with dtsErRequestTooLong.
                job.MaxSearchRequestLength = 5;
                Assert.False(job.Execute());
                Assert.True(job.Errors.HasErrorCode(ErrorCodes.dtsErRequestTooLong));
            }
            // The unbalanced parenthesis yields dtsErBadRequest.
            using (SearchJob job = t.Search("ix", "apple and (pie"))
            {
                Assert.True(job.Errors.HasErrorCode(ErrorCodes.dtsErBadRequest));
            }
            using (SearchJob job = new SearchJob())
            {
                // The missing index records dtsErAccIndex, yet the second index is still searched.
                // WhichIndex 1 is that index's position in IndexesToSearch.
                job.IndexesToSearch.Add(t.PathOf("nowhere"));
                job.IndexesToSearch.Add(t.PathOf("ix"));
                job.Request = "only";
                job.Execute();
                Assert.True(job.Errors.HasErrorCode(ErrorCodes.dtsErAccIndex));
                Assert.True(job.Results.GetNthDoc(0));
                Assert.Equal(1, job.Results.CurrentItem.WhichIndex);
            }
        }

        [Fact]
        public void SearchesFoldersWithoutAnIndex()
        {
            using TestFolder t = new TestFolder();
            t.Write("docs/a.txt", "loose words");
            t.Write("docs/sub/b.txt", "more loose words");
            t.Write("docs/c.txt", "loose but excluded");
            t.Write("docs/d.txt", "nothing");
            using SearchJob job = new SearchJob();
            // With <+> after the folder, the subfolder is searched too, which is how sub/b.txt is
            // found; the c.* filter leaves out c.txt.
            job.FoldersToSearch.Add(t.PathOf("docs") + "<+>");
            job.ExcludeFilters.Add("c.*");
            job.Request = "loose";
            Handler handler = new Handler();
            job.StatusHandler = handler;
            job.Execute();
            Assert.Equal(new[] { "a.txt", "b.txt" }, TestFolder.ShortNames(job.Results));
            // After the exclusion three files are searched: a.txt, sub/b.txt and d.txt. The last
            // update naming a file shows 16 bytes and 3 words, which matches "more loose words".
            Assert.Equal(3u, handler.LastFile.FilesToSearch);
            Assert.Equal(TypeId.it_Ansi, handler.LastFile.File.TypeId);
            Assert.Equal(3, handler.LastFile.File.WordCount);
            Assert.Equal(16L, handler.LastFile.File.Size);
        }

        /// <summary>
        /// Records every callback. OnFound vetoes apart.txt and sets every item's Score to 1000,
        /// but flags the score change only for apple.txt. Abort lets a fact cancel at the next
        /// CheckForAbort.
        /// </summary>
        private sealed class Handler : ISearchStatusHandler2
        {
            public List<string> Indexes = new List<string>();
            public List<string> Found = new List<string>();
            public int Updates;
            public SearchProgressInfo LastFile;
            public AbortValue Abort = AbortValue.Continue;

            public AbortValue CheckForAbort() => Abort;
            public void OnSearchingIndex(string index) => Indexes.Add(index);
            public void OnSearchingFile(string filename) { }
            public void OnProgressUpdate(SearchProgressInfo info)
            {
                Updates++;
                // Keeps the last update that named a file; updates without a name leave LastFile
                // as it was.
                LastFile = info.File.Name != null ? info : LastFile;
            }

            public void OnFound(SearchResultsItem item)
            {
                Found.Add(item.ShortName);
                item.VetoThisItem = item.ShortName == "apart.txt";
                item.Score = 1000;
                item.ChangedItemScore = item.ShortName == "apple.txt";
            }
        }

        [Fact]
        public void StatusHandlerSeesVetoesAndRescoresItems()
        {
            using TestFolder t = Pies();
            Handler handler = new Handler();
            using SearchJob job = new SearchJob();
            job.IndexesToSearch.Add(t.PathOf("ix"));
            job.Request = "apple";
            job.StatusHandler = handler;
            job.ExecuteInThread();
            Assert.True(job.IsThreadDoneWait(30000));
            Assert.Equal(new[] { t.PathOf("ix") }, handler.Indexes);
            // OnFound sees all three apple documents, but the veto removes apart.txt from the
            // results and from FileCount.
            Assert.Equal(3, handler.Found.Count);
            Assert.True(handler.Updates > 0);
            Assert.Equal(new[] { "apple.txt", "phrase.txt" }, TestFolder.ShortNames(job.Results));
            Assert.Equal(2, job.FileCount);
            Assert.True(job.Results.GetNthDoc(0));
            // The asserts expect apple.txt, the one item with ChangedItemScore set, to come first
            // with score 1000.
            Assert.Equal("apple.txt", job.Results.CurrentItem.ShortName);
            Assert.Equal(1000, job.Results.CurrentItem.Score);

            // Cancel from CheckForAbort stops the rerun early, so fewer than three files are
            // counted.
            handler.Abort = AbortValue.Cancel;
            job.Execute();
            Assert.True(job.FileCount < 3);
        }

        /// <summary>
        /// Each abort check sleeps 1.1 seconds, longer than the 1-second TimeoutSeconds set below,
        /// so one check is enough to pass the limit and cause dtsErTimeout.
        /// </summary>
        private sealed class SlowHandler : ISearchStatusHandler
        {
            public AbortValue CheckForAbort()
            {
                Thread.Sleep(1100);
                return AbortValue.Continue;
            }
            public void OnSearchingIndex(string index) { }
            public void OnSearchingFile(string filename) { }
            public void OnFound(SearchResultsItem item) { }
        }

        [Fact]
        public void TimeoutStopsTheSearch()
        {
            using TestFolder t = Pies();
            using SearchJob job = new SearchJob();
            job.IndexesToSearch.Add(t.PathOf("ix"));
            job.Request = "apple";
            job.TimeoutSeconds = 1;
            job.StatusHandler = new SlowHandler();
            job.Execute();
            Assert.True(job.Errors.HasErrorCode(ErrorCodes.dtsErTimeout));
        }

        [Fact]
        public void ResultsAsFilterAndFilterAlgebra()
        {
            using TestFolder t = Pies();
            // Runs a search with WantResultsAsFilter set and returns the resulting filter.
            SearchFilter Filter(string request)
            {
                using SearchJob job = t.Search("ix", request);
                job.WantResultsAsFilter = true;
                job.Execute();
                return job.ResultsAsFilter;
            }
            SearchFilter apple = Filter("apple");
            SearchFilter pie = Filter("pie");
            SearchFilter only = Filter("only");
            // One index was searched, so the filter has one slot, 0, holding the ids of the three
            // apple documents.
            Assert.Equal(1, apple.IndexCount);
            Assert.Equal(3, apple.GetItems(0).Length);
            // And keeps apart.txt and phrase.txt, the documents in both filters, which makes apple
            // equal to pie.
            apple.And(pie);
            Assert.Equal(2, apple.GetItems(0).Length);
            Assert.True(apple.Equals(pie));
            // AndNot removes phrase.txt, which holds dinner, leaving apart.txt. Or with only then
            // adds apple.txt, giving 2 items that no longer equal apple's.
            pie.AndNot(Filter("dinner"));
            Assert.Single(pie.GetItems(0));
            pie.Or(only);
            Assert.Equal(2, pie.GetItems(0).Length);
            Assert.False(pie.Equals(apple));
            int[] ids = only.GetItems(0);
            // SelectAll selects all four documents in the index. SelectItems with false clears the
            // range ids[0] to ids[0], one document, leaving 3. SelectNone empties the slot.
            only.SelectAll(0);
            Assert.Equal(4, only.GetItems(0).Length);
            only.SelectItems(0, ids[0], ids[0], false);
            Assert.Equal(3, only.GetItems(0).Length);
            only.SelectNone(0);
            Assert.Empty(only.GetItems(0));

            using SearchJob two = new SearchJob();
            two.IndexesToSearch.Add(t.PathOf("missing"));
            two.IndexesToSearch.Add(t.PathOf("ix"));
            two.Request = "apple";
            two.WantResultsAsFilter = true;
            two.Execute();
            // Slot 1 belongs to the second entry in IndexesToSearch, which holds the three apple
            // documents.
            Assert.Equal(3, two.ResultsAsFilter.GetItems(1).Length);
            two.WantResultsAsFilter = false;
            two.Execute();
            // Without WantResultsAsFilter, the rerun leaves ResultsAsFilter null.
            Assert.Null(two.ResultsAsFilter);
        }

        [Fact]
        public void IndexCacheKeepsIndexesOpen()
        {
            using TestFolder t = Pies();
            using IndexCache cache = new IndexCache(4);
            for (int i = 0; i < 2; i++)
            {
                using SearchJob job = new SearchJob();
                job.IndexesToSearch.Add(t.PathOf("ix"));
                job.Request = "apple";
                // Both jobs share the cache: the second finds ix already open, hence HitCount 1
                // and one open index, with none in use once each job is disposed.
                job.SetIndexCache(cache);
                job.Execute();
                Assert.Equal(3, job.FileCount);
            }
            Assert.Equal(1, cache.HitCount);
            Assert.Equal(1, cache.OpenIndexCount);
            Assert.Equal(0, cache.InUseCount);
            // AutoCloseTime 1 followed by a 1.5 second sleep lets the cache close the idle index.
            cache.AutoCloseTime = 1;
            Thread.Sleep(1500);
            Assert.Equal(0, cache.OpenIndexCount);
        }
    }
}
