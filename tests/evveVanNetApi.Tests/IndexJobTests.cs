/*
 * Exercises IndexJob from start to finish on real files inside a TestFolder. Each test writes
 * documents and builds or changes an index through IndexJob's actions (create, add, remove listed
 * or deleted, compress, verify, merge). It then checks the result by searching with SearchJob or
 * the folder's Found helper, or by listing words with ListIndexJob. Updates records the
 * MessageCode of each progress update, so a test can count or look for indexing events. Docs is an
 * in-memory DataSource, and its fourth document reports an error. No state is shared: each test
 * makes its own TestFolder and disposes it through a using declaration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using evveVan.Engine;
using Xunit;

namespace evveVanNetApi.Tests
{
    public class IndexJobTests
    {
        /// <summary>
        /// A status handler that never aborts and keeps the UpdateType of each progress update in
        /// order of arrival, so a test can assert which MessageCodes a job sent.
        /// </summary>
        private sealed class Updates : IIndexStatusHandler
        {
            public List<MessageCode> Codes = new List<MessageCode>();
            public AbortValue CheckForAbort() => AbortValue.Continue;
            public void OnProgressUpdate(IndexProgressInfo info) => Codes.Add(info.UpdateType);
        }

        [Fact]
        public void BuildsFromFoldersWithFiltersAndReplacesChangedFiles()
        {
            using TestFolder t = new TestFolder();
            // All four files contain "apple". Only a.txt and b.html pass the include filters:
            // c.log fails them, and skip.txt passes "*.txt" but matches the exclude filter.
            t.Write("docs/a.txt", "the apple pie recipe");
            t.Write("docs/sub/b.html", "<html><head><title>Pies</title></head><body>apple tart</body></html>");
            t.Write("docs/c.log", "apple log");
            t.Write("docs/skip.txt", "apple skipped");
            using (IndexJob job = t.IndexJob("ix"))
            {
                // The <+> suffix makes the folder take its subfolders, which is the only way
                // docs/sub/b.html gets indexed.
                job.FoldersToIndex.Add(t.PathOf("docs") + "<+>");
                job.IncludeFilters.Add("*.txt");
                job.IncludeFilters.Add("*.html");
                job.ExcludeFilters.Add("skip*");
                Assert.True(job.Execute(), TestFolder.ErrorsOf(job.Errors));
            }
            // The expected names are compared as an ordered sequence, so the order in which Found
            // returns them matters.
            Assert.Equal(new[] { "a.txt", "b.html" }, t.Found("ix", "apple"));
            using (SearchJob search = t.Search("ix", "tart"))
            {
                // The title element of b.html, the only document containing "tart", must come back
                // as the result's Title.
                Assert.True(search.Results.GetNthDoc(0));
                Assert.Equal("Pies", search.Results.CurrentItem.Title);
            }

            // a.txt gets different text, so the update below must replace its entry rather than
            // keep the old words.
            File.WriteAllText(t.PathOf("docs/a.txt"), "a banana bread recipe, longer than before");
            using (IndexJob update = new IndexJob())
            {
                update.IndexPath = t.PathOf("ix");
                update.ActionAdd = true;
                // Without <+> only docs itself is scanned, and with "*.txt" included and "skip*"
                // excluded, a.txt is the one candidate.
                update.FoldersToIndex.Add(t.PathOf("docs"));
                update.IncludeFilters.Add("*.txt");
                update.ExcludeFilters.Add("skip*");
                // The first run brings a.txt up to date. The handler is attached only after it, so
                // the count below covers just the second run.
                Assert.True(update.Execute(), TestFolder.ErrorsOf(update.Errors));
                Updates updates = new Updates();
                update.StatusHandler = updates;
                // With dtsAlwaysAdd the second run is expected to report exactly one
                // dtsnIndexFileDone: a.txt is processed again though unchanged since the first
                // run, and no other file is.
                update.IndexingFlags = IndexingFlags.dtsAlwaysAdd;
                Assert.True(update.Execute(), TestFolder.ErrorsOf(update.Errors));
                Assert.Equal(1, updates.Codes.Count(c => c == MessageCode.dtsnIndexFileDone));
            }
            // "banana" finds a.txt while "apple" finds only b.html, so the old text of a.txt was
            // replaced, not kept beside the new one.
            Assert.Equal(new[] { "a.txt" }, t.Found("ix", "banana"));
            Assert.Equal(new[] { "b.html" }, t.Found("ix", "apple"));
        }

        [Fact]
        public void CreateFlagsStartingDocIdAndAddList()
        {
            using TestFolder t = new TestFolder();
            // This file lies outside any folder given to the job. It reaches the index only
            // through the add list, which holds its path and a newline.
            string listed = t.Write("other/listed.txt", "Zebra crossing");
            t.Write("list.txt", listed + Environment.NewLine);
            using (IndexJob job = new IndexJob())
            {
                job.IndexPath = t.PathOf("ix");
                job.ActionCreate = true;
                job.ActionAdd = true;
                // A case-sensitive index: the lower-case search "zebra" must find nothing, while
                // "Zebra" matches.
                job.CreateCaseSensitive = true;
                job.StartingDocId = 100;
                job.ToAddFileListName = t.PathOf("list.txt");
                Assert.True(job.Execute(), TestFolder.ErrorsOf(job.Errors));
            }
            Assert.Empty(t.Found("ix", "zebra"));
            using (SearchJob search = t.Search("ix", "Zebra"))
            {
                Assert.True(search.Results.GetNthDoc(0));
                // StartingDocId 100 gives the first, and here only, document added the id 100.
                Assert.Equal(100, search.Results.CurrentItem.DocId);
                Assert.Equal(listed, search.Results.CurrentItem.Filename);
            }
        }

        [Fact]
        public void RelativePathsResolveAgainstTheIndex()
        {
            using TestFolder t = new TestFolder();
            t.Write("data/docs/a.txt", "relative words");
            using (IndexJob job = t.IndexJob("data/ix", "data/docs"))
            {
                // Document paths are stored relative to the index, so they still resolve after the
                // whole data folder is moved.
                job.CreateRelativePaths = true;
                Assert.True(job.Execute(), TestFolder.ErrorsOf(job.Errors));
            }
            string moved = t.PathOf("moved");
            // Moving data carries both the index and docs, keeping their relative layout while
            // every absolute path changes.
            Directory.Move(t.PathOf("data"), moved);
            using SearchJob search = new SearchJob();
            search.IndexesToSearch.Add(Path.Combine(moved, "ix"));
            search.Request = "relative";
            search.Execute();
            Assert.True(search.Results.GetNthDoc(0));
            // The filename is rebuilt from the index's new location, not from the path the file
            // had at indexing time.
            Assert.Equal(Path.Combine(moved, "docs", "a.txt"), search.Results.CurrentItem.Filename);
        }

        [Fact]
        public void ErrorsOfAnIndexJob()
        {
            using TestFolder t = new TestFolder();
            // Indexing a folder that doesn't exist fails with dtsErAccDirectory, and the error's
            // first argument is that folder's full path.
            using (IndexJob job = t.IndexJob("ix", "missing"))
            {
                Assert.False(job.Execute());
                Assert.True(job.Errors.HasErrorCode(ErrorCodes.dtsErAccDirectory), TestFolder.ErrorsOf(job.Errors));
                Assert.Equal(t.PathOf("missing"), job.Errors.Arg1(0));
                Assert.NotNull(job.Errors.Message(0));
                // An index equal to Count is one past the last error, and Message gives null for
                // it instead of throwing.
                Assert.Null(job.Errors.Message(job.Errors.Count));
            }
            // ActionAdd without ActionCreate on an index path where nothing exists fails with
            // dtsErAccIndex.
            using (IndexJob job = new IndexJob())
            {
                job.IndexPath = t.PathOf("none");
                job.ActionAdd = true;
                Assert.False(job.Execute());
                Assert.True(job.Errors.HasErrorCode(ErrorCodes.dtsErAccIndex));
            }
        }

        /// <summary>
        /// An in-memory source of four documents, each in one input form: plain text, bytes, text
        /// with fields, and an error.
        /// </summary>
        private sealed class Docs : DataSource
        {
            private int next;

            public override bool Rewind()
            {
                next = 0;
                return true;
            }

            public override bool GetNextDoc()
            {
                // Rewind resets next to 0, so the first call yields case 1. Any call after the
                // fourth document returns false, which ends the source.
                next++;
                // Clearing the per-document properties first stops one document's values from
                // leaking into the next. Without it, document 3 would still report HaveDocBytes
                // from document 2.
                HaveDocBytes = false;
                DocText = null;
                DocFields = null;
                WasDocError = false;
                switch (next)
                {
                    case 1:
                        DocName = "mem://one";
                        DocDisplayName = "First";
                        DocText = "alpha words in text";
                        DocModifiedDate = new DateTime(2020, 1, 2);
                        return true;
                    case 2:
                        DocName = "mem://two.html";
                        DocBytes = Encoding.UTF8.GetBytes("<html><body>beta in bytes</body></html>");
                        HaveDocBytes = true;
                        return true;
                    case 3:
                        DocName = "mem://three";
                        DocText = "gamma with fields";
                        // Tab-separated name and value pairs: author is "Ann Lee" and subject is
                        // "fruit".
                        DocFields = "author\tAnn Lee\tsubject\tfruit";
                        return true;
                    case 4:
                        DocName = "mem://bad";
                        // The only failing document. The job must record exactly one
                        // dtsErDataSourceException for it and index none of its error text.
                        WasDocError = true;
                        DocError = "cannot read";
                        return true;
                }
                return false;
            }
        }

        [Fact]
        public void IndexesADataSource()
        {
            using TestFolder t = new TestFolder();
            using (IndexJob job = new IndexJob())
            {
                job.IndexPath = t.PathOf("ix");
                job.ActionCreate = true;
                job.ActionAdd = true;
                // Storing every field ("*") is what lets UserFields return author and subject
                // below.
                job.StoredFields.Add("*");
                job.DataSourceToIndex = new Docs();
                // Execute returns false because of the fourth document, yet the searches below
                // show that the other three were still indexed.
                Assert.False(job.Execute());
                Assert.True(job.Errors.HasErrorCode(ErrorCodes.dtsErDataSourceException));
                Assert.Equal(1, job.Errors.Count);
            }
            using (SearchJob search = t.Search("ix", "alpha"))
            {
                Assert.True(search.Results.GetNthDoc(0));
                Assert.Equal("mem://one", search.Results.CurrentItem.Filename);
                Assert.Equal("First", search.Results.CurrentItem.DisplayName);
                Assert.Equal(new DateTime(2020, 1, 2), search.Results.CurrentItem.ModifiedDate);
            }
            Assert.Equal(new[] { "two.html" }, t.Found("ix", "beta"));
            using (SearchJob search = t.Search("ix", "gamma"))
            {
                Assert.True(search.Results.GetNthDoc(0));
                Assert.Equal("Ann Lee", search.Results.CurrentItem.UserFields["author"]);
                Assert.Equal("fruit", search.Results.CurrentItem.UserFields["subject"]);
            }
            // Field values are searchable too: "lee" appears only in document three's author
            // field.
            Assert.Equal(new[] { "three" }, t.Found("ix", "lee"));
            Assert.Empty(t.Found("ix", "cannot"));
        }

        [Fact]
        public void RemovesListedAndDeletedDocuments()
        {
            using TestFolder t = new TestFolder();
            string a = t.Write("docs/a.txt", "common alpha");
            t.Write("docs/b.txt", "common beta");
            string c = t.Write("docs/c.txt", "common gamma");
            // All three documents are indexed before one is listed for removal and another is
            // deleted from disk.
            t.Index("ix", "docs");
            // The removal list holds a.txt's path. c.txt is removed only from disk, so
            // ActionRemoveDeleted must notice that its file is gone.
            t.Write("remove.txt", a + Environment.NewLine);
            File.Delete(c);
            Updates updates = new Updates();
            using (IndexJob job = new IndexJob())
            {
                job.StatusHandler = updates;
                job.IndexPath = t.PathOf("ix");
                job.ActionRemoveListed = true;
                job.ToRemoveListName = t.PathOf("remove.txt");
                job.ActionRemoveDeleted = true;
                Assert.True(job.Execute(), TestFolder.ErrorsOf(job.Errors));
            }
            // Only b.txt is left, and the handler saw both kinds of removal message.
            Assert.Equal(new[] { "b.txt" }, t.Found("ix", "common"));
            Assert.Contains(MessageCode.dtsnIndexListedFileRemoved, updates.Codes);
            Assert.Contains(MessageCode.dtsnIndexDeletedFileRemoved, updates.Codes);
        }

        [Fact]
        public void CompressesAndVerifies()
        {
            using TestFolder t = new TestFolder();
            t.Write("docs/a.txt", "first version");
            t.Index("ix", "docs");
            File.WriteAllText(t.PathOf("docs/a.txt"), "second version, longer");
            using (IndexJob job = t.IndexJob("ix", "docs"))
            {
                // ActionCreate is turned off so the existing index is updated with the changed
                // a.txt and then compressed, instead of being created anew.
                job.ActionCreate = false;
                job.ActionCompress = true;
                Assert.True(job.Execute(), TestFolder.ErrorsOf(job.Errors));
            }
            using (ListIndexJob list = new ListIndexJob())
            {
                list.IndexPath = t.PathOf("ix");
                list.ListIndexFlags = ListIndexFlags.dtsListIndexWords;
                list.OutputToString = true;
                Assert.True(list.Execute());
                // "first" was only in the replaced version of a.txt, so after compression it must
                // be missing from the word list.
                Assert.DoesNotContain("first", list.OutputString);
            }
            using (IndexJob verify = new IndexJob())
            {
                verify.IndexPath = t.PathOf("ix");
                verify.ActionVerify = true;
                Assert.True(verify.Execute(), TestFolder.ErrorsOf(verify.Errors));
            }
            foreach (string file in Directory.GetFiles(t.PathOf("ix")))
            {
                byte[] bytes = File.ReadAllBytes(file);
                // Every byte from a third of each index file's length to its end is altered. For a
                // 300-byte file, bytes 100 to 299 change, so the second verify must fail.
                for (int i = bytes.Length / 3; i < bytes.Length; i++)
                {
                    bytes[i] ^= 0x5A;
                }
                File.WriteAllBytes(file, bytes);
            }
            using (IndexJob verify = new IndexJob())
            {
                verify.IndexPath = t.PathOf("ix");
                verify.ActionVerify = true;
                Assert.False(verify.Execute());
                Assert.True(verify.Errors.Count > 0);
            }
        }

        [Fact]
        public void MergesIndexes()
        {
            using TestFolder t = new TestFolder();
            t.Write("one/a.txt", "merged alpha");
            t.Write("two/b.txt", "merged beta");
            t.Index("ix1", "one");
            t.Index("ix2", "two");
            using (IndexJob job = new IndexJob())
            {
                // No index exists at "all" and ActionCreate is not set. The merge alone must
                // produce it, holding the documents of both ix1 and ix2.
                job.IndexPath = t.PathOf("all");
                job.ActionMerge = true;
                job.IndexesToMerge.Add(t.PathOf("ix1"));
                job.IndexesToMerge.Add(t.PathOf("ix2"));
                Assert.True(job.Execute(), TestFolder.ErrorsOf(job.Errors));
            }
            Assert.Equal(new[] { "a.txt", "b.txt" }, t.Found("all", "merged"));
        }
    }
}
