using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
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
			// The U1 attributes make each bool cross interop as a single byte. Execute reads the
			// backing fields directly and turns each flag into 0 or 1 itself.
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
		/// <summary>
		/// Runs only from Dispose(true). It drops the data source reference and balances the
		/// OnCreate call made in the constructor.
		/// </summary>
		private void OnDestroy ()
		{
			// Dropping the reference lets the data source be collected even while this disposed
			// job stays reachable.
			mDataSourceToIndex =  null ;
			ApiObjectCounter.OnDelete ( ApiObjectCounter.ApiObjectType.otIndexJob
			)				            ;
			// Keeps the job reachable until the counter update has finished.
			GC.KeepAlive ( this );
		}	//	OnDestroy

		/// <summary>
		/// Only DisposeUnmanagedItems sets this, clearing it to null under the object's lock.
		/// </summary>
		protected unsafe CApiIndexJobForNet*  indexJob ;		//	implementation

		/// <summary>
		/// Buffers for the document last handed to the engine. They must outlive the callback that
		/// made them, so they are freed at the next callback or after the engine call ends.
		/// </summary>
		private List<IntPtr> mDocStrings = new List<IntPtr> ();		//	the data source's current document

		/// <summary>Creates an index job</summary>
		public unsafe IndexJob ()
			: base ( ( sbyte * ) Unsafe.AsPointer ( ref MemoryMarshal.GetReference ( "IndexJob"u8 ) ) )
		{
			// The u8 literal passed to the base class lives in the assembly's static data, so its
			// pointer stays valid without pinning. All collections start empty rather than null.
			mFoldersToIndex		=	new StringCollection ()	;
			mIncludeFilters		=	new StringCollection ()	;
			mExcludeFilters		=	new StringCollection ()	;
			mStoredFields		=	new StringCollection ()	;
			mEnumerableFields	=	new StringCollection ()	;
			mIndexesToMerge		=	new StringCollection ()	;
			ApiObjectCounter.OnCreate ( ApiObjectCounter.ApiObjectType.otIndexJob
			)				            ;
		}

		/// <summary>Run the index job: create, add, remove, compress, merge or verify as the Action properties say</summary>
		/// <returns>True if the job reported no error</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool Execute ()
		{
			// Zero-initialising the struct leaves every field not set below at 0 or null. This
			// includes the data source callback when there is no data source.
			dtsIndexJob	job	=	default ( dtsIndexJob )	;
			// Nothing has been allocated yet, so returning here needs no cleanup.
			if ( ! beginJob ( & job . callback ) )
			{	return false	;
			}
			// Every unmanaged string made for this run goes into this list. They are freed only
			// after dtssDoIndexJob returns, because the engine reads them throughout the call.
			List<IntPtr> strings	=	new List<IntPtr> ()	;
			job . indexPath			=	Converters.MakeUtf8 ( mIndexPath	,	strings )	;
			job . actionCreate		=	mActionCreate			?	1	:	0	;
			job . actionAdd			=	mActionAdd				?	1	:	0	;
			job . actionRemoveListed	=	mActionRemoveListed	?	1	:	0	;
			job . actionRemoveDeleted	=	mActionRemoveDeleted	?	1	:	0	;
			job . actionCompress	=	mActionCompress			?	1	:	0	;
			job . actionVerify		=	mActionVerify			?	1	:	0	;
			job . actionMerge		=	mActionMerge			?	1	:	0	;
			// The three Create flags can only add bits. A bit already set in IndexingFlags stays
			// set even when the matching bool is false. For example, IndexingFlags holding
			// dtsIndexCreateCaseSensitive with CreateCaseSensitive false still yields a
			// case-sensitive index.
			job . indexingFlags		=	( int ) mIndexingFlags
					|	( mCreateCaseSensitive	?	( int ) IndexingFlags.dtsIndexCreateCaseSensitive	:	0 )
					|	( mCreateAccentSensitive	?	( int ) IndexingFlags.dtsIndexCreateAccentSensitive	:	0 )
					|	( mCreateRelativePaths	?	( int ) IndexingFlags.dtsIndexCreateRelativePaths	:	0 )	;
			job . startingDocId		=	mStartingDocId	;
			job . foldersToIndex	=	Converters.MakeUtf8List ( mFoldersToIndex	,	strings )	;
			job . includeFilters	=	Converters.MakeUtf8List ( mIncludeFilters	,	strings )	;
			job . excludeFilters	=	Converters.MakeUtf8List ( mExcludeFilters	,	strings )	;
			job . storedFields		=	Converters.MakeUtf8List ( mStoredFields	,	strings )	;
			job . enumerableFields	=	Converters.MakeUtf8List ( mEnumerableFields	,	strings )	;
			job . indexesToMerge	=	Converters.MakeUtf8List ( mIndexesToMerge	,	strings )	;
			job . toRemoveListName	=	Converters.MakeUtf8 ( mToRemoveListName	,	strings )	;
			job . toAddFileListName	=	Converters.MakeUtf8 ( mToAddFileListName	,	strings )	;
			job . createCompatibleIndexPath	=	Converters.MakeUtf8 ( mCreateCompatibleIndexPath	,	strings )	;
			job . maxMemToUseMB		=	mMaxMemToUseMB	;
			job . autoCommitIntervalMB	=	mAutoCommitIntervalMB	;
			job . tempFileDir		=	Converters.MakeUtf8 ( mTempFileDir	,	strings )	;
			// With no data source, the callback pointer stays null from the zeroed struct.
			if ( mDataSourceToIndex != null )
			{	job . pDataSourceCallBack	=	& IndexJob.dataSourceCallBack	;
			}
			short result	=	0	;
			Module1.dtssDoIndexJob ( & job	,	& result )	;
			// From here on, the string pointers stored in job no longer point to live memory, so
			// job must not be handed to the engine again.
			Converters.FreeAll ( strings )	;
			// The callback frees a document's buffers only when it is called next, so the last
			// document's buffers are released here.
			Converters.FreeAll ( mDocStrings )	;
			return endJob ()	;
		}

		/// <summary>evveVan .NET wrapper specific method: hands the data source's documents to the engine</summary>
		private static unsafe int dataSourceCallBack ( IntPtr data, int command, dtsDataSourceDoc* doc )
		{
			// data must be a GCHandle whose target is an IndexJob; any other target makes this
			// cast throw.
			IndexJob	job		=	( IndexJob ) GCHandle.FromIntPtr ( data ) . Target	;
			DataSource	source	=	job . mDataSourceToIndex	;
			List<IntPtr> strings	=	job . mDocStrings	;
			// Freeing first means the pointers given out for the previous document become invalid
			// as soon as the engine asks again.
			Converters.FreeAll ( strings )	;
			// Command 0 asks for a rewind, and any other value asks for the next document. The
			// answer is 1 for success and 0 for failure or no more documents.
			if ( command == 0 )
			{	return source . Rewind ()	?	1	:	0	;
			}
			if ( ! source . GetNextDoc () )
			{	return 0	;
			}
			doc -> name			=	Converters.MakeUtf8 ( source . DocName	,	strings )	;
			doc -> displayName	=	Converters.MakeUtf8 ( source . DocDisplayName	,	strings )	;
			doc -> text			=	Converters.MakeUtf8 ( source . DocText	,	strings )	;
			doc -> fields		=	Converters.MakeUtf8 ( source . DocFields	,	strings )	;
			doc -> isFile		=	source . DocIsFile	?	1	:	0	;
			// A missing date is sent as 0; a present one is sent as its DateTime.Ticks value.
			doc -> modifiedTicks	=	( source . DocModifiedDate is DateTime modified )	?	modified . Ticks	:	0	;
			doc -> createdTicks		=	( source . DocCreatedDate is DateTime created )	?	created . Ticks	:	0	;
			doc -> wasError		=	source . WasDocError	?	1	:	0	;
			doc -> error		=	Converters.MakeUtf8 ( source . DocError	,	strings )	;
			// Bytes take precedence. The stream is read only when HaveDocBytes is false or
			// DocBytes is null.
			byte[] bytes	=	source . HaveDocBytes	?	source . DocBytes	:	null	;
			if ( bytes == null && source . DocStream != null )
			{	bytes	=	Converters.ReadAll ( source . DocStream )	;
			}
			if ( bytes != null )
			{	IntPtr copy	=	Marshal.AllocCoTaskMem ( bytes . Length + 1 )	;
				Marshal.Copy ( bytes	,	0	,	copy	,	bytes . Length )	;
				// Tracked with the document strings, so it is freed at the next callback or at the
				// end of Execute.
				strings . Add ( copy )	;
				doc -> bytes		=	( byte * ) copy	;
				doc -> byteCount	=	bytes . Length	;
			}
			// 1 tells the engine that a document was filled in.
			return 1	;
		}

		/// <summary>evveVan .NET wrapper specific method: passes the engine's progress and abort checks to the StatusHandler</summary>
		protected override unsafe int onMessage ( dtsMessage* m )
		{
			// The base class answers first. With no StatusHandler, its answer is returned
			// unchanged.
			int answer	=	base . onMessage ( m )	;
			IIndexStatusHandler handler	=	mStatusHandler	;
			if ( handler == null )
			{	return answer	;
			}
			// A nonzero base answer already requests an abort, so the handler is asked only when
			// the base would continue.
			if ( m -> command == ( int ) MessageCode.dtsnCheckForAbort )
			{	return ( answer != 0 )	?	answer	:	( int ) handler . CheckForAbort ()	;
			}
			// Every other message that carries info is read as index progress, whatever its
			// command.
			dtsIndexProgressInfo* p	=	( dtsIndexProgressInfo * ) m -> info	;
			if ( p != null )
			{	IndexProgressInfo info	=	new IndexProgressInfo ()	;
				info . UpdateType		=	( MessageCode ) m -> command	;
				info . Step				=	( IndexingStep ) p -> step	;
				info . IndexPath		=	Converters.MakeNetString ( p -> indexPath )	;
				info . PercentDone		=	p -> percentDone	;
				info . File . Name		=	Converters.MakeNetString ( p -> fileName )	;
				info . File . DisplayName	=	Converters.MakeNetString ( p -> fileDisplayName )	;
				info . File . OpenFailMessage	=	Converters.MakeNetString ( p -> fileOpenFailMessage )	;
				info . File . TypeId	=	( TypeId ) p -> fileTypeId	;
				info . File . DocId		=	p -> fileDocId	;
				info . File . WordCount	=	p -> fileWordCount	;
				info . File . Size		=	( int ) p -> fileSize	;
				info . FilesToIndex		=	p -> filesToIndex	;
				info . FilesRead		=	p -> filesRead	;
				info . DocsRead			=	p -> docsRead	;
				info . FilesToCheck		=	p -> filesToCheck	;
				info . FilesChecked		=	p -> filesChecked	;
				info . BinaryCount		=	p -> binaryCount	;
				info . OpenFailures		=	p -> openFailures	;
				info . DocsInIndex		=	p -> docsInIndex	;
				info . WordsInIndex		=	p -> wordsInIndex	;
				info . BytesToIndex64	=	p -> bytesToIndex	;
				info . BytesRead64		=	p -> bytesRead	;
				// The KB figures truncate: 3,000 bytes gives 2 KB.
				info . BytesToIndexKB	=	( uint ) ( p -> bytesToIndex / 1024 )	;
				info . BytesReadKB		=	( uint ) ( p -> bytesRead / 1024 )	;
				info . ElapsedSeconds	=	p -> elapsedSeconds	;
				handler . OnProgressUpdate ( info )	;
			}
			// Progress updates cannot change the answer; only the abort check can.
			return answer	;
		}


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
			// Clearing under the lock means code that reads indexJob under the same lock sees
			// either the old pointer or null.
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
			// Only an explicit Dispose runs OnDestroy, so the object counter drops only when the
			// caller disposes. The finally still runs the base disposal if OnDestroy throws.
			if ( disposing )
			{
				try
				{
						OnDestroy ();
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
