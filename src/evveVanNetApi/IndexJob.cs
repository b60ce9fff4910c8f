using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Threading;
namespace evveVan.Engine
{
	#region Index Management Api wrapper
	/// <summary>The evveVan.Engine.IndexJob class that is used to schedule Index Management jobs</summary>
	public class IndexJob : NetJobBase
	{
		/// <summary>Flag to set adding items to be indexed (directories or datasource to be indexed)</summary>
		public bool  ActionAdd
		{
			[return: MarshalAs(UnmanagedType.U1)]get
			{ return               mActionAdd; }
			[param: MarshalAs(UnmanagedType.U1)]set
			{ mActionAdd=                    value; }
		}
		private
bool 
mActionAdd        ;
		/// <summary>Flag to set directory compression when index is being created to be indexed</summary>
		public bool  ActionCompress
		{
			[return: MarshalAs(UnmanagedType.U1)]get
			{ return               mActionCompress; }
			[param: MarshalAs(UnmanagedType.U1)]set
			{ mActionCompress=                    value; }
		}
		private
bool 
mActionCompress   ;
		/// <summary>Flag to set creation of the index</summary>
		public bool  ActionCreate
		{
			[return: MarshalAs(UnmanagedType.U1)]get
			{ return               mActionCreate; }
			[param: MarshalAs(UnmanagedType.U1)]set
			{ mActionCreate=                    value; }
		}
		private
bool 
mActionCreate     ;
		/// <summary>Flag to set removing deleted list to be indexed</summary>
		public bool  ActionRemoveDeleted
		{
			[return: MarshalAs(UnmanagedType.U1)]get
			{ return               mActionRemoveDeleted; }
			[param: MarshalAs(UnmanagedType.U1)]set
			{ mActionRemoveDeleted=                    value; }
		}
		private
bool 
mActionRemoveDeleted;
		/// <summary>Flag to remove item to be indexed</summary>
		public bool  ActionRemoveListed
		{
			[return: MarshalAs(UnmanagedType.U1)]get
			{ return               mActionRemoveListed; }
			[param: MarshalAs(UnmanagedType.U1)]set
			{ mActionRemoveListed=                    value; }
		}
		private
bool 
mActionRemoveListed;
		/// <summary>Flag to verify index</summary>
		public bool  ActionVerify
		{
			[return: MarshalAs(UnmanagedType.U1)]get
			{ return               mActionVerify; }
			[param: MarshalAs(UnmanagedType.U1)]set
			{ mActionVerify=                    value; }
		}
		private
bool 
mActionVerify     ;
		/// <summary>Flag to set merging of the indexes</summary>
		public bool  ActionMerge
		{
			[return: MarshalAs(UnmanagedType.U1)]get
			{ return               mActionMerge; }
			[param: MarshalAs(UnmanagedType.U1)]set
			{ mActionMerge=                    value; }
		}
		private
bool 
mActionMerge      ;
		/// <summary>Flag sets accent sensitivity</summary>
		public bool  CreateAccentSensitive
		{
			[return: MarshalAs(UnmanagedType.U1)]get
			{ return               mCreateAccentSensitive; }
			[param: MarshalAs(UnmanagedType.U1)]set
			{ mCreateAccentSensitive=                    value; }
		}
		private
bool 
mCreateAccentSensitive;
		/// <summary>Flag sets case sensitivity</summary>
		public bool  CreateCaseSensitive
		{
			[return: MarshalAs(UnmanagedType.U1)]get
			{ return               mCreateCaseSensitive; }
			[param: MarshalAs(UnmanagedType.U1)]set
			{ mCreateCaseSensitive=                    value; }
		}
		private
bool 
mCreateCaseSensitive;
		/// <summary>Flag to store relative paths in the index</summary>
		public bool  CreateRelativePaths
		{
			[return: MarshalAs(UnmanagedType.U1)]get
			{ return               mCreateRelativePaths; }
			[param: MarshalAs(UnmanagedType.U1)]set
			{ mCreateRelativePaths=                    value; }
		}
		private
bool 
mCreateRelativePaths;
		/// <summary>DataSource That is to be indexed if applicable</summary>
		public DataSource    DataSourceToIndex
		{ get { return         mDataSourceToIndex; }
			set { mDataSourceToIndex=                                value; }}
		private
DataSource
mDataSourceToIndex  ;
		/// <summary>Path to the index</summary>
		public String        IndexPath
		{ get { return         mIndexPath; }
			set { mIndexPath=                                value; }}
		private
System.String
mIndexPath            ;
		/// <summary>Provide the implementation of the <see cref="evveVan.Engine.IIndexStatusHandler" /> interface that will be notified of the index progress</summary>
		public IIndexStatusHandler StatusHandler
		{ get { return         mStatusHandler; }
			set { mStatusHandler=                                value; }}
		private
evveVan.Engine.IIndexStatusHandler
mStatusHandler        ;
		/// <summary>List of stored fields</summary>
		public StringCollection     StoredFields
		{ get { return         mStoredFields; }
			set { mStoredFields=                                value; }}
		private
System.Collections.Specialized.StringCollection
mStoredFields         ;
		/// <summary>Enumerable fields list</summary>
		public StringCollection     EnumerableFields
		{ get { return         mEnumerableFields; }
			set { mEnumerableFields=                                value; }}
		private
System.Collections.Specialized.StringCollection
mEnumerableFields     ;
		/// <summary>Folders to index</summary>
		public StringCollection     FoldersToIndex
		{ get { return         mFoldersToIndex; }
			set { mFoldersToIndex=                                value; }}
		private
System.Collections.Specialized.StringCollection
mFoldersToIndex       ;
		/// <summary>Exclude file filters</summary>
		public StringCollection     ExcludeFilters
		{ get { return         mExcludeFilters; }
			set { mExcludeFilters=                                value; }}
		private
System.Collections.Specialized.StringCollection
mExcludeFilters       ;
		/// <summary>Include file filters</summary>
		public StringCollection     IncludeFilters
		{ get { return         mIncludeFilters; }
			set { mIncludeFilters=                                value; }}
		private
System.Collections.Specialized.StringCollection
mIncludeFilters       ;
		/// <summary>File name that contains list of items to be removed</summary>
		public String        ToRemoveListName
		{ get { return         mToRemoveListName; }
			set { mToRemoveListName=                                value; }}
		private
System.String
mToRemoveListName     ;
		/// <summary>File name that contains list of items to be added</summary>
		public String        ToAddFileListName
		{ get { return         mToAddFileListName; }
			set { mToAddFileListName=                                value; }}
		private
System.String
mToAddFileListName    ;
		/// <summary>Maximum memory to use in merging operation</summary>
		public int           MaxMemToUseMB
		{ get { return         mMaxMemToUseMB; }
			set { mMaxMemToUseMB=                                value; }}
		private
int mMaxMemToUseMB ;
		/// <summary>Additional indexing flags used when creating new index</summary>
		public IndexingFlags        IndexingFlags
		{ get { return         mIndexingFlags; }
			set { mIndexingFlags=                                value; }}
		private
evveVan.Engine.IndexingFlags
mIndexingFlags        ;
		/// <summary>Minimum size of new data required before index update or create will commit to disk</summary>
		public int           AutoCommitIntervalMB
		{ get { return         mAutoCommitIntervalMB; }
			set { mAutoCommitIntervalMB=                                value; }}
		private
int mAutoCommitIntervalMB;
		/// <summary>Alternate path for temporary files during indexing, use system default if not set</summary>
		public String        TempFileDir
		{ get { return         mTempFileDir; }
			set { mTempFileDir=                                value; }}
		private
System.String
mTempFileDir          ;
		/// <summary>Starting document id for the index</summary>
		public int           StartingDocId
		{ get { return         mStartingDocId; }
			set { mStartingDocId=                                value; }}
		private
int mStartingDocId ;
		/// <summary>Indexes to merge if applicable</summary>
		public StringCollection     IndexesToMerge
		{ get { return         mIndexesToMerge; }
			set { mIndexesToMerge=                                value; }}
		private
System.Collections.Specialized.StringCollection
mIndexesToMerge       ;
		/// <summary>Create compatible index path. Directory for an index structured to be compatible with a previous version of the engine</summary>
		public String        CreateCompatibleIndexPath
		{ get { return         mCreateCompatibleIndexPath; }
			set { mCreateCompatibleIndexPath=                                value; }}
		private
System.String
mCreateCompatibleIndexPath;
		private void OnDesignerInit ()
		{
			mDataSourceToIndex =  null ;
			ApiObjectCounter.OnDelete ( ApiObjectCounter.ApiObjectType.otIndexJob
			)				            ;
			GC.KeepAlive ( this );
		}	//	OnDesignerInit

