/*
 * Exercises the engine's listing features in xUnit facts. Each fact writes documents into its own
 * TestFolder, indexes them and reads back what the index holds. One ListIndexJob is reused across
 * several Execute calls, with properties changed between runs, to show how flags, a wildcard
 * match, string or file output and a bad index path change the result. WordListBuilder is checked
 * against a DataSource that supplies fields, first over the whole index and then narrowed by a
 * search's results filter. A status handler cancels a threaded IndexJob after two files, and a
 * last fact pins the numbers the Server object reports.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using evveVan.Engine;
using Xunit;

namespace evveVanNetApi.Tests
{
    /// <summary>
    /// The facts share no state: each creates its own TestFolder and disposes it when the fact
    /// ends.
    /// </summary>
    public class ListingTests
    {
        [Fact]
        public void ListsWordsFilesAndFields()
        {
            using TestFolder t = new TestFolder();
            // Across the two documents apple occurs three times, and banana and cherry once each;
            // these counts drive the expected rows below.
            t.Write("docs/a.txt", "apple apple banana");
            t.Write("docs/b.txt", "apple cherry");
            t.Index("ix", "docs");
            using ListIndexJob job = new ListIndexJob();
            job.IndexPath = t.PathOf("ix");
            job.OutputToString = true;
            // Words with IncludeCount, IncludeDocCount and tab delimiting give one row per word:
            // the word, its total occurrences, then its document count. For example, apple is 2 in
            // a.txt plus 1 in b.txt, so 3 occurrences in 2 documents.
            job.ListIndexFlags = ListIndexFlags.dtsListIndexWords | ListIndexFlags.dtsListIndexIncludeCount | ListIndexFlags.dtsListIndexIncludeDocCount | ListIndexFlags.dtsListTabDelimit;
            Assert.True(job.Execute());
            // RemoveEmptyEntries drops the empty piece after the final newline, so only real rows
            // are compared, and they must come in this order.
            string[] lines = job.OutputString.Split('\n', StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "apple\t3\t2", "banana\t1\t1", "cherry\t1\t1" }, lines);

            // The same job is reused. ToMatch b* keeps only words starting with b, and dropping
            // the count flags leaves the bare word, so the trimmed output is just banana.
            job.ToMatch = "b*";
            job.ListIndexFlags = ListIndexFlags.dtsListIndexWords;
            job.Execute();
            Assert.Equal("banana", job.OutputString.Trim());

            // ToMatch is cleared so the earlier pattern does not filter the file listing, and
            // output moves from the string to a file.
            job.ToMatch = null;
            job.ListIndexFlags = ListIndexFlags.dtsListIndexFiles;
            job.OutputToString = false;
            job.OutputFile = t.PathOf("files.txt");
            Assert.True(job.Execute());
            // The lines are sorted ordinally before comparing, so the order in which files are
            // listed is not part of the check.
            Assert.Equal(new[] { t.PathOf("docs/a.txt"), t.PathOf("docs/b.txt") }, File.ReadAllLines(t.PathOf("files.txt")).OrderBy(s => s, StringComparer.Ordinal));

            // A path that holds no index makes Execute return false and records dtsErAccIndex.
            job.IndexPath = t.PathOf("none");
            Assert.False(job.Execute());
            Assert.True(job.Errors.HasErrorCode(ErrorCodes.dtsErAccIndex));
        }

        /// <summary>
        /// Supplies documents from a counter: Rewind resets it to zero, and GetNextDoc advances it
        /// before filling DocName, DocText and DocFields.
        /// </summary>
        private sealed class Fields : DataSource
        {
            private int next;
            public override bool Rewind()
            {
                next = 0;
                return true;
            }
            public override bool GetNextDoc()
            {
                next++;
                DocName = "doc" + next;
                DocText = "text of doc " + next;
                // DocFields holds tab-separated name and value pairs. doc1 has author and subject,
                // doc2 only author, doc3 none. So author is in two documents and subject is in
                // one, with three words: apples, and, pears.
                DocFields = next == 1 ? "author\tAnn\tsubject\tapples and pears" : next == 2 ? "author\tBob" : null;
                // Returns true for calls 1 to 3 and false from the fourth on; the fourth call
                // still sets doc4 values before returning false.
                return next <= 3;
            }
        }

        [Fact]
        public void WordListBuilderListsFields()
        {
            using TestFolder t = new TestFolder();
            using (IndexJob job = new IndexJob())
            {
                job.IndexPath = t.PathOf("ix");
                job.ActionCreate = true;
                job.ActionAdd = true;
                // The custom source, not files on disk, is the input to this index.
                job.DataSourceToIndex = new Fields();
                Assert.True(job.Execute(), TestFolder.ErrorsOf(job.Errors));
            }
            using WordListBuilder builder = new WordListBuilder();
            Assert.True(builder.OpenIndex(t.PathOf("ix")));
            // ListFields returns the number of distinct field names, 2 here: author and subject.
            Assert.Equal(2, builder.ListFields());
            // Sorting ascending by word fixes author at index 0 and subject at index 1 for the
            // lookups below.
            Assert.True(builder.Sort(SortFlags.dtsSortByWord | SortFlags.dtsSortAscending));
            Assert.Equal("author", builder.GetNthWord(0));
            Assert.Equal("author", builder.GetNthWordField(0));
            Assert.Equal(2, builder.GetNthWordDocCount(0));
            Assert.Equal("subject", builder.GetNthWord(1));
            Assert.Equal(1, builder.GetNthWordDocCount(1));
            // GetNthWordCount counts the words in the field's values, 3 for apples and pears,
            // while GetNthWordDocCount counts the documents that carry the field.
            Assert.Equal(3, builder.GetNthWordCount(1));

            using SearchJob search = t.Search("ix", "2");
            search.WantResultsAsFilter = true;
            search.Execute();
            // SetFilter limits later ListFields calls to the filtered documents, so the count
            // drops from 2 to 1.
            builder.SetFilter(search.ResultsAsFilter);
            Assert.Equal(1, builder.ListFields());
            Assert.Equal("author", builder.GetNthWord(0));
            Assert.Equal(1, builder.GetNthWordDocCount(0));

            using WordListBuilder none = new WordListBuilder();
            Assert.False(none.OpenIndex(t.PathOf("nowhere")));
            Assert.NotEqual(ErrorCodes.dtsErOK, none.LastError);
        }

        /// <summary>
        /// Counts dtsnIndexStartingFile messages, and CheckForAbort asks to cancel once two have
        /// started, so indexing stops after the second file.
        /// </summary>
        private sealed class Progress : IIndexStatusHandler
        {
            public int Started;
            /// <summary>
            /// Marked volatile because OnProgressUpdate runs on the job's thread while the test
            /// thread polls this flag.
            /// </summary>
            public volatile bool Done;
            public IndexProgressInfo Last;
            public AbortValue CheckForAbort() => Started >= 2 ? AbortValue.Cancel : AbortValue.Continue;
            public void OnProgressUpdate(IndexProgressInfo info)
            {
                Last = info;
                if (info.UpdateType == MessageCode.dtsnIndexStartingFile)
                {
                    Assert.NotNull(info.File.Name);
                    Started++;
                }
                // The |= keeps Done true once the done message has arrived, whatever messages
                // follow.
                Done |= info.UpdateType == MessageCode.dtsnIndexDone;
            }
        }

        [Fact]
        public void IndexJobInThreadReportsProgressAndAborts()
        {
            using TestFolder t = new TestFolder();
            for (int i = 0; i < 5; i++)
            {
                t.Write("docs/f" + i + ".txt", "file number " + i);
            }
            Progress progress = new Progress();
            IndexJob inThread = t.IndexJob("ix", "docs");
            inThread.StatusHandler = progress;
            // ExecuteInThread returns at once, and the loop waits for the done message. It would
            // spin forever if that message never came.
            inThread.ExecuteInThread();
            while (!progress.Done)
            {
                Thread.Sleep(10);
            }
            Assert.Equal(2, progress.Started);
            Assert.True(progress.Done);
            Assert.Equal(IndexingStep.ixStepDone, progress.Last.Step);
            // All five files were checked, but only two were indexed before the cancel.
            Assert.Equal(5u, progress.Last.FilesChecked);
            // Bytes read are above zero and below the total to index, which shows indexing stopped
            // part way.
            Assert.True(progress.Last.BytesRead64 > 0 && progress.Last.BytesRead64 < progress.Last.BytesToIndex64);
            Assert.Equal(2, t.Found("ix", "file").Count);

            using (IndexJob job = t.IndexJob("ix2", "docs"))
            {
                // Requesting an immediate abort before Execute makes the run end with
                // dtsErOperationCancelled.
                job.AbortThreadImmediate();
                job.Execute();
                Assert.True(job.Errors.HasErrorCode(ErrorCodes.dtsErOperationCancelled));
            }
            using (ListIndexJob list = new ListIndexJob())
            {
                list.IndexPath = t.PathOf("ix");
                list.OutputToString = true;
                list.ListIndexFlags = ListIndexFlags.dtsListIndexFiles;
                list.ExecuteInThread();
                // IsThreadDoneWait blocks for up to 30000 milliseconds and returns true once the
                // thread has finished.
                Assert.True(list.IsThreadDoneWait(30000));
                Assert.Equal(2, list.OutputString.Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
                // The asserts expect AbortThread on an already finished thread to leave a later
                // synchronous Execute unaffected: it lists the same two files.
                list.AbortThread();
                list.Execute();
                Assert.Equal(2, list.OutputString.Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
            }
        }

        [Fact]
        public void ServerReportsTheEngineVersion()
        {
            using Server server = new Server();
            // Fails whenever the Server reports numbers other than these three constants.
            Assert.Equal(7, server.MajorVersion);
            Assert.Equal(2, server.MinorVersion);
            Assert.Equal(8856, server.Build);
        }
    }
}
