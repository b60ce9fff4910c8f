using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using vc.cppcli.attributes.u;
using vc.cppcli.attributes.ab;
using vc.cppcli.modopts;
using Microsoft.VisualC;
using g;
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
    public bool OutputToString { get; set; }
    public string OutputString { get; set; }
    public JobErrorInfo Errors { get; set; }
    public ReportFlags Flags;
    
    /// <summary>
    /// Select all items to be included in the report
    /// </summary>
    public unsafe void SelectAll()
    {
      DSearchReportJob* job = m_job;
      if (job != null)
      {
        Module1.eyk(job);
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
        Module1.eyl(job);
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
        Module1.eym(job, iFirstItem, iLastItem);
      }

      GC.KeepAlive(this);
    }
    
    /// <summary>
    /// C++ helper for managed virtual 
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
      if (A_0)
      {
        try
        {
          ReleaseNativeResources();
          return;
        }
        finally
        {
          base.Dispose(true);
        }
      }
      base.Dispose(false);
    }
    
    protected unsafe DSearchReportJob* m_job;
    
    protected unsafe DSearchResults* m_pResults;
    
    protected SearchResults m_pObjParentResults;
}
}