		protected unsafe CApiIndexJobForNet*  indexJob ;		//	implementation


		/// <summary>Execute the index job in a separate thread from the process thread</summary>
		public void ExecuteInThread ()
		{	ExecuteInThreadImp ();
		}
		/// <summary>Abort current Index Management job</summary>
		/// <remarks>By using this you undertake full responsibility for not compromising integrity of the index</remarks>
		public void AbortThread ()
		{	AbortThread ( evveVan.Engine.AbortValue.Cancel );
		}
		/// <summary>Abort current Index Management job for indexing</summary>
		public void AbortThreadImmediate ()
		{	AbortThread ( evveVan.Engine.AbortValue.CancelImmediately );
		}
		/// <summary>evveVan .NET wrapper specific method required by C++ wrapper classes</summary>
		protected override unsafe void DisposeUnmanagedItems ()
		{
			Monitor.Enter ( this );
			indexJob     =  null               ;
			Monitor.Exit ( this )		;
			base	 . DisposeUnmanagedItems	();
		}

		/// <summary>evveVan .NET wrapper specific actions to finish handling dispose</summary>
		/// <param name="disposing">If true, the method has been called directly or indirectly by a user's code</param>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose 
			( [MarshalAs(UnmanagedType.U1)] bool disposing )
		{
			if ( disposing )
			{
				try
				{
						OnDesignerInit ();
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
