using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace evveVan.Engine
{
	#region search filter API
    /// <summary>Managed wrapper class for the search filter</summary>
	public partial class SearchFilter : DisposableObject
	{
		/// <summary>
		/// Points to an 8-byte native block whose only content is the 64-bit engine filter handle.
		/// A zero handle means there is no engine filter; a null pointer means the block itself has
		/// been released.
		/// </summary>
		protected unsafe dtsSearchFilter *	m_searchFilter		;

        /// <summary>Creates an empty search filter</summary>
		public unsafe SearchFilter ()
		{
			// The block is allocated first and then filled with the handle returned by
			// dtsSF_Alloc.
			m_searchFilter	=	( dtsSearchFilter * )	Module1.AllocateRaw ( 8 )	;
			*	( Int64 *	)	m_searchFilter	=	Module1.dtsSF_Alloc ()	;
			// Balanced by OnDelete in OnDestroy or Dispose(true).
			ApiObjectCounter.OnCreate ( ApiObjectCounter.ApiObjectType.otSearchFilter
			)				            ;
		}

		private void OnDestroy ()
		{
			ApiObjectCounter.OnDelete ( ApiObjectCounter.ApiObjectType.otSearchFilter
			)				            ;
			DisposeUnmanagedItems();
		}	//	OnDestroy
        /// <summary>Select all documents</summary>
        /// <param name="whichIndex">If searched on multiple indexes, need to specify index</param>
		public unsafe void SelectAll(int whichIndex)
		{
            // With a zero handle, the call is skipped and the method has no effect.
            ulong apiSearchFilter	=  ( ulong ) *	( Int64 *	)	m_searchFilter	;
            if ( apiSearchFilter	!=	0	)
            {
                Module1.dtsSF_SelectAll	(	apiSearchFilter	,	whichIndex	)	;
            }
			// Keeps this alive until the native call returns, so finalization cannot release the
			// block while it is in use.
			GC.KeepAlive ( this ) ;
		}
        /// <summary>Unselect all documents</summary>
        /// <param name="whichIndex">If searched on multiple indexes, need to specify index</param>
		public unsafe void SelectNone(int whichIndex)
		{
            ulong apiSearchFilter	=  ( ulong ) *	( Int64 *	)	m_searchFilter	;
            if ( apiSearchFilter	!=	0	)
            {
                Module1.dtsSF_SelectNone( apiSearchFilter	,	whichIndex	)	;
            }
			GC.KeepAlive ( this ) ;
		}
        /// <summary>Usd to change the selected or unselected status of a specific range of documents</summary>
        /// <param name="whichIndex">If searched on multiple indexes, need to specify index</param>
        /// <param name="firstItem">First item number of the range</param>
        /// <param name="lastItem">Last item number of the range</param>
        /// <param name="isSelected">True if we need to select documents in specified range, false to unselect them instead</param>
		public unsafe void SelectItems 
			( int whichIndex, int firstItem, int lastItem, [MarshalAs(UnmanagedType.U1)] bool isSelected )
        {
            ulong apiSearchFilter	=  ( ulong ) *	( Int64 *	)	m_searchFilter	;
            if ( apiSearchFilter	!=	0	)
            {
                // The item numbers are reinterpreted as unsigned, so -1 reaches the engine as
                // 4294967295. isSelected is sent as 1 or 0.
                Module1.dtsSF_SelectItems	(	apiSearchFilter,	
										whichIndex,	
										(		UInt32	)	firstItem,	
										(		UInt32	)	lastItem,	
										isSelected	?	1	:	0	)		;
            }
			GC.KeepAlive ( this ) ;
        }
        /// <summary>Perform the "and" operation on the results</summary>
        /// <param name="other">the other filter</param>
		public unsafe void And(SearchFilter other)
		{	
            Module1.dtsSF_And ( *	( Int64 *	)	m_searchFilter	,	
					    *	( Int64 *	)	other . m_searchFilter	);
			GC.KeepAlive ( this ) ;
		}
        /// <summary>Perform the "and not" operation on the results</summary>
        /// <param name="other">the other filter</param>
		public unsafe void AndNot(SearchFilter other)
		{	
            Module1.dtsSF_AndNot (	*	( Int64 *	)	m_searchFilter	,	
					        *	( Int64 *	)	other . m_searchFilter	);
			GC.KeepAlive ( this ) ;
		}
        /// <summary>Perform the or operation on the results</summary>
        /// <param name="other">the other filter</param>
		public unsafe void Or(SearchFilter other)
		{	
            Module1.dtsSF_Or	(	*	( Int64 *	)	m_searchFilter	,	
					        *	( Int64 *	)	other . m_searchFilter	);
			GC.KeepAlive ( this ) ;
		}
        /// <summary>Test whether the results are the same</summary>
        /// <param name="other">the other filter</param>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Equals(SearchFilter other)
		{
			// other must not be null. This overload is separate from object.Equals and does not
			// replace it.
			dtsSearchFilter* otherFilter	=	other . m_searchFilter;
            
            // Any nonzero result from dtsSF_Equals counts as equal.
            if (Module1.dtsSF_Equals	(	*	( Int64 *	)	m_searchFilter	,	
									    *	( Int64 *	)	otherFilter	) != 0)
            {
				GC.KeepAlive ( this ) ;
                return true;
            }
			return false;
		}
        //-----------------------------------------------------------------------
        //  When a search is done on multiple indexes, the search results  
        //  are stored separately for each index. This method tells you  
        //  how many indexes are available:

        /// <summary>If the search was performed on multiple indexes, the search results are stored separately for each index. This method can tell you how many indexes were searched</summary>
		public unsafe
        int IndexCount
        {
            get
            {
                // A released block gives a count of 0, while a zero handle inside a live block is
                // still passed to the engine.
                dtsSearchFilter* filter	=  m_searchFilter	;
                int count;
                if ( filter !=	null			)
					{ count	=	Module1.dtsSF_GetIndexCount ( *	( Int64 *	)	filter	);}
                else
					{ count	=	0;}
				GC.KeepAlive ( this ) ;
				return count;
            }
        }

        /// <summary>Method tells you IDs of the files returned in the search results (matches to your current criteria)</summary>
        /// <param name="whichIndex">If the search was performed on multiple indexes, need to specify index</param>
        ///         <returns>Returns array of file ids</returns>

        ///         <remarks>Example of usage:
        ///Called after the job is done. 
        ///evveVan.Engine.CurrentDataSourceBatch.LockSearchFilter ( selFilter ); 
        ///selFilter = sjob.ResultsAsFilter; 
        ///selFilter.Selected( 0 ); 
        ///var sels = new int[ selFilter.IndexCount ]; 
        ///for ( int i = 0; i < selFilter.IndexCount; i++ ) 
        ///{ 
        ///var sel_count = selFilter.GetItems(i, null); 
        ///Console.WriteLine("{0} items in this index. Retrieved {1} ids", selFilter.IndexCount, sel_count); 
        ///var item_ids = new int[ sel_count ]; selFilter.GetItems(0, item_ids); 
        ///} 
        ///selFilter.freeFilter(); 
        ///evveVan.Engine.CurrentDataSourceBatch.UnlockSearchFilter(); 
        ///</remarks>
		public Int32[]	GetItems ( Int32 whichIndex )
		{	return	getIndexSelections	( whichIndex );
		}
        /// <summary>Doc ids that the filter selects in one index</summary>
		protected unsafe Int32[] getIndexSelections ( Int32 whichIndex )
		{
			// Starts as an empty array, so the result is never null even when there is no filter.
			Int32[] items	=	new Int32 [ 0 ]	;
			if ( m_searchFilter	!=	null	&&	*	( Int64 *	)	m_searchFilter	!=	0	)
			{
				// The engine returns an int array handle. Its length sizes the managed array, the
				// items are copied in while the array is pinned, and the handle is deleted
				// afterwards.
				Int64 array	=	Module1.dtsSF_GetItems ( *	( Int64 *	)	m_searchFilter	,	whichIndex	)	;
				items	=	new Int32 [ Module1.dtssIntArrayGetLength ( array ) ]	;
				fixed ( Int32 * p = items )
				{	Module1.dtssIntArrayGetItems ( array	,	p	,	items . Length	)	;
				}
				Module1.dtssIntArrayDelete ( array )	;
			}
			GC.KeepAlive ( this ) ;
			return items	;
		}
        /// <summary>Provide access to implementation of the returned filter </summary>
        /// <returns>Returns pointer to the search filter </returns>
		public unsafe dtsSearchFilter *
				getImplementation()
			{
				// The pointer becomes null after freeFilter or disposal, so callers must not keep
				// it beyond that.
				return m_searchFilter;
			}

        /// <summary>Frees unmanaged filter if any was used</summary>
		public unsafe
				void freeFilter()
				{
					// The handle is zeroed before dtsSF_Free, and the pointer is nulled after the
					// block is deleted, so repeated calls do nothing.
					dtsSearchFilter * searchFilter = m_searchFilter ;
					if ( searchFilter != null )
					{
						ulong apiSearchFilter = * (ulong *)searchFilter ;
						if ( apiSearchFilter != 0 )
						{
							* (ulong *)searchFilter = 0 ;
							Module1.dtsSF_Free ( apiSearchFilter ) ;
						}
						Module1.delete ( searchFilter, 8 );

						m_searchFilter = null;
					}
				}
		/// <summary>evveVan .NET wrapper specific method required by C++ wrapper classes</summary>
		protected override unsafe void DisposeUnmanagedItems ()
		{
			dtsSearchFilter* searchFilter	=	m_searchFilter	;
			if  (	searchFilter	!=	null	)
			{
					
				// The field is cleared before anything is freed, so this object no longer reaches
				// the block once release begins.
				m_searchFilter	=		null	;

				if ( searchFilter	!=	null )
				{
					if  (	*	( Int64 * )	searchFilter	!=	0	)
					{
						ulong	apiSearchFilter			=
								* (        ulong * )	searchFilter			;
						* (        ulong * )	searchFilter	=	0	;
						Module1.dtsSF_Free ( apiSearchFilter )	;
					}
					Module1.delete		(			searchFilter, 8	)	;
				}
				
			}
			GC.KeepAlive ( this ) ;
		}

		/// <summary>evveVan .NET wrapper specific actions to finish handling dispose</summary>
		/// <param name="disposing">If true, the method has been called directly or indirectly by a user's code</param>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose 
			( [MarshalAs(UnmanagedType.U1)] bool disposing )
		{
			// Only the disposing path decrements the counter and releases the native filter. The
			// finally runs the base disposal even if that throws.
			if ( disposing )
			{
				try
				{
						ApiObjectCounter.OnDelete ( ApiObjectCounter.ApiObjectType.otSearchFilter
						)	;
						DisposeUnmanagedItems();
				}
				finally
				{	base . Dispose ( true )	;
				}
			}
			else
			{
				base . Dispose ( false )	;
			}	
		}	//	Dispose
        
	}
	#endregion

}
