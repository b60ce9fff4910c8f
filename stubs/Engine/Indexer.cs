// Stand-in for the evveVan engine: index jobs (dtssDoIndexJob) — create, remove listed or deleted
// documents, add files and data source documents, compress, merge and verify Lucene indexes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.Util;
using LuceneDirectory = Lucene.Net.Store.Directory;

namespace EngineStandIn
{
    internal sealed unsafe class Indexer : IDisposable
    {
        private const int flAlwaysAdd = 1, flCaseSensitive = 4, flAccentSensitive = 8, flRelativePaths = 0x10, flKeepDocIds = 0x400;
        private const int ixStepBegin = 1, ixStepCreatingIndex = 2, ixStepCheckingFiles = 3, ixStepReadingFiles = 4,
            ixStepCompressing = 7, ixStepDone = 8, ixStepVerifyingIndex = 9, ixStepMergingIndexes = 10,
            ixStepRemovingDeletedFiles = 11;

        private sealed class Entry
        {
            public int DocId;
            public long Size, Mod;
            public bool IsFile;
            public string Name;

            public static Entry Of(StoredDoc d) => new Entry { DocId = d.DocId, Size = d.Size, Mod = d.ModifiedTicks, IsFile = d.IsFile, Name = d.Name };
        }

        private readonly dtsIndexJob* job;
        private readonly Reporter r;
        private readonly Utf8Arena arena = new Utf8Arena();
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private string path;
        private IndexSettings settings;
        private LuceneDirectory dir;
        private IndexWriter writer;
        private Dictionary<string, Entry> docs = new Dictionary<string, Entry>();
        private uint filesToIndex, filesRead, docsRead, filesToCheck, filesChecked, binaryCount, openFailures, wordsInIndex;
        private ulong bytesToIndex, bytesRead;
        private int percent, step = ixStepBegin;
        private bool stop, cancelNow;

        private Indexer(dtsIndexJob* job, Reporter r)
        {
            this.job = job;
            this.r = r;
        }

        public static void Run(dtsIndexJob* job, short* result)
        {
            var r = new Reporter(job->callback);
            using (var ix = new Indexer(job, r))
                ix.Execute();
            if (result != null)
                *result = (short)(r.ErrorCount == 0 ? 0 : -1);
        }

        private void Execute()
        {
            path = Native.Str(job->indexPath);
            Progress(Native.dtsnIndexBegin, path);
            if (string.IsNullOrWhiteSpace(path))
                r.Error(Native.dtsErAccIndex, "No index path was given");
            else
            {
                try
                {
                    Work();
                }
                catch (Exception e)
                {
                    Rollback();
                    r.Error(e is CorruptIndexException || e is IndexFormatTooOldException || e is IndexFormatTooNewException
                        ? Native.dtsErIxCorrupt : Native.dtsErAccIndex, e.Message, path);
                }
            }
            percent = 100;
            step = ixStepDone;
            Progress(Native.dtsnIndexDone, path);
        }

        private void Work()
        {
            bool create = job->actionCreate != 0;
            if (create || job->actionAdd != 0 || job->actionRemoveListed != 0 || job->actionRemoveDeleted != 0
                || job->actionCompress != 0 || job->actionMerge != 0)
            {
                if (!create)
                    settings = LoadExisting();
                bool fresh = create || settings == null;
                int firstId = job->startingDocId > 0 ? job->startingDocId : 1;
                if (create)
                {
                    int fl = job->indexingFlags;
                    settings = new IndexSettings
                    {
                        CaseSensitive = (fl & flCaseSensitive) != 0,
                        AccentSensitive = (fl & flAccentSensitive) != 0,
                        RelativePaths = (fl & flRelativePaths) != 0,
                        NextDocId = firstId,
                    };
                }
                else if (settings == null && job->actionMerge != 0)
                {
                    settings = FirstSourceSettings();
                    if (settings == null)
                    {
                        r.Error(Native.dtsErAccIndex, "No index to merge could be opened", path);
                        return;
                    }
                    settings.NextDocId = firstId;
                }
                else if (settings == null)
                {
                    r.Error(Native.dtsErAccIndex, "There is no index in " + path, path);
                    return;
                }
                var stored = Native.StrList(job->storedFields);
                if (stored.Count > 0)
                    settings.StoredFields = stored;
                try
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                catch (Exception e)
                {
                    r.Error(Native.dtsErCreateFailed, e.Message, path);
                    return;
                }
                dir = FSDirectory.Open(path);
                var config = new IndexWriterConfig(LuceneVersion.LUCENE_48, new WordAnalyzer(settings.CaseSensitive, settings.AccentSensitive))
                {
                    OpenMode = fresh ? OpenMode.CREATE : OpenMode.APPEND,
                };
                writer = new IndexWriter(dir, config);
                if (fresh)
                {
                    step = ixStepCreatingIndex;
                    Progress(Native.dtsnIndexCreate, path);
                }
                step = ixStepRemovingDeletedFiles;
                if (job->actionRemoveListed != 0)
                    RemoveListed();
                if (!stop && job->actionRemoveDeleted != 0)
                    RemoveDeleted();
                if (!stop && job->actionAdd != 0)
                    Add();
                if (!stop && job->actionCompress != 0)
                    Compress();
                if (!stop && job->actionMerge != 0)
                    Merge();
                if (cancelNow)
                {
                    Rollback();
                    r.Error(Native.dtsErOperationCancelled, "The job was cancelled");
                    return;
                }
                writer.SetCommitData(settings.ToData());
                writer.Commit();
                writer.Dispose();
                writer = null;
                using (var s = IndexStore.Open(path))
                    wordsInIndex = s == null ? 0 : IndexLayout.CountWords(s.Reader);
            }
            if (job->actionVerify != 0 && !cancelNow)
                Verify();
        }

