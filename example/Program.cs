// The evveVanNetApi example: creates or updates an index of a folder, searches it and prints the results.
// Usage: dotnet run --project example -- <folder> <index> <request>
using System;
using System.IO;
using evveVan.Engine;

internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.WriteLine("usage: example <folder> <index> <request>");
            return 2;
        }

        using (IndexJob indexJob = new IndexJob())
        {
            indexJob.IndexPath = args[1];
            // Creates a new index when the index folder is missing or empty; otherwise files are
            // added to the existing index.
            indexJob.ActionCreate = !Directory.Exists(args[1]) || Directory.GetFiles(args[1]).Length == 0;
            indexJob.ActionAdd = true;
            indexJob.FoldersToIndex.Add(args[0] + "<+>");
            indexJob.Execute();
            if (PrintErrors(indexJob.Errors))
            {
                return 1;
            }
        }

        using (SearchJob searchJob = new SearchJob())
        {
            searchJob.IndexesToSearch.Add(args[1]);
            searchJob.Request = args[2];
            searchJob.Execute();
            // Search errors are printed but do not stop the listing; they only change the exit
            // code below.
            PrintErrors(searchJob.Errors);
            // Stops at the first index for which GetNthDoc returns false. CurrentItem is read only
            // after that call succeeds.
            for (int i = 0; searchJob.Results.GetNthDoc(i); i++)
            {
                SearchResultsItem item = searchJob.Results.CurrentItem;
                Console.WriteLine("{0}\t{1} hits\tscore {2}", item.Filename, item.HitCount, item.Score);
            }
            Console.WriteLine("{0} files, {1} hits", searchJob.FileCount, searchJob.HitCount);
            // Exit codes: 0 means success, 1 means index or search errors, and 2 means bad usage.
            return searchJob.Errors.Count == 0 ? 0 : 1;
        }
    }

    private static bool PrintErrors(JobErrorInfo errors)
    {
        for (int i = 0; i < errors.Count; i++)
        {
            // Prints each error code both as a number and as its ErrorCodes name.
            Console.WriteLine("error {0} ({1}): {2} {3}", errors.Code(i), (ErrorCodes)errors.Code(i), errors.Message(i), errors.Arg1(i));
        }
        return errors.Count > 0;
    }
}
