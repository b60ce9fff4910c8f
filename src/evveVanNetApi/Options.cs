using System;

namespace evveVan.Engine
{
	#region  index options
    /// <summary>Managed options wrapper class</summary>
	public class Options : IDisposable
	{
		/// <summary>
		/// Performs the same counter update as Dispose(true).
		/// </summary>
		private void OnDestroy ()
		{
			ApiObjectCounter.OnDelete ( ApiObjectCounter.ApiObjectType.otOptions
			)		;
			// Keeps the object reachable until the counter update has finished.
			GC.KeepAlive ( this );
		}	//	OnDestroy
        /// <summary>Set TextFlags to manage indexing options</summary>
		public TextFlags			TextFlags
		{ get { return	mTextFlags	; }
			// Like every property in this class, the setter only stores the value. Nothing is
			// checked or passed to the engine here, so a value takes effect only where other code
			// reads it.
			set { mTextFlags=		value	; }}
		private
		evveVan.Engine.TextFlags		mTextFlags		;
        /// <summary>Minimum size of the words that should be used to determine language by the engine. Language determination engine uses unique words.</summary>
		public int					UnicodeFilterMinTextSize
		{ get { return	mUnicodeFilterMinTextSize	; }
			set { mUnicodeFilterMinTextSize=	value	; }}
		private
		System.Int32		mUnicodeFilterMinTextSize	;
        /// <summary>Number of words to skip before engine would take words into account for language determination</summary>
		public int					UnicodeFilterWordOverlapAmount
		{ get { return	mUnicodeFilterWordOverlapAmount	; }
			set { mUnicodeFilterWordOverlapAmount=	value	; }}
		private
		System.Int32		mUnicodeFilterWordOverlapAmount	;
        /// <summary>Set UnicodeFilterFlags to manage Unicode Filter Language determination options</summary>
		public UnicodeFilterFlags	UnicodeFilterFlags
		{ get { return	mUnicodeFilterFlags	; }
			set { mUnicodeFilterFlags=	value	; }}
		private
		UnicodeFilterFlags	mUnicodeFilterFlags;
        /// <summary>Size of the word array used for retrieving words to determine language. Default (0) is 64</summary>
		public int					UnicodeFilterBlockSize
		{ get { return	mUnicodeFilterBlockSize	; }
			set { mUnicodeFilterBlockSize=	value	; }}
		private
		System.Int32			mUnicodeFilterBlockSize		;
        /// <summary>Language ranges to be used for language determination</summary>
		public String				UnicodeFilterRanges
		{ get { return	mUnicodeFilterRanges	; }
			set { mUnicodeFilterRanges=	value	; }}
		private
		System.String			mUnicodeFilterRanges		;
        /// <summary>Option will define the file which contains the list of characters that will be used as a single word</summary>
		public String				AlphabetFile
		{ get { return	mAlphabetFile	; }
			set { mAlphabetFile=	value	; }}
		private
		System.String			mAlphabetFile			;
        /// <summary>Character to match any single digit</summary>
		public String				MatchDigitChar
		{ get { return	mMatchDigitChar	; }
			set { mMatchDigitChar=	value	; }}
		private
		System.String			mMatchDigitChar			;
        /// <summary>Character that will be used to perform adding word weight search feature</summary>
		public String				WeightChar
		{ get { return	mWeightChar	; }
			set { mWeightChar=	value	; }}
		private
		System.String			mWeightChar			;
        /// <summary>Character that will be used to perform search for synonyms in search requests</summary>
		public String				SynonymChar
		{ get { return	mSynonymChar	; }
			set { mSynonymChar=	value	; }}
		private
		System.String			mSynonymChar			;
        /// <summary>Character that will be used to perform search for stemmings in search requests</summary>
		public String				StemmingChar
		{ get { return	mStemmingChar	; }
			set { mStemmingChar=	value	; }}
		private
		System.String			mStemmingChar			;
        /// <summary>Character that will be used to perform search for phonics in search requests</summary>
		public String				PhonicChar
		{ get { return	mPhonicChar	; }
			set { mPhonicChar=	value	; }}
		private
		System.String			mPhonicChar				;
        /// <summary>Character for Fuzzy Searching</summary>
		public String				FuzzyChar
		{ get { return	mFuzzyChar	; }
			set { mFuzzyChar=	value	; }}
		private
		System.String			mFuzzyChar			;
        /// <summary>Character for macros in search requests</summary>
		public String				MacroChar
		{ get { return	mMacroChar	; }
			set { mMacroChar=	value	; }}
		private
		System.String			mMacroChar			;
        /// <summary>Delimeter between stored field values</summary>
		public string	StoredFieldDelimiterChar
		{ get { return	mStoredFieldDelimiterChar	; }
			set { mStoredFieldDelimiterChar=	value	; }}
		private
		System.String	mStoredFieldDelimiterChar	;
        /// <summary>Set FieldFlags to manage field options</summary>
		public FieldFlags			FieldFlags
		{ get { return	mFieldFlags	; }
			set { mFieldFlags=		value	; }}
		private
		evveVan.Engine.FieldFlags		mFieldFlags		;
        /// <summary>Instructs Custom Field searching instructions to be included with CaseSensitive and AccentSensitive settings</summary>
		public bool					UpdateFiles
		{
			// The U1 attributes make this bool cross interop as a single byte.
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]get
			{ return   mUpdateFiles; }
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]set
			{ mUpdateFiles=      value; }
		}
		private
