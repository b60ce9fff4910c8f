/*
 * Gives each test its own directory under the system temp path and runs indexing and search jobs
 * against indexes kept there. Index builds a create-and-add job over subfolders of Root and fails
 * the test with the job's error list if Execute returns false. Found runs a search and reduces the
 * results to sorted names, so assertions don't depend on result order. Dispose removes the whole
 * tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using evveVan.Engine;
using Xunit;

namespace evveVanNetApi.Tests
{
    // A temporary folder for the files and indexes of one test.
    public sealed class TestFolder : IDisposable
    {
        /// <summary>
        /// The "N" format yields 32 hex digits without hyphens, so each instance gets a distinct
        /// folder and tests don't share files.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "evvevan-" + Guid.NewGuid().ToString("N"));

        public TestFolder()
        {
            Directory.CreateDirectory(Root);
        }

        public string PathOf(string name)
        {
            return Path.Combine(Root, name);
        }

        public string Write(string name, string text)
        {
            string path = PathOf(name);
            // Missing parent folders are created first, so a name like "sub/a.txt" works without
            // extra setup.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Folder and index names are relative to Root; the caller must dispose the returned job,
        /// as Index does.
        /// </summary>
        public IndexJob IndexJob(string index, params string[] folders)
        {
            IndexJob job = new IndexJob();
            job.IndexPath = PathOf(index);
            job.ActionCreate = true;
            job.ActionAdd = true;
            foreach (string folder in folders)
            {
                job.FoldersToIndex.Add(PathOf(folder));
            }
            return job;
        }

        public void Index(string index, params string[] folders)
        {
            using (IndexJob job = IndexJob(index, folders))
            {
                Assert.True(job.Execute(), ErrorsOf(job.Errors));
            }
        }

        /// <summary>
        /// Execute's result is ignored; callers inspect and dispose the returned job.
        /// </summary>
        public SearchJob Search(string index, string request, SearchFlags flags = 0)
        {
            SearchJob job = new SearchJob();
            job.IndexesToSearch.Add(PathOf(index));
            job.Request = request;
            job.SearchFlags = flags;
            job.Execute();
            return job;
        }

        public List<string> Found(string index, string request, SearchFlags flags = 0)
        {
            using (SearchJob job = Search(index, request, flags))
            {
                return ShortNames(job.Results);
            }
        }

        public static List<string> ShortNames(SearchResults results)
        {
            List<string> names = new List<string>();
            // GetNthDoc returns false past the last result, ending the loop; no results give an
            // empty list.
            for (int i = 0; results.GetNthDoc(i); i++)
            {
                // Filename is used when ShortName is null.
                names.Add(results.CurrentItem.ShortName ?? results.CurrentItem.Filename);
            }
            names.Sort(StringComparer.Ordinal);
            return names;
        }

        public static string ErrorsOf(JobErrorInfo errors)
        {
            string text = "";
            for (int i = 0; i < errors.Count; i++)
            {
                // Each error becomes "code message arg; ", which serves as the assertion message.
                text += errors.Code(i) + " " + errors.Message(i) + " " + errors.Arg1(i) + "; ";
            }
            return text;
        }

        public void Dispose()
        {
            try
            {
                // Only IOException is swallowed, so a folder that can't be removed doesn't fail
                // the test.
                Directory.Delete(Root, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