        private IndexSettings LoadExisting()
        {
            using var s = IndexStore.Open(path);
            if (s == null)
                return null;
            settings = s.Settings;
            foreach (StoredDoc d in s.Docs())
                docs[DocKey(d.Name, d.IsFile)] = Entry.Of(d);
            wordsInIndex = IndexLayout.CountWords(s.Reader);
            return s.Settings;
        }

        private IndexSettings FirstSourceSettings()
        {
            foreach (string src in MergeSources())
            {
                using var s = IndexStore.Open(src);
                if (s != null)
                    return IndexSettings.From(s.Settings.ToData());
            }
            return null;
        }

        private List<string> MergeSources()
        {
            string self = IndexStore.KeyOf(path);
            return Native.StrList(job->indexesToMerge)
                .Where(p => !string.IsNullOrWhiteSpace(p) && IndexStore.KeyOf(p) != self).ToList();
        }

        private void Rollback()
        {
            if (writer == null)
                return;
            try
            {
                writer.Rollback();
            }
            catch (Exception)
            {
            }
            writer = null;
        }

        private bool Aborted()
        {
            int a = r.CheckForAbort();
            if (a == -2)
                cancelNow = true;
            if (a != 0)
                stop = true;
            return stop;
        }

        private string FileKey(string fullName) => IndexLayout.StoredName(fullName, path, settings);

        // The key of a document in the index: a file's stored name, or the data source's name of another document.
        private string DocKey(string name, bool isFile) => isFile ? FileKey(name) : name;

        private List<string> ReadList(string listName)
        {
            try
            {
                return File.ReadAllLines(listName).Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
            }
            catch (Exception e)
            {
                r.Error(Native.dtsErAccFile, e.Message, listName);
                return new List<string>();
            }
        }

        private void RemoveListed()
        {
            string listName = Native.Str(job->toRemoveListName);
            if (string.IsNullOrEmpty(listName))
                return;
            foreach (string name in ReadList(listName))
            {
                var keys = new List<string> { name };
                try
                {
                    keys.Add(FileKey(Path.GetFullPath(name)));
                }
                catch (Exception)
                {
                }
                foreach (string key in keys.Distinct().Where(docs.ContainsKey).ToList())
                    Remove(key, Native.dtsnIndexListedFileRemoved);
            }
        }

        private void RemoveDeleted()
        {
            foreach (var p in docs.Where(p => p.Value.IsFile && !File.Exists(p.Value.Name)).ToList())
                Remove(p.Key, Native.dtsnIndexDeletedFileRemoved);
        }

        private void Remove(string key, int message)
        {
            Entry e = docs[key];
            writer.DeleteDocuments(new Term(IndexLayout.Key, key));
            docs.Remove(key);
            Progress(message, e.Name, new StoredDoc { Name = e.Name, DocId = e.DocId, Size = e.Size });
        }