System.Boolean mUpdateFiles;
        /// <summary>File containing Custom Field specifications</summary>
		public String				TextFieldsFile
		{ get { return	mTextFieldsFile	; }
			set { mTextFieldsFile=	value	; }}
		private
		System.String			mTextFieldsFile		;
        /// <summary>File type recognition file location</summary>
		public String				FileTypeTableFile
		{ get { return	mFileTypeTableFile	; }
			set { mFileTypeTableFile=	value	; }}
		private
		System.String			mFileTypeTableFile	;
        /// <summary>Semicolon delimited list of file paths and boolean connector settings</summary>
		public String				BooleanConnectors
		{ get { return	mBooleanConnectors	; }
			set { mBooleanConnectors=	value	; }}
		private
		System.String			mBooleanConnectors	;
        /// <summary>Private Directory specification (where index files are located) e.g., d:\_evveVanIndex\</summary>
		public String				PrivateDir
		{ get { return	mPrivateDir	; }
			set { mPrivateDir=	value	; }}
		private
		System.String			mPrivateDir	;
        /// <summary>Directory (bin) containing executables and DLLs used by the evveVan Engine</summary>
		public String				HomeDir
		{ get { return	mHomeDir	; }
			set { mHomeDir=	value	; }}
		private
		System.String			mHomeDir	;
        /// <summary>File (synonyms.txt) containing User Defined Synonyms</summary>
		public String				UserThesaurusFile
		{ get { return	mUserThesaurusFile	; }
			set { mUserThesaurusFile=	value	; }}
		private
		System.String			mUserThesaurusFile	;
        /// <summary>File containing segmentaion rules for Chinese, Japanese, Korean</summary>
		public String				SegmentationRulesFile
		{ get { return	mSegmentationRulesFile	; }
			set { mSegmentationRulesFile=	value	; }}
		private
		System.String			mSegmentationRulesFile	;
        /// <summary>Size at which words are no longer treated as normal words</summary>
		public int					MaxWordLength
		{ get { return	mMaxWordLength	; }
			set { mMaxWordLength=	value	; }}
		private
		System.Int32			mMaxWordLength			;
        /// <summary>Provide xml file for ignored tags</summary>
		public String				XmlIgnoreTags
		{ get { return	mXmlIgnoreTags	; }
			set { mXmlIgnoreTags=	value	; }}
		private
		System.String			mXmlIgnoreTags		;
        /// <summary>Amount of data from the beginning of file to store as title, or 0 to indicate no limit</summary>
		public int					TitleSize
		{ get { return	mTitleSize	; }
			set { mTitleSize=	value	; }}
		private
		System.Int32			mTitleSize			;
        /// <summary>Char limit for portion of displayed results to store as metadata</summary>
		public int				MaxStoredFieldSize
		{ get { return	mMaxStoredFieldSize	; }
			set { mMaxStoredFieldSize=	value	; }}
		private
		System.Int32			mMaxStoredFieldSize	;
        /// <summary>Size limit for Field name nesting beyond which the default field is applied</summary>
		public int					MaxFieldNesting
		{ get { return	mMaxFieldNesting	; }
			set { mMaxFieldNesting=	value	; }}
		private
		System.Int32			mMaxFieldNesting	;
        /// <summary>Limit to number of words to retrieve</summary>
		public int					MaxWordsToRetrieve
		{ get { return	mMaxWordsToRetrieve	; }
			set { mMaxWordsToRetrieve=	value	; }}
		private
		System.Int32			mMaxWordsToRetrieve	;
        /// <summary>File containing words to be excluded</summary>
		public String				NoiseWordFile
		{ get { return	mNoiseWordFile	; }
			set { mNoiseWordFile=	value	; }}
		private
		System.String			mNoiseWordFile		;
        /// <summary>File containing optional stemming rules</summary>
		public String				StemmingRulesFile
		{ get { return	mStemmingRulesFile	; }
			set { mStemmingRulesFile=	value	; }}
		private
		System.String			mStemmingRulesFile	;
        /// <summary>Chars that will be processed as text within a binary file</summary>
		public String				BinaryFilterTextChars
		{ get { return	mBinaryFilterTextChars	; }
			set { mBinaryFilterTextChars=	value	; }}
		private
		System.String			mBinaryFilterTextChars	;
        /// <summary>Flag to set if Numbers will be added to the index</summary>
		public bool					IndexNumbers
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]get
			{ return   mIndexNumbers; }
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]set
			{ mIndexNumbers=      value; }
		}
		private
