/*
 * Builds a report from a set of search results, keeping the item selection in native memory.
 * SetResults frees any earlier job, then allocates a 24-byte native job holding the result count
 * and a selection array of count plus one bytes. SelectAll, ClearSelections and SelectItems change
 * those bytes through Module1, and each does nothing before SetResults has run. Execute collects
 * the selected indexes, copies the string and numeric properties into a dtsSearchReportJob, calls
 * dtsSR_MakeReport, and reports success when the error list is empty. A repeat SetResults call or
 * Dispose(true) releases the native job.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using vc.cppcli.attributes.u;
using vc.cppcli.attributes.ab;
using vc.cppcli.modopts;
using Microsoft.VisualC;
using CrtImplementationDetails;
using vc.cppcli.attributes.ad;
using vc.cppcli.attributes.av;
using vc.cppcli.attributes.at;
using vc.cppcli.attributes.ac;
using std;

namespace evveVan.Engine
{
public partial class SearchReportJob : DisposableObject
{
    public string OutputFile { get; set; }
    public string BeforeHit { get; set; }
    public string AfterHit { get; set; }
    public string Header { get; set; }
    public string Footer { get; set; }
    public string FileHeader { get; set; }
    public string FileFooter { get; set; }
    public string ContextHeader { get; set; }
    public string ContextFooter { get; set; }
    public string ContextSeparator { get; set; }
    public int MaxWordsToRead { get; set; }
    public int MaxContextBlocks { get; set; }
    public int WordsOfContext { get; set; }
    public int WordsOfContextExact { get; set; }
    public int ParagraphsOfContext { get; set; }
    public OutputFormats OutputFormat { get; set; }
    public int OutputStringMaxSize { get; set; }
    public int TimeoutSeconds { get; set; }
    /// <summary>
    /// When this is true, Execute passes OutputStringMaxSize to the engine and afterwards replaces
    /// OutputString with the text the engine returns.
    /// </summary>
    public bool OutputToString { get; set; }
    public string OutputString { get; set; }
    /// <summary>
    /// Created by the constructor and refilled from the native error buffer by each Execute call;
    /// Execute returns true only when its Count is 0.
    /// </summary>
    public JobErrorInfo Errors { get; set; }
    /// <summary>
    /// A public field rather than a property; Execute casts it to int for job.flags.
    /// </summary>
    public ReportFlags Flags;

    public SearchReportJob()
    {
      Errors = new JobErrorInfo();
      // Increments the object count; the matching OnDelete runs only in Dispose(true).
      ApiObjectCounter.OnCreate(ApiObjectCounter.ApiObjectType.otSearchReportJob);
    }

    /// <summary>
    /// Make the report of the selected items
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool Execute()
    {
      // Before SetResults m_job is null, so the loop is skipped and the report is made with no
      // selections. For example, count 5 with selected bytes 0,1,0,1,1 gives items [1,3,4].
      DSearchReportJob* reportJob = m_job;
      List<int> items = new List<int>();
      for (int i = 0; reportJob != null && i < reportJob->count; i++)
      {
        if (reportJob->selected[i] != 0)
        {
          items.Add(i);
        }
      }

      dtsErrorInfo errorInfo;
      // The error buffer lives on this stack frame and the engine reaches it through
      // ReportToErrorInfo, so it must outlive dtsSR_MakeReport and is destroyed only after
      // SetErrors has copied it.
      Module1.InitErrorInfo(&errorInfo, 100, 8192);
      // Records every native UTF-8 string made below so that FreeAll can release them together
      // after the call.
      List<IntPtr> strings = new List<IntPtr>();
      // default zeroes every field, so members not set below, such as outputString, start as null.
      dtsSearchReportJob job = default(dtsSearchReportJob);
      job.callback.pReportCallBack = &Module1.ReportToErrorInfo;
      job.callback.pReportData = (IntPtr)(&errorInfo);
      job.selectionCount = items.Count;
      job.outputFile = Converters.MakeUtf8(OutputFile, strings);
      job.outputToString = OutputToString ? 1 : 0;
      job.outputStringMaxSize = OutputStringMaxSize;
      job.outputFormat = (int)OutputFormat;
      job.flags = (int)Flags;
      job.beforeHit = Converters.MakeUtf8(BeforeHit, strings);
      job.afterHit = Converters.MakeUtf8(AfterHit, strings);
      job.header = Converters.MakeUtf8(Header, strings);
      job.footer = Converters.MakeUtf8(Footer, strings);
      job.fileHeader = Converters.MakeUtf8(FileHeader, strings);
      job.fileFooter = Converters.MakeUtf8(FileFooter, strings);
      job.contextHeader = Converters.MakeUtf8(ContextHeader, strings);
      job.contextFooter = Converters.MakeUtf8(ContextFooter, strings);
      job.contextSeparator = Converters.MakeUtf8(ContextSeparator, strings);
      job.wordsOfContext = WordsOfContext;
      job.wordsOfContextExact = WordsOfContextExact;
      job.paragraphsOfContext = ParagraphsOfContext;
      job.maxContextBlocks = MaxContextBlocks;
      job.maxWordsToRead = MaxWordsToRead;
      job.timeoutSeconds = TimeoutSeconds;
      // The selection array stays pinned only inside this block, so job.selections is valid only
      // for the dtsSR_MakeReport call.
      fixed (int* selections = items.ToArray())
      {
        job.selections = selections;
        // When there is no results implementation, a 0 results handle is passed.
        Module1.dtsSR_MakeReport((m_pResults != null) ? m_pResults->results : 0L, &job);
      }

      if (OutputToString)
      {
        OutputString = Converters.TakeEngineString(job.outputString);
      }

      // Strings are freed only after the report call, because job points into these buffers until
      // then.
      Converters.FreeAll(strings);
      Errors.SetErrors(&errorInfo);
      Module1.DestroyErrorInfo(&errorInfo);
      // Keeps this object reachable until the native calls that use its fields have finished.
      GC.KeepAlive(this);
      return Errors.Count == 0;
    }

    internal unsafe void SetResults(SearchResults results)
    {
      ReleaseNativeResources();
      // Holding the parent SearchResults keeps it reachable for as long as this job holds
      // m_pResults, the raw pointer taken from it.
      m_pObjParentResults = results;
      m_pResults = results.getImplementation();
      int count = 0;
      if (m_pResults != null)
      {
        // Only the first count is requested, and the two nulls skip the others; with no results,
        // count stays 0.
        Module1.dtsSR_GetCounts(m_pResults->results, &count, null, null);
      }

      // The selection array gets count plus one bytes, so count 5 allocates 6 bytes and count 0
      // still allocates 1. ReleaseNativeResources must free with the same sizes.
      DSearchReportJob* job = (DSearchReportJob*)Module1.AllocateRaw(24UL);
      job->count = count;
      job->selected = (byte*)Module1.AllocateRaw((ulong)count + 1UL);
      m_job = job;
      GC.KeepAlive(this);
    }

    protected unsafe void ReleaseNativeResources()
    {
      // m_job is cleared before anything is freed, so a second call sees null and does nothing.
      DSearchReportJob* job = m_job;
      if (job != null)
      {
        m_job = null;
        Module1.delete(job->selected, (ulong)job->count + 1UL);
        Module1.delete(job, 24UL);
      }

      GC.KeepAlive(this);
    }
    
    /// <summary>
    /// Select all items to be included in the report
    /// </summary>
    public unsafe void SelectAll()
    {
      // Each selection method checks m_job first and is a no-op until SetResults has created the
      // job.
      DSearchReportJob* job = m_job;
      if (job != null)
      {
        Module1.SelectAllReportItems(job);
      }

      GC.KeepAlive(this);
    }
    
    /// <summary>
    /// Clear all item selections
    /// </summary>
    public unsafe void ClearSelections()
    {
      DSearchReportJob* job = m_job;
      if (job != null)
      {
        Module1.ClearReportSelections(job);
      }

      GC.KeepAlive(this);
    }
    
    /// <summary>
    /// Select a range of sequential items to be included in the report
    /// </summary>
    /// <param name="iFirstItem">
    /// index of first item
    /// </param>
    /// <param name="iLastItem">
    /// index of last item
    /// </param>
    public unsafe void SelectItems(int iFirstItem, int iLastItem)
    {
      DSearchReportJob* job = m_job;
      if (job != null)
      {
        // The bounds go to SelectReportItems unchanged; they are not checked against count here.
        Module1.SelectReportItems(job, iFirstItem, iLastItem);
      }

      GC.KeepAlive(this);
    }
    
    /// <summary>
    /// C++ helper for managed virtual 
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // When disposing, native memory is freed and the counter decremented, and base.Dispose(true)
      // runs from the finally block even if that fails. The return skips base.Dispose(false). When
      // not disposing, this override releases no native memory itself.
      if (disposing)
      {
        try
        {
          ReleaseNativeResources();
          ApiObjectCounter.OnDelete(ApiObjectCounter.ApiObjectType.otSearchReportJob);
          return;
        }
        finally
        {
          base.Dispose(true);
        }
      }
      base.Dispose(false);
    }
    
    /// <summary>
    /// Null until SetResults runs, and null again after ReleaseNativeResources.
    /// </summary>
    protected unsafe DSearchReportJob* m_job;
    
    /// <summary>
    /// May be null, in which case Execute passes a 0 results handle and SetResults uses a count of
    /// 0.
    /// </summary>
    protected unsafe DSearchResults* m_pResults;
    
    protected SearchResults m_pObjParentResults;
}
}
