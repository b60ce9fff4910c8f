using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace evveVan.Engine
{
	public partial class SearchResults : DisposableObject
	{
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
			if (Module1.evm(this.m_results, iDoc) < 0)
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
			this.deleteResults();
			this.m_results = res;
		}

		public unsafe void Empty()
		{
			DSearchResults* ptr = (DSearchResults*)Module1.AllocateRaw(960UL);
			bool flag = false;
			DSearchResults* ptr2;
			try
			{
				if (ptr != null)
				{
					ptr2 = Module1.evg(ptr, 256, 0);
				}
				else
				{
					ptr2 = null;
				}
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Module1.delete((void*)ptr, 960UL);
				}
			}
			this.deleteResults();
			this.m_results = ptr2;
			GC.KeepAlive(this);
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
