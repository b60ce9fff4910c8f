using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using vc.cppcli.attributes.u;
using vc.cppcli.attributes.ab;
using Microsoft.VisualC;
using vc.cppcli.modopts;
using CrtImplementationDetails;
using vc.cppcli.attributes.ad;
using vc.cppcli.attributes.av;
using vc.cppcli.attributes.at;
using vc.cppcli.attributes.ac;
using std;

namespace evveVan.Engine
{
public partial class WordListBuilder : DisposableObject
{
    public int Count { get; set; }
    public ErrorCodes LastError { get; set; }
    public WordListBuilderFlags Flags { get; set; }

    public unsafe WordListBuilder()
    {
      m_builder = (dtsWordListBuilder*)Module1.AllocateRaw(16UL);
      *(long*)m_builder = Module1.dtsWLB_Alloc();
      m_nthWordNum = -1;
      ApiObjectCounter.OnCreate(ApiObjectCounter.ApiObjectType.otWordListBuilder);
    }

    /// <summary>
    /// Method Summary: open the index whose words or fields are to be listed
    /// </summary>
    /// <param name="indexPath">
    /// the folder of the index
    /// </param>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool OpenIndex(string indexPath)
    {
      List<IntPtr> strings = new List<IntPtr>();
      m_fOpen = Module1.dtsWLB_OpenIndex(*(long*)m_builder, Converters.MakeUtf8(indexPath, strings)) != 0;
      Converters.FreeAll(strings);
      afterList();
      return m_fOpen;
    }

    /// <summary>
    /// Method Summary: set the filter to be applied to each word list entry (see Search object Filter property for more information)
    /// </summary>
    /// <param name="newFilter">
    /// an object for the filter
    /// </param>
    public void SetFilter(SearchFilter newFilter)
    {
      m_searchFilter = newFilter;
      applySearchFilter();
    }

    /// <summary>
    /// Method Summary: sort the list.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool Sort(SortFlags flags)
    {
      beforeList();
      bool value = Module1.dtsWLB_Sort(*(long*)m_builder, (int)flags);
      afterList();
      return value;
    }

    /// <summary>
    /// Method Summary: list all fields with counts of each field.
    /// </summary>
    public unsafe int ListFields()
    {
      beforeList();
      Module1.dtsWLB_ListFields(*(long*)m_builder, -1);
      afterList();
      return Count;
    }

    /// <summary>
    /// Method Summary: Get the [whichWord]th  word in the list
    /// </summary>
    /// <returns>
    /// the nth word
    /// </returns>
    public string GetNthWord(int whichWord)
    {
      gotoWord(whichWord);
      return m_nthWord;
    }

    /// <summary>
    /// Method Summary: Get the count for the [whichWord]th  word in the list
    /// </summary>
    /// <returns>
    /// the count for the nth word
    /// </returns>
    public int GetNthWordCount(int whichWord)
    {
      gotoWord(whichWord);
      return m_nthWordCount;
    }

    /// <summary>
    /// Method Summary: Get the document count for the word in the [whichWord]th  position in the list
    /// </summary>
    /// <returns>
    /// the document count for the nth word
    /// </returns>
    public int GetNthWordDocCount(int whichWord)
    {
      gotoWord(whichWord);
      return m_nthWordDocCount;
    }

    /// <summary>
    /// Method Summary: Get the field name for the [whichWord]th  position in the list
    /// </summary>
    /// <returns>
    /// the field corresponding with the nth word
    /// </returns>
    public string GetNthWordField(int whichWord)
    {
      gotoWord(whichWord);
      return m_nthWordField;
    }
    
    protected int m_nthWordNum;
    
    protected int m_nthWordDocCount;
    
    protected bool m_fOpen;
    
    protected unsafe dtsWordListBuilder* m_builder;
    
    protected string m_nthWord;
    
    protected string m_nthWordField;
    
    protected int m_nthWordCount;
    
    protected WordListBuilderFlags m_lastFlags;
    
    /// <summary>
    /// C++ helper for managed virtual 
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          OnObjectDeleted();
          return;
        }
        finally
        {
          base.Dispose(true);
        }
      }
      base.Dispose(false);
    }
    
    protected unsafe void beforeList()
    {
      WordListBuilderFlags flags = Flags;
      if (m_lastFlags != flags)
      {
        Module1.dtsWLB_SetFlags(*(long*)m_builder, (int)flags);
        m_lastFlags = Flags;
      }
    }
    
    protected unsafe void afterList()
    {
      Count = Module1.dtsWLB_GetCount(*(long*)m_builder);
      LastError = (ErrorCodes)Module1.dtsWLB_GetLastError(*(long*)m_builder);
      m_nthWordNum = -1;
      GC.KeepAlive(this);
    }

    protected unsafe void gotoWord(int whichWord)
    {
      if (whichWord == m_nthWordNum)
      {
        return;
      }

      sbyte* buffer = stackalloc sbyte[1024];
      int count = 0;
      int docCount = 0;
      Module1.dtsWLB_GetWord2(*(long*)m_builder, whichWord, buffer, 1024, &count, &docCount);
      m_nthWord = Converters.MakeNetString(buffer);
      m_nthWordCount = count;
      m_nthWordDocCount = docCount;
      Module1.dtsWLB_GetField(*(long*)m_builder, whichWord, buffer, 1024);
      m_nthWordField = Converters.MakeNetString(buffer);
      m_nthWordNum = whichWord;
      GC.KeepAlive(this);
    }

    protected SearchFilter m_searchFilter;
    
    protected override unsafe void DisposeUnmanagedItems()
    {
      dtsWordListBuilder* builder = m_builder;
      if (builder != null)
      {
        m_builder = null;
        Module1.dtsWLB_Free(*(long*)builder);
        Module1.delete(builder, 16UL);
      }

      GC.KeepAlive(this);
    }
    
    /// <summary>
    /// sets the current filter from the SearchFilter object
    /// </summary>
    protected unsafe void applySearchFilter()
    {
      void* fp = null;
      dtsSearchFilter* pNewFilter;
      SearchFilter searchFilter = m_searchFilter;
      if (searchFilter != null)
      {
        pNewFilter = searchFilter.getImplementation();
        if (pNewFilter != null)
        {
          fp = (void*)*(long*)pNewFilter;
          if (fp != null)
          {
            Module1.dtsWLB_SetSearchFilter(*(long*)m_builder, fp);
          }
        }
      }
      if (fp == null)
      {
        Module1.dtsWLB_SetSearchFilter(*(long*)m_builder, null);
      }

      GC.KeepAlive(this);
    }
    
    private void OnObjectDeleted()
    {
      ApiObjectCounter.OnDelete(ApiObjectCounter.ApiObjectType.otWordListBuilder);
      GC.KeepAlive(this);
    }
}
}
