/*
 * Owns a native search-results block and exposes its current document as a managed
 * SearchResultsItem. GetNthDoc moves the native cursor and rebuilds the item, while CurrentItem
 * builds it lazily. makeItem copies every string, number, hit array and field list out of native
 * memory, so the item outlives the block. setImplementation and Empty replace the block, first
 * freeing the old one and dropping the cached item.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace evveVan.Engine
{
	public partial class SearchResults : DisposableObject
	{
		public SearchResults()
		{
			ApiObjectCounter.OnCreate(ApiObjectCounter.ApiObjectType.otSearchResults);
		}

		private void OnDestroy()
		{
			ApiObjectCounter.OnDelete(ApiObjectCounter.ApiObjectType.otSearchResults);
			GC.KeepAlive(this);
		}

		public SearchReportJob NewSearchReportJob()
		{
			SearchReportJob searchReportJob = new SearchReportJob();
			searchReportJob.SetResults(this);
			return searchReportJob;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetNthDoc(int iDoc)
		{
			// A negative result means the move failed, and the cached item is left as it was.
			if (Module1.GotoSearchResultsDoc(this.m_results, iDoc) < 0)
			{
				GC.KeepAlive(this);
				return false;
			}
			this.updateCurrentItem();
			return true;
		}

		public SearchResultsItem CurrentItem
		{
			get
			{
				if (this.m_currentItem == null)
				{
					this.updateCurrentItem();
				}
				return this.m_currentItem;
			}
		}

		public unsafe DSearchResults* getImplementation()
		{
			return this.m_results;
		}

		public unsafe void setImplementation(DSearchResults* res)
		{
			// Takes ownership of res after freeing the previous block and cached item.
			this.deleteResults();
			this.m_results = res;
		}

		public unsafe void Empty()
		{
			DSearchResults* memory = (DSearchResults*)Module1.AllocateRaw(960UL);
			bool initialized = false;
			DSearchResults* results;
			try
			{
				if (memory != null)
				{
					results = Module1.InitSearchResults(memory, 256, 0);
				}
				else
				{
					results = null;
				}
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					Module1.delete(memory, 960UL);
				}
			}
			// The old block is freed only after the new one is built, so if InitSearchResults
			// throws, the current results stay intact.
			this.deleteResults();
			this.m_results = results;
			GC.KeepAlive(this);
		}

		protected unsafe void updateCurrentItem()
		{
			DSearchResults* results = this.m_results;
			// A negative iCurrent means there is no current document, and the cached item stays
			// unchanged.
			if (results != null && results->iCurrent >= 0)
			{
				this.m_currentItem = SearchResults.makeItem(&results->item);
			}
			GC.KeepAlive(this);
		}

		protected override void DisposeUnmanagedItems()
		{
			this.deleteResults();
		}

		protected unsafe void deleteResults()
		{
			DSearchResults* results = this.m_results;
			if (results != null)
			{
				Module1.dtsSR_Free(results->results);
				Module1.delete(results, 960UL);
				this.m_results = null;
			}
			// Cleared even when there was no block, so CurrentItem never returns an item from
			// freed results.
			this.m_currentItem = null;
		}

		internal unsafe static SearchResultsItem makeItem(dtsSearchResultsItem* p)
		{
			SearchResultsItem item = new SearchResultsItem();
			item.Filename = Converters.MakeNetString(p->filename);
			item.DisplayName = Converters.MakeNetString(p->displayName);
			item.Title = Converters.MakeNetString(p->title);
			// Location and ShortName are split from Filename with Path, and a null Filename gives
			// null for both.
			item.Location = Path.GetDirectoryName(item.Filename);
			item.ShortName = Path.GetFileName(item.Filename);
			item.IndexRetrievedFrom = Converters.MakeNetString(p->indexRetrievedFrom);
			item.Synopsis = Converters.MakeNetString(p->synopsis);
			item.HitCount = p->hitCount;
			item.WordCount = p->wordCount;
			item.Size = (int)p->size;
			item.Score = p->score;
			item.ScorePercent = p->scorePercent;
			item.PhraseCount = p->phraseCount;
			item.DocId = p->docId;
			item.WhichIndex = p->whichIndex;
			item.TypeId = (TypeId)p->typeId;
			item.ModifiedDate = new DateTime(p->modifiedTicks);
			item.CreatedDate = new DateTime(p->createdTicks);
			if (p->hits != null)
			{
				// Copies hitCount ints out of the native array.
				item.Hits = new Span<int>(p->hits, p->hitCount).ToArray();
			}
			if (p->hitsByWord != null)
			{
				item.HitsByWord = SearchResults.makeList(p->hitsByWord).ToArray();
			}
			item.UserFields = new StringDictionary();
			List<string> fields = SearchResults.makeList(p->userFields);
			// Fields alternate between name and value, and an odd last entry has no value and is
			// skipped. For example, [Author, X, Tag] sets only Author.
			for (int i = 0; i + 1 < fields.Count; i += 2)
			{
				item.UserFields[fields[i]] = fields[i + 1];
			}
			return item;
		}

		private unsafe static List<string> makeList(sbyte* p)
		{
			List<string> items = new List<string>();
			// Walks a double-null-terminated list: each entry is read, then p steps past its bytes
			// plus the terminator. An empty entry or a null pointer ends the walk. For example,
			// "a\0bc\0\0" yields a and bc.
			while (p != null && *p != 0)
			{
				items.Add(Converters.MakeNetString(p));
				p += MemoryMarshal.CreateReadOnlySpanFromNullTerminated((byte*)p).Length + 1;
			}
			return items;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.OnDestroy();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			base.Dispose(false);
		}

		protected unsafe DSearchResults* m_results;

		protected SearchResultsItem m_currentItem;
	}
}
