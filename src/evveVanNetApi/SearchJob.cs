using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace evveVan.Engine
{
	#region search results API
    /// <summary>Search results item</summary>
	public class SearchResultsItem
	{
        /// <summary>Unique name which the engine will return to the status handler if needed - like full path to a file</summary>
		public String Filename;
        /// <summary>If path translation is set for a machine, on the machine this will return unc path, otherwise same as Filename</summary>
		public String DisplayName;
        /// <summary>Title of the document if title processing was enabled during indexing</summary>
		public String Title;
        /// <summary>Just the location part of the Filename</summary>
		public String Location;
        /// <summary>Just the name and extension part of the Location </summary>
		public String ShortName;
        /// <summary>Number of hits for this item</summary>
		public int HitCount;
        /// <summary>Array of hit offsets for this item returned as a byte offset from the beginning of the document</summary>
        public int[] Hits;
        /// <summary>Total number of words in this item</summary>
		public int WordCount;
        /// <summary>Size in bytes</summary>
		public int Size;
        /// <summary>Score based on weighted algorithm</summary>
		public int Score;
        /// <summary>Unique ID assigned by the indexing algorithm</summary>
		public int DocId;
        /// <summary>Index that was searched in a multi-index search</summary>
		public int WhichIndex;
        /// <summary>Multiple Types</summary>
		public TypeId TypeId;
        /// <summary>1 for evveVan index. 6 for Lucene</summary>
		public int IndexedBy;
        /// <summary>Index from which the item was retrieved</summary>
		public String IndexRetrievedFrom;
        /// <summary>If the file has a synopsis, this will be set to the retrieved synopsis</summary>
		public String Synopsis;
        /// <summary>Returns various index items. Hit details are farther sliced by colon ":"</summary>
        public String[] HitDetails;
        /// <summary>Returns string array for each hit and search information</summary>
		public String[] HitsByWord;
        /// <summary>On a per item basis, returns user field metadata</summary>
		public StringDictionary UserFields;
        /// <summary>Score normalized between 1 and 100</summary>
		public int ScorePercent;
        /// <summary>count of phrases matched</summary>
		public int PhraseCount;
        /// <summary>NTFS Modified Date of the document if Flags include the getter</summary>
		public DateTime ModifiedDate;
        /// <summary>NTFS Created Date of the document if Flags include the getter</summary>
		public DateTime CreatedDate;
        /// <summary>Status Handler API enhancement</summary>
		public bool VetoThisItem;
        /// <summary>Status Handler API enhancement</summary>
		public bool ChangedItemScore;
	}
	#endregion

	#region status handlers - search job
    /// <summary>Information about the file being searched. Reported through search status handler</summary>
	public class SearchFileInfo
	{
        /// <summary>Name of the file being searched</summary>
		public String Name;
        /// <summary>Type of the file being searched or zip if file is inside of an archive</summary>
		public String Type;
        /// <summary>Various open failure reasons.</summary>
        public String OpenFailMessage;
        /// <summary>Size of the file being searched in bytes</summary>
		public long Size;
        /// <summary>Num of words in this file</summary>
		public int WordCount;
        /// <summary>Type id of the file being searched</summary>
		public TypeId TypeId;
        /// <summary>FilterPathAvailable indicates the filter for this file is available</summary>
		public FileInfoFlags Flags;
	}

    /// <summary>	Reported to requesting search callback function</summary>
	public class SearchProgressInfo
	{
        /// <summary>Type of the update. </summary>
		public MessageCode	UpdateType;
        /// <summary>If index was specified, the index will be reported</summary>
		public String		IndexPath;
        /// <summary>The file being searched</summary>
		public SearchFileInfo File;
        /// <summary>Amount of files to be searched</summary>
		public uint			FilesToSearch;
        /// <summary>Total files searched so far</summary>
		public uint			FilesSearched;
        /// <summary>Hit count found so far</summary>
		public uint			TotalHitCount;
        /// <summary>Total file count requested so far.</summary>
		public uint			TotalFileCount;
		/// <summary>creates new instance of the class</summary>
		public SearchProgressInfo()
		{	File = new SearchFileInfo();}
	}
	#endregion

	#region search job API
    /// <summary>evveVan.Engine.SearchJob class is used to schedule search jobs</summary>
	public class SearchJob : NetJobBase
	{
        /// <summary>properties of the search job</summary>
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
        ///         <remarks>Example 
        /// 
        /// This will search for the "control of protection against Y2K compliance software bugs". This is a stemmed plus synonyms search 
        /// for the words "control," "protection," and "bugs" and a separate stemmed plus synonyms search 
        /// on the phrase "Y2K compliance software." The matching documents will be those that contain both 
        /// (1) one or more matches for "control," "protection" or "bugs"; and (2) one or more matches for 
        /// the phrase "Y2K compliance software."</remarks>
		public String Request
		{ get { return mRequest								; }
			// Setters only store values. Execute reads them when the job runs.
			set {
					mRequest							= value;
              }							}
		private
		String mRequest;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
        ///         <remarks>Example 
        /// 
        /// "The match on the two cases would be like this: " +
        ///"evveVanRequest = "+control "+protection "+bugs"" + Environment.NewLine + 
        ///"If the search is done on text with a stem of one or more words: " + 
        ///"evveVanRequest = "+{control} "+{protection} "+{bugs}"";
        ///</remarks>
		public String BooleanConditions
		{ get { return mBooleanConditions							; }
			set {
					mBooleanConditions							= value;
              }							}
		private
		String mBooleanConditions;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
        ///          <remarks>Example 
        /// 
        /// To search for files containing the words "visual" and "classes,", followed by the phrase 
        /// "using visual form designer," with the words "visual" and "classes" required to be in the 
        /// document's title: 
        ///          @text([title:'visual' 'classes']) visual classes require; 
        ///           @text([Title:'using visual form designer']) using visual form designer"; 
        ///           @ext="htm html".  
        ///           It will exclude html documents that do not meet the title-match conditions. 
        ///           Words or phrases can be weighted, affecting file scoring (relevance ranking);</remarks>
		public String FileConditions
		{ get { return mFileConditions								; }
			set {
					mFileConditions							= value;
              }							}
		private
		String mFileConditions;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
        ///         <remarks>Example 
        /// 
        /// evveVanFieldWeights 
        /// The syntax is a string of field weights using the syntax: fieldname weight fieldname weight... 
        /// For example, metasearch relevance-weights could be specified as: 
        ///   author 2 title 3 docnumber 4 year 5 text 6 fulltext 7 anytext 8</remarks>
		public String FieldWeights
		{ get { return mFieldWeights								; }
			set {
					mFieldWeights							= value;
              }							}
		private
		String mFieldWeights;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
		public StringCollection		IndexesToSearch;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
		public StringCollection		IncludeFilters;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
		public StringCollection		ExcludeFilters;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
		public StringCollection		FoldersToSearch;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
		public int					AutoStopLimit
		{ get { return mAutoStopLimit								; }
			set {
					mAutoStopLimit							= value;
              }							}
		private
		Int32 mAutoStopLimit							;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
        ///         <remarks>Example 
        /// 
        /// To enable fuzzy searching for the word such with a fuzziness of 80 (80%), 
        /// use the following request: "fuzzy=80* such". 
        /// 
        /// Note that fuzziness=80(80%) is the default, so 
        /// the following would be equivalent: "such*". 
        /// 
        /// Using a lower fuzziness level would give you a better chance to find something that 
        /// is similar to “such” but not exactly the same. 
        /// If we wanted to find as much as possible we could use fuzzy=0*. 
        /// 
        /// When using fuzzy searching we highly recommend that you use fuzzy=0 for any document that you 
        /// add to the index. If we did this, then our fuzzy=0* request would return the terms: 
        /// 
        /// such, msuch, suck, sucks, and much. 
        ///</remarks>
		public int					Fuzziness
		{ get { return mFuzziness								; }
			set {
					mFuzziness							= value;
              }							}
		private
		Int32 mFuzziness							;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
		public int					MaxFilesToRetrieve
		{ get { return mMaxFilesToRetrieve								; }
			set {
					mMaxFilesToRetrieve							= value;
              }							}
		private
		Int32 mMaxFilesToRetrieve							;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
		public int					MaxSearchRequestLength
		{ get { return mMaxSearchRequestLength								; }
			set {
					mMaxSearchRequestLength							= value;
              }							}
		private
		Int32 mMaxSearchRequestLength							;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
		public SearchFlags          SearchFlags
		{ get { return mSearchFlags								; }
			set {
					mSearchFlags							= value;
              }							}
		private
		evveVan.Engine.SearchFlags mSearchFlags							;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
        ///         <remarks>Example 
        /// 
        /// To enable stemming, synonyms, and wrapped lines - but no phonic transformations: 
        /// mSearchJob.UnindexedSearchFlags = UnindexedSearchFlags.dtsUnindexedSearchStemming | 
        /// UnindexedSearchFlags.dtsUnindexedSearchSynonyms |  
        /// UnindexedSearchFlags.dtsUnindexedSearchWrapLines ;</remarks>
		public UnindexedSearchFlags UnindexedSearchFlags
		{ get { return mUnindexedSearchFlags								; }
			set {
					mUnindexedSearchFlags							= value;
              }							}
		private
		evveVan.Engine.UnindexedSearchFlags mUnindexedSearchFlags							;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
        ///         <remarks>Example
        /// 
        /// To specify the maximum time allowed for a search as two minutes. 
        /// If the search job is still running at that time (when it is taking too long) it will abort and return the results 
        /// that are currently available: mSearchJob.TimeoutSeconds = 120;</remarks>
		public int					TimeoutSeconds
		{ get { return mTimeoutSeconds								; }
			set {
					mTimeoutSeconds							= value;
              }							}
		private
		Int32 mTimeoutSeconds							;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
		public int					HitCount
		{ get { return mHitCount								; }
			set {
					mHitCount							= value;
              }							}
		private
		Int32 mHitCount							;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
		public int					FileCount
		{ get { return mFileCount								; }
			set {
					mFileCount							= value;
              }							}
		private
		Int32 mFileCount							;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
		public SearchResults        Results
		{ get { return mResults								; }
			set {
					mResults							= value;
              }							}
		private
		evveVan.Engine.SearchResults mResults							;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
		public SearchFilter			ResultsAsFilter
		{ get { return mResultsAsFilter								; }
			set {
					mResultsAsFilter							= value;
              }							}
		private
		evveVan.Engine.SearchFilter mResultsAsFilter							;
        /// <summary>properties of the search job</summary> 
        /// <param name="value">value to set the property to</param>
        /// <returns>property value</returns>
		public ISearchStatusHandler StatusHandler
		{ get { return mStatusHandler								; }
			set {
					mStatusHandler							= value;
              }							}
		private
		evveVan.Engine.ISearchStatusHandler mStatusHandler							;

		/// <summary>
		/// m_pIndexCache below points into this object, so the reference must be held for as long
		/// as that pointer is used.
		/// </summary>
		protected IndexCache				m_pObjIndexCache	;
		protected unsafe dtsSearchFilter*	m_searchFilter		;
		/// <summary>
		/// Comes from the cache's getImplementation and is valid only while m_pObjIndexCache keeps
		/// that IndexCache alive.
		/// </summary>
		protected unsafe dtsIndexCache*		m_pIndexCache		;
		protected bool						m_fNeedResults		;
		/// <summary>
		/// False from the start of Execute until HitCount, FileCount and Results are stored. The
		/// IsThreadDone methods also require it.
		/// </summary>
		protected bool						m_resultsReady		;

		/// <summary>Creates a search job</summary>
		public unsafe SearchJob ()
			: base ( ( sbyte * ) Unsafe.AsPointer ( ref MemoryMarshal.GetReference ( "SearchJob"u8 ) ) )
		{	IndexesToSearch			=	new StringCollection ()	;
			// These collections are public fields created empty here, and a caller can replace
			// them.
			IncludeFilters			=	new StringCollection ()	;
			ExcludeFilters			=	new StringCollection ()	;
			FoldersToSearch			=	new StringCollection ()	;
			ApiObjectCounter.OnCreate ( ApiObjectCounter.ApiObjectType.otSearchJob
			)					            ;
		}

        /// <summary>Run the search: afterwards HitCount, FileCount, Results and ResultsAsFilter hold what it found</summary>
        /// <returns>True if the job reported no error</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool Execute ()
		{
			// Zero-initialised, so fields not set below stay 0. For example, outputSearchFilter
			// stays 0 when WantResultsAsFilter is false.
			dtsSearchJob	job	=	default ( dtsSearchJob )	;
			// Returns before allocating anything and leaves m_resultsReady at its previous value.
			if ( ! beginJob ( & job . callback ) )
			{	return false	;
			}
			// Reset before the run, so pollers do not mistake the previous run's flag for this
			// run's results.
			m_resultsReady	=	false	;
			// Freed only after dtssDoSearchJob returns.
			List<IntPtr> strings	=	new List<IntPtr> ()	;
			job . request				=	Converters.MakeUtf8 ( mRequest	,	strings )	;
			job . booleanConditions		=	Converters.MakeUtf8 ( mBooleanConditions	,	strings )	;
			job . fileConditions		=	Converters.MakeUtf8 ( mFileConditions	,	strings )	;
			job . fieldWeights			=	Converters.MakeUtf8 ( mFieldWeights	,	strings )	;
			job . indexesToSearch		=	Converters.MakeUtf8List ( IndexesToSearch	,	strings )	;
			job . foldersToSearch		=	Converters.MakeUtf8List ( FoldersToSearch	,	strings )	;
			job . includeFilters		=	Converters.MakeUtf8List ( IncludeFilters	,	strings )	;
			job . excludeFilters		=	Converters.MakeUtf8List ( ExcludeFilters	,	strings )	;
			job . searchFlags			=	( int ) mSearchFlags	;
			job . fuzziness				=	mFuzziness	;
			job . maxFilesToRetrieve	=	mMaxFilesToRetrieve	;
			job . autoStopLimit			=	mAutoStopLimit	;
			job . timeoutSeconds		=	mTimeoutSeconds	;
			job . maxSearchRequestLength	=	mMaxSearchRequestLength	;
			// 0 tells the engine there is no cache.
			job . indexCache			=	( m_pIndexCache != null )	?	m_pIndexCache -> cache	:	0	;
			// A fresh 960-byte block sized for MaxFilesToRetrieve items is allocated on every run.
			// It is not freed here; after the run it is handed to the new SearchResults object.
			DSearchResults* results	=	Module1.InitSearchResults ( ( DSearchResults * ) Module1.AllocateRaw ( 960 )	,	mMaxFilesToRetrieve	,	0 )	;
			job . results				=	results -> results	;
			// A new SearchFilter is created for each run, and one from an earlier run is replaced
			// without being disposed. The engine receives the 64-bit handle stored in the filter's
			// block, not the block pointer.
			if ( mWantResultsAsFilter )
			{	mResultsAsFilter			=	new SearchFilter ()	;
				job . outputSearchFilter	=	* ( Int64 * ) mResultsAsFilter . getImplementation ()	;
			}
			else
			{	mResultsAsFilter			=	null	;
			}
			short result	=	0	;
			Module1.dtssDoSearchJob ( & job	,	& result )	;
			// The counts are copied only after the engine call returns.
			mHitCount		=	job . hitCount	;
			mFileCount		=	job . fileCount	;
			mResults		=	new SearchResults ()	;
			// Any earlier Results object is replaced, and this one takes the block allocated
			// above.
			mResults . setImplementation ( results )	;
			Converters.FreeAll ( strings )	;
			// Set only after every result field has been stored, and before endJob.
			m_resultsReady	=	true	;
			return endJob ()	;
		}

		/// <summary>evveVan .NET wrapper specific method: passes the engine's messages to the StatusHandler</summary>
		protected override unsafe int onMessage ( dtsMessage* m )
		{
			// The base class answers first. With no StatusHandler, its answer is returned
			// unchanged.
			int answer	=	base . onMessage ( m )	;
			ISearchStatusHandler handler	=	mStatusHandler	;
			if ( handler == null )
			{	return answer	;
			}
			// A nonzero base answer already requests an abort, so the handler is asked only when
			// the base would continue.
			if ( m -> command == ( int ) MessageCode.dtsnCheckForAbort )
			{	return ( answer != 0 )	?	answer	:	( int ) handler . CheckForAbort ()	;
			}
			// For a found item, the handler can change its score or veto it. The base answer is
			// not used for this message.
			if ( m -> command == ( int ) MessageCode.dtsnSearchFound )
			{	dtsSearchResultsItem* p	=	( dtsSearchResultsItem * ) m -> info	;
				SearchResultsItem item	=	SearchResults.makeItem ( p )	;
				handler . OnFound ( item )	;
				// The score is written back only when the handler sets ChangedItemScore.
				if ( item . ChangedItemScore )
				{	p -> score	=	item . Score	;
				}
				// 1 vetoes the item, and 0 keeps it.
				return item . VetoThisItem	?	1	:	0	;
			}
			// Every remaining message is read as search progress. One without info gets the base
			// answer.
			dtsSearchProgressInfo* progress	=	( dtsSearchProgressInfo * ) m -> info	;
			if ( progress == null )
			{	return answer	;
			}
			// A search-where message names the file being searched when fileName is set, and
			// otherwise the index.
			if ( m -> command == ( int ) MessageCode.dtsnSearchWhere )
			{	if ( progress -> fileName != null )
				{	handler . OnSearchingFile ( Converters.MakeNetString ( progress -> fileName ) )	;
				}
				else
				{	handler . OnSearchingIndex ( Converters.MakeNetString ( progress -> indexPath ) )	;
				}
			}
			// ISearchStatusHandler2 gets the full progress for every message that reaches here,
			// after any OnSearchingFile or OnSearchingIndex call.
			ISearchStatusHandler2 handler2	=	handler as ISearchStatusHandler2	;
			if ( handler2 != null )
			{	SearchProgressInfo info	=	new SearchProgressInfo ()	;
				info . UpdateType		=	( MessageCode ) m -> command	;
				info . IndexPath		=	Converters.MakeNetString ( progress -> indexPath )	;
				info . File . Name		=	Converters.MakeNetString ( progress -> fileName )	;
				info . File . TypeId	=	( TypeId ) progress -> fileTypeId	;
				info . File . WordCount	=	progress -> fileWordCount	;
				info . File . Size		=	progress -> fileSize	;
				info . FilesToSearch	=	progress -> filesToSearch	;
				info . FilesSearched	=	progress -> filesSearched	;
				info . TotalHitCount	=	progress -> totalHitCount	;
				info . TotalFileCount	=	progress -> totalFileCount	;
				handler2 . OnProgressUpdate ( info )	;
			}
			// Progress messages cannot change the answer.
			return answer	;
		}

		/// <summary>	Check if the job has done executing and its results are ready</summary>

        /// <returns>True if done searching</returns>

        ///        <remarks>Example 
        /// 
        /// StatusHandler.OnThreadDone event can also be used for the same purpose</remarks>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsThreadDone () 
		{
            // Both must hold: the thread reports done, and Execute has stored its results.
            return IsThreadDoneImp() && m_resultsReady ;
		}

        /// <summary>If you search multiple times against the same index, you can increase search speed by using an index cache</summary>
		public unsafe
				void SetIndexCache(IndexCache aCache)
				{
					m_pObjIndexCache = aCache;  //... to hold a reference to created index cache to prevent it from early default destruction
					// Passing null clears the native pointer as well, so later runs search without
					// a cache.
					if ( aCache != null )
					{	m_pIndexCache = aCache . getImplementation();
					}
					else
					{	m_pIndexCache =	null	;}

				}
        /// <summary>Function execute the search job in the separate execution thread</summary>

        ///        <remarks>Example
        /// 
        /// To work with the Managed API (C#), you need to handle the following namespace: using evveVan.Engine; 
        /// //  Create a job. 
        /// //  Start an execution thread. 
        /// //  Polls for done that will be true when the thread is not indexing. 
        /// //  While thread is working, call ATest.Progress ( /*some progress indicator*/ . Once done report to the console 
        /// //  what had been indexed. 
        /// 								SearchJob	ATest = new SearchJob( ); 
        /// ATest.IndexesToSearch . Add (@"c:\dev\evvevan-dev\engine\test\indexes\windoc");   
        ///                     ATest.SearchFlags	=	SearchFlags		.	dtsSearchCaseSensitive | 
        ///                                                    SearchFlags		.	dtsSearchAccentSensitive | 
        ///                                                                    SearchFlags		.	dtsSearchAutoStopping	; 
        ///                     ATest.Request		=	"such"	; 
        ///                     ATest.TimeoutSeconds = 60; 
        ///                     ATest.ExecuteInThread	(); 
        ///                     while  (	!ATest.IsThreadDone	()	)	{;}	//	you can have your own loop checking for done and do something else while job is running 
        ///                     Console.WriteLine	("Search Job Done"	); 
        ///////0 or greater means some files were found. 
        ///Console.WriteLine			( "Files with hits: {0}" ,	ATest.FileCount	); 
        ///  if  (	ATest.FileCount	>	0	) 
        ///  Console.WriteLine			( "Results: {0}", 
        ///         System.IO.File.ReadAllText(	ATest.Results.Filename	)	)		; 
        ///									else 
        /// Console.WriteLine			( "Error: {0}"    , 
        ///         System.IO.File.ReadAllText(	ATest.StatusHandler . StatusDetails	)	)	;
        ///</remarks>
		public void ExecuteInThread ()
		{	ExecuteInThreadImp ();
		}

        /// <summary>Check if job has done executing</summary>
        /// <param name="millisecondsToWait">Wait time in milliseconds</param>
        /// <returns>True if done</returns>

        ///        <remarks>Example
        /// 
        /// To work with the Managed API (C#), you need to handle the following namespace: using evveVan.Engine; 
        /// //  Create a job. 
        /// //  Start an execution thread. 
        /// //  Polls for done that will be true when the thread is not indexing. 
        /// //  While thread is working, call ATest.Progress ( /*some progress indicator*/ . Once done report to the console 
        /// //  what had been indexed. 
        /// 								SearchJob	ATest = new SearchJob( ); 
        /// ATest.IndexesToSearch . Add (@"c:\dev\evvevan-dev\engine\test\indexes\windoc");   
        ///                     ATest.SearchFlags	=	SearchFlags		.	dtsSearchCaseSensitive | 
        ///                                                    SearchFlags		.	dtsSearchAccentSensitive | 
        ///                                                                    SearchFlags		.	dtsSearchAutoStopping	; 
        ///                     ATest.Request		=	"such"	; 
        ///                     ATest.TimeoutSeconds = 60; 
        ///                     ATest.ExecuteInThread	(); 
        ///                     while  (	!ATest.IsThreadDone	()	)	{;}	
        ///                     //	you can have your own loop checking for done and do something else while job is running 
        ///                     Console.WriteLine	("Search Job Done"	); 
        ///////0 or greater means some files were found. 
        ///Console.WriteLine			( "Files with hits: {0}" ,	ATest.FileCount	); 
        ///  if  (	ATest.FileCount	>	0	) 
        ///  Console.WriteLine			( "Results: {0}", 
        ///         System.IO.File.ReadAllText(	ATest.Results.Filename	)	)		; 
        ///									else 
        /// Console.WriteLine			( "Error: {0}"    , 
        ///         System.IO.File.ReadAllText(	ATest.StatusHandler . StatusDetails	)	)	;
        ///</remarks>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsThreadDoneWait ( int millisecondsToWait )
		{
			// As with IsThreadDone, a finished wait still reports false until Execute has stored
			// its results.
			return		IsThreadDoneWaitImp ( millisecondsToWait )
					&&   m_resultsReady	;
		}
        /// <summary>Function cancels current search job</summary>
		public void AbortThread ()
		{	AbortThread ( evveVan.Engine.AbortValue.Cancel );
		}
		/// <summary>property to use when in LongRunning Mode</summary>
		/// <value>if true, will return Results as SearchFilter</value>
		/// <returns>Results as filter</returns>
		public bool WantResultsAsFilter
		{
			// Read during Execute, once per run, so a change takes effect on the next run.
			[return: MarshalAs(UnmanagedType.U1)]get
			{ return	mWantResultsAsFilter	; }
			[param: MarshalAs(UnmanagedType.U1)]set
			{ mWantResultsAsFilter=		value	; }
		}
		private
		System.Boolean		mWantResultsAsFilter;

		/// <summary>evveVan .NET wrapper specific internal method</summary>
		protected override void DisposeManagedItems ()
		{
		}
        
		/// <summary>evveVan .NET wrapper specific internal method</summary>
		protected
				unsafe void freeFilter()
				{
					// Same release order as SearchFilter.freeFilter: the handle is zeroed before
					// the free and the pointer nulled after, so repeated calls do nothing.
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

		/// <summary>
		/// Drops references only. Results, ResultsAsFilter and the IndexCache are not disposed
		/// here.
		/// </summary>
		private unsafe void OnDestroy ()
		{	IndexesToSearch			=	null	;
			IncludeFilters			=	null	;
			ExcludeFilters			=	null	;
			FoldersToSearch			=	null	;
			ApiObjectCounter.OnDelete ( ApiObjectCounter.ApiObjectType.otSearchJob
			)					            ;
			// The native cache pointer is cleared together with the managed reference, so a
			// disposed job keeps neither.
			m_pIndexCache		=	null		;
			m_pObjIndexCache	=	null		;
		}
		/// <summary>evveVan .NET wrapper specific actions to finish handling dispose</summary>
		/// <param name="disposing">If true, the method has been called directly or indirectly by a user's code</param>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose 
			( [MarshalAs(UnmanagedType.U1)] bool disposing )
		{
			// Only an explicit Dispose runs OnDestroy and decrements the counter. The finally runs
			// the base disposal even if OnDestroy throws.
			if ( disposing )
			{
				try
				{
					OnDestroy ();
				}
				finally
				{	base . Dispose ( true );}
			}
			else
			{
				base . Dispose ( false );
			}	
		}	//	Dispose
	}
	#endregion

}