        private void Add()
        {
            step = ixStepCheckingFiles;
            var include = Native.StrList(job->includeFilters);
            var exclude = Native.StrList(job->excludeFilters);
            var files = DocText.EnumerateFiles(Native.StrList(job->foldersToIndex), include, exclude, r);
            string listName = Native.Str(job->toAddFileListName);
            if (!string.IsNullOrEmpty(listName))
            {
                var listed = ReadList(listName);
                foreach (string missing in listed.Where(n => !File.Exists(n) && !System.IO.Directory.Exists(n)))
                {
                    openFailures++;
                    Progress(Native.dtsnIndexFileOpenFail, missing, null, "The file does not exist");
                }
                var have = new HashSet<string>(files);
                files.AddRange(DocText.EnumerateFiles(listed.Where(n => File.Exists(n) || System.IO.Directory.Exists(n)).ToList(), include, exclude, r)
                    .Where(have.Add));
            }
            filesToCheck = (uint)files.Count;
            var toIndex = new List<FileInfo>();
            foreach (string file in files)
            {
                if (Aborted())
                    return;
                var fi = new FileInfo(file);
                docs.TryGetValue(FileKey(file), out Entry old);
                if (old == null || old.Size != fi.Length || old.Mod != fi.LastWriteTime.Ticks || (job->indexingFlags & flAlwaysAdd) != 0)
                {
                    toIndex.Add(fi);
                    bytesToIndex += (ulong)fi.Length;
                }
                filesChecked++;
            }
            Progress(Native.dtsnIndexCheckingFiles, path);
            step = ixStepReadingFiles;
            filesToIndex = (uint)toIndex.Count;
            foreach (FileInfo fi in toIndex)
            {
                if (Aborted())
                    return;
                AddFile(fi);
                filesRead++;
                percent = (int)(filesRead * 100 / filesToIndex);
            }
            if (job->pDataSourceCallBack != null)
                AddDataSource();
        }

        private void AddFile(FileInfo fi)
        {
            string file = fi.FullName;
            Progress(Native.dtsnIndexStartingFile, file, new StoredDoc { Name = file, Size = fi.Length });
            byte[] data = ReadFile(file);
            if (data == null || !Extract(data, file, file, out string text, out string title, out int type))
                return;
            Store(new StoredDoc
            {
                Name = file,
                DisplayName = file,
                Title = title,
                Text = text,
                TypeId = type,
                Size = data.Length,
                ModifiedTicks = fi.LastWriteTime.Ticks,
                CreatedTicks = fi.CreationTime.Ticks,
                IsFile = true,
            }, FileKey(file));
        }

        private void AddDataSource()
        {
            var next = job->pDataSourceCallBack;
            IntPtr data = job->callback.pReportData;
            dtsDataSourceDoc doc = default;
            next(data, 0, &doc);
            while (!Aborted())
            {
                doc = default;
                if (next(data, 1, &doc) == 0)
                    break;
                AddSourceDoc(&doc);
            }
        }

        private void AddSourceDoc(dtsDataSourceDoc* s)
        {
            string name = Native.Str(s->name) ?? "";
            if (s->wasError != 0)
            {
                r.Error(Native.dtsErDataSourceException, Native.Str(s->error) ?? "The data source reported an error", name);
                return;
            }
            bool isFile = s->isFile != 0 && name.Length > 0;
            string full = isFile ? Path.GetFullPath(name) : name;
            string key = DocKey(full, isFile);
            Progress(Native.dtsnIndexStartingFile, full);
            string text, title = null;
            int type;
            long size;
            if (s->text != null)
            {
                text = Native.Str(s->text);
                type = DocText.it_Utf8;
                size = Encoding.UTF8.GetByteCount(text);
            }
            else
            {
                byte[] data = Array.Empty<byte>();
                if (s->bytes != null && s->byteCount > 0)
                {
                    data = new byte[s->byteCount];
                    Marshal.Copy((IntPtr)s->bytes, data, 0, data.Length);
                }
                else if (isFile && (data = ReadFile(full)) == null)
                    return;
                if (!Extract(data, name, full, out text, out title, out type))
                    return;
                size = data.Length;
            }
            string display = Native.Str(s->displayName);
            long mod = s->modifiedTicks, created = s->createdTicks;
            if (isFile && File.Exists(full))
            {
                if (mod == 0)
                    mod = File.GetLastWriteTime(full).Ticks;
                if (created == 0)
                    created = File.GetCreationTime(full).Ticks;
            }
            Store(new StoredDoc
            {
                Name = full,
                DisplayName = string.IsNullOrEmpty(display) ? full : display,
                Title = title,
                Text = text,
                TypeId = type,
                Size = size,
                ModifiedTicks = mod,
                CreatedTicks = created,
                IsFile = isFile,
                Fields = ParseFields(Native.Str(s->fields)),
            }, key);
        }

        // The file's bytes, or null after reporting that it could not be opened.
        private byte[] ReadFile(string file)
        {
            try
            {
                byte[] data = File.ReadAllBytes(file);
                bytesRead += (ulong)data.Length;
                return data;
            }
            catch (Exception e)
            {
                openFailures++;
                Progress(Native.dtsnIndexFileOpenFail, file, null, e.Message);
                return null;
            }
        }