System.Boolean mIndexNumbers;
        /// <summary>Characters used in hyphens</summary>
		public HyphenSettings		Hyphens
		{ get { return	mHyphens	; }
			set { mHyphens=		value	; }}
		private
		evveVan.Engine.HyphenSettings		mHyphens		;
        /// <summary>Set BinaryFiles to manage Binary options</summary>
		public BinaryFilesSettings	BinaryFiles
		{ get { return	mBinaryFiles	; }
			set { mBinaryFiles=		value	; }}
		private
		evveVan.Engine.BinaryFilesSettings	mBinaryFiles	;
        /// <summary>Alternate path for temporary files during indexing, use system default if not set</summary>
		public String				TempFileDir
		{ get { return	mTempFileDir	; }
			set { mTempFileDir=	value	; }}
		private
		System.String			mTempFileDir			;
        /// <summary>Set OtherFlags to manage various indexing options</summary>
		public OtherFlags			OtherFlags
		{ get { return	mOtherFlags	; }
			set { mOtherFlags=		value	; }}
		private
		evveVan.Engine.OtherFlags		mOtherFlags		;

		/// <summary>evveVan .NET wrapper specific actions to finish handling dispose</summary>
		/// <param name="disposing">If true, the method has been called directly or indirectly by a user's code</param>
		protected virtual void Dispose ( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing )
		{
			// The class holds only managed fields, so the finalizer path has nothing to release.
			if ( disposing )
			{
				// Nothing records an earlier call, so each call with disposing true reaches
				// OnDelete again.
				ApiObjectCounter.OnDelete ( ApiObjectCounter.ApiObjectType.otOptions
				)		;
				GC.KeepAlive ( this );
			}
		}	//	Dispose

		#region IDisposable Members

		/// <summary>evveVan .NET wrapper implementation of the <see cref="System.IDisposable" /> interface</summary>
		public void Dispose ()
		{
			// Dispose(true) runs before SuppressFinalize, so a throw during disposal leaves the
			// finalizer registered.
			Dispose ( true );
			GC.SuppressFinalize ( this );
			// Keeps the object reachable until disposal has completed.
			GC.KeepAlive ( this );
		}

		#endregion
	}
	#endregion
}