        // The document's text, or false after reporting it as binary (under the name reportAs).
        private bool Extract(byte[] data, string name, string reportAs, out string text, out string title, out int type)
        {
            if (DocText.Extract(data, name, out text, out title, out type))
                return true;
            binaryCount++;
            Progress(Native.dtsnIndexFileBinary, reportAs, new StoredDoc { Name = reportAs, Size = data.Length, TypeId = type });
            return false;
        }

        private static List<KeyValuePair<string, string>> ParseFields(string s)
        {
            var list = new List<KeyValuePair<string, string>>();
            if (string.IsNullOrEmpty(s))
                return list;
            string[] parts = s.Split('\t');
            for (int i = 0; i < parts.Length; i += 2)
                if (parts[i].Length > 0)
                    list.Add(new KeyValuePair<string, string>(parts[i], i + 1 < parts.Length ? parts[i + 1] : ""));
            return list;
        }

        // Adds or replaces the document of the key, under a new doc id or, with dtsIndexKeepExistingDocIds,
        // the replaced document's; a merged document always gets a new one and is not reported.
        private void Store(StoredDoc d, string key, bool merged = false)
        {
            d.DocId = !merged && (job->indexingFlags & flKeepDocIds) != 0 && docs.TryGetValue(key, out Entry old) ? old.DocId : settings.NextDocId++;
            d.WordCount = DocText.Tokenize(d.Text).Count;
            var doc = IndexLayout.ToDocument(d, key, settings);
            if (docs.ContainsKey(key))
                writer.UpdateDocument(new Term(IndexLayout.Key, key), doc);
            else
                writer.AddDocument(doc);
            docs[key] = Entry.Of(d);
            docsRead++;
            if (!merged)
                Progress(Native.dtsnIndexFileDone, d.Name, d);
        }

        private void Compress()
        {
            step = ixStepCompressing;
            percent = 0;
            Progress(Native.dtsnIndexCompressProgress, path);
            writer.ForceMerge(1);
            percent = 100;
            Progress(Native.dtsnIndexCompressProgress, path);
        }

        private void Merge()
        {
            step = ixStepMergingIndexes;
            var sources = MergeSources();
            for (int i = 0; i < sources.Count && !stop; i++)
            {
                percent = i * 100 / sources.Count;
                Progress(Native.dtsnIndexMergeProgress, sources[i]);
                using var s = IndexStore.Open(sources[i]);
                if (s == null)
                {
                    r.Error(Native.dtsErAccIndex, "Cannot open the index " + sources[i], sources[i]);
                    continue;
                }
                foreach (StoredDoc d in s.Docs())
                {
                    if (Aborted())
                        break;
                    Store(d, DocKey(d.Name, d.IsFile), true);
                }
            }
            percent = 100;
            Progress(Native.dtsnIndexMergeProgress, path);
        }

        private void Verify()
        {
            step = ixStepVerifyingIndex;
            percent = 0;
            Progress(Native.dtsnIndexVerifyProgress, path);
            using (var d = IndexStore.OpenDirectory(path))
            {
                if (d == null)
                {
                    r.Error(Native.dtsErAccIndex, "There is no index in " + path, path);
                    return;
                }
                bool clean;
                try
                {
                    clean = new CheckIndex(d).DoCheckIndex().Clean;
                }
                catch (Exception)
                {
                    clean = false;
                }
                if (!clean)
                    r.Error(Native.dtsErIxCorrupt, "The index is corrupt: " + path, path);
            }
            percent = 100;
            Progress(Native.dtsnIndexVerifyProgress, path);
        }

        private void Progress(int command, string text, StoredDoc d = null, string failMessage = null)
        {
            var p = new dtsIndexProgressInfo
            {
                step = step,
                percentDone = percent,
                indexPath = arena.Add(path),
                fileName = arena.Add(d?.Name ?? (command == Native.dtsnIndexFileOpenFail ? text : null)),
                fileDisplayName = arena.Add(d?.DisplayName),
                fileOpenFailMessage = arena.Add(failMessage),
                fileTypeId = d?.TypeId ?? 0,
                fileDocId = d?.DocId ?? 0,
                fileWordCount = d?.WordCount ?? 0,
                fileSize = d?.Size ?? 0,
                filesToIndex = filesToIndex,
                filesRead = filesRead,
                docsRead = docsRead,
                filesToCheck = filesToCheck,
                filesChecked = filesChecked,
                binaryCount = binaryCount,
                openFailures = openFailures,
                docsInIndex = (uint)docs.Count,
                wordsInIndex = wordsInIndex,
                bytesToIndex = bytesToIndex,
                bytesRead = bytesRead,
                elapsedSeconds = (uint)clock.Elapsed.TotalSeconds,
            };
            r.Send(command, text, &p);
            arena.Clear();
        }

        public void Dispose()
        {
            Rollback();
            dir?.Dispose();
            arena.Dispose();
        }
    }
}
