// Stand-in for the evveVan engine's C API structs (the native engine is not part of this project).
// Each struct holds only the fields that the .NET API sets or reads. Strings are UTF-8; a list of
// strings is one block of UTF-8 items, each ended by a 0 byte, the list ended by an empty item.
// Engine objects are handles (GCHandle.ToIntPtr of the stand-in's object), 0 for none.
using System;

internal partial class Module1
{
    // The message that carries an error of the job (the engine's other messages are MessageCode values).
    internal const int dtsnJobError = 1002;
}

// One message from the engine to the API, through the job's report callback.
public unsafe struct dtsMessage
{
    public int command;             // a MessageCode value, or Module1.dtsnJobError
    public int errorCode;           // with dtsnJobError: the ErrorCodes value
    public sbyte* text;             // the error's message, or the file or index the message is about
    public sbyte* arg1;
    public sbyte* arg2;
    public void* info;              // dtsIndexProgressInfo*, dtsSearchProgressInfo* or dtsSearchResultsItem*
}

// The API's answer: for dtsnCheckForAbort an AbortValue; for dtsnSearchFound 1 to drop the item.
public unsafe struct dtsReportCallback
{
    public delegate*<IntPtr, dtsMessage*, int> pReportCallBack;
    public IntPtr pReportData;
}

public unsafe struct dtsIndexProgressInfo
{
    public int step;                // IndexingStep
    public int percentDone;
    public sbyte* indexPath;
    public sbyte* fileName;
    public sbyte* fileDisplayName;
    public sbyte* fileOpenFailMessage;
    public int fileTypeId;
    public int fileDocId;
    public int fileWordCount;
    public long fileSize;
    public uint filesToIndex;
    public uint filesRead;
    public uint docsRead;
    public uint filesToCheck;
    public uint filesChecked;
    public uint binaryCount;
    public uint openFailures;
    public uint docsInIndex;
    public uint wordsInIndex;
    public ulong bytesToIndex;
    public ulong bytesRead;
    public uint elapsedSeconds;
}

public unsafe struct dtsSearchProgressInfo
{
    public sbyte* indexPath;
    public sbyte* fileName;
    public int fileTypeId;
    public int fileWordCount;
    public long fileSize;
    public uint filesToSearch;
    public uint filesSearched;
    public uint totalHitCount;
    public uint totalFileCount;
}

// One document that a DataSource hands to the engine.
public unsafe struct dtsDataSourceDoc
{
    public sbyte* name;
    public sbyte* displayName;
    public sbyte* text;             // when set, the document's text
    public byte* bytes;             // else, when set, the document's bytes
    public long byteCount;
    public int isFile;              // else, name is a file to read
    public sbyte* fields;           // field name and value pairs, separated by tabs
    public long modifiedTicks;      // 0 for none
    public long createdTicks;
    public int wasError;
    public sbyte* error;
}

public unsafe struct dtsIndexJob
{
    public dtsReportCallback callback;
    // 0 rewinds the data source, 1 moves to its next document and fills the doc; returns 1 for a document.
    public delegate*<IntPtr, int, dtsDataSourceDoc*, int> pDataSourceCallBack;
    public sbyte* indexPath;
    public int actionCreate;
    public int actionAdd;
    public int actionRemoveListed;
    public int actionRemoveDeleted;
    public int actionCompress;
    public int actionVerify;
    public int actionMerge;
    public int indexingFlags;       // IndexingFlags, with CreateCaseSensitive/AccentSensitive/RelativePaths
    public int startingDocId;
    public sbyte* foldersToIndex;   // list; a folder ending in <+> takes its subfolders
    public sbyte* includeFilters;   // list of file-name wildcards
    public sbyte* excludeFilters;
    public sbyte* storedFields;
    public sbyte* enumerableFields;
    public sbyte* indexesToMerge;
    public sbyte* toRemoveListName;
    public sbyte* toAddFileListName;
    public sbyte* createCompatibleIndexPath;
    public int maxMemToUseMB;
    public int autoCommitIntervalMB;
    public sbyte* tempFileDir;
}

public unsafe struct dtsSearchJob
{
    public dtsReportCallback callback;
    public sbyte* request;
    public sbyte* booleanConditions;
    public sbyte* fileConditions;
    public sbyte* fieldWeights;
    public sbyte* indexesToSearch;  // list
    public sbyte* foldersToSearch;  // list; <+> takes subfolders
    public sbyte* includeFilters;
    public sbyte* excludeFilters;
    public int searchFlags;
    public int fuzziness;
    public int maxFilesToRetrieve;
    public int autoStopLimit;
    public int timeoutSeconds;
    public int maxSearchRequestLength;
    public long indexCache;         // dtsIndexCache handle or 0
    public long results;            // the result set that the engine fills (dtsSR_Alloc)
    public long outputSearchFilter; // a filter (dtsSF_Alloc) that the engine fills, or 0
    public int hitCount;            // out
    public int fileCount;           // out
}

public unsafe struct dtsSearchResultsItem
{
    public sbyte* filename;
    public sbyte* displayName;
    public sbyte* title;
    public sbyte* indexRetrievedFrom;
    public sbyte* synopsis;
    public sbyte* userFields;       // list: name, value, name, value...
    public sbyte* hitsByWord;       // list, only with dtsSearchWantHitsByWord
    public int* hits;               // word offsets, only with dtsSearchWantHitsArray
    public int hitCount;
    public int wordCount;
    public long size;
    public int score;
    public int scorePercent;
    public int phraseCount;
    public int docId;
    public int whichIndex;
    public int typeId;
    public long modifiedTicks;
    public long createdTicks;
}

public unsafe struct dtsListIndexJob
{
    public dtsReportCallback callback;
    public sbyte* indexPath;
    public sbyte* outputFile;
    public sbyte* toMatch;
    public int listIndexFlags;
    public int outputToString;
    public int outputStringMaxSize;
    public long outputString;       // out: a dtssString handle
}

public unsafe struct dtsSearchReportJob
{
    public dtsReportCallback callback;
    public int* selections;         // indexes of the result items to report
    public int selectionCount;
    public sbyte* outputFile;
    public int outputToString;
    public int outputStringMaxSize;
    public int outputFormat;
    public int flags;               // ReportFlags
    public sbyte* beforeHit;
    public sbyte* afterHit;
    public sbyte* header;
    public sbyte* footer;
    public sbyte* fileHeader;
    public sbyte* fileFooter;
    public sbyte* contextHeader;
    public sbyte* contextFooter;
    public sbyte* contextSeparator;
    public int wordsOfContext;
    public int wordsOfContextExact;
    public int paragraphsOfContext;
    public int maxContextBlocks;
    public int maxWordsToRead;
    public int timeoutSeconds;
    public long outputString;       // out: a dtssString handle
}

public unsafe struct dtsFileConvertJob2
{
    public dtsReportCallback callback;
    public sbyte* inputFile;
    public sbyte* inputText;
    public byte* inputBytes;
    public long inputByteCount;
    public int inputDocId;
    public sbyte* indexRetrievedFrom;
    public long indexCache;
    public int inputTypeId;
    public sbyte* inputFields;
    public int outputFormat;
    public sbyte* outputFile;
    public int outputToString;
    public int outputStringMaxSize;
    public int* hits;
    public int hitCount;
    public sbyte* beforeHit;
    public sbyte* afterHit;
    public sbyte* header;
    public sbyte* footer;
    public sbyte* htmlHead;
    public sbyte* baseHRef;
    public sbyte* docTypeTag;
    public int flags;               // ConvertFlags
    public int timeoutSeconds;
    public int extractionFlags;     // ExtractionOptionsFlags
    public sbyte* extractionOutputLocation;
    public sbyte* extractionOutputFileListName;
    public sbyte* extractionFilenamePrefix;
    public sbyte* extractionOutputReference;
    public sbyte* extractionUnnamedAttachmentLinkText;
    public sbyte* extractionAllowedExtensions;
    public sbyte* extractionDefaultExtension;
    public sbyte* alphabetLocation;
    public int detectedTypeId;      // out
    public long outputString;       // out: a dtssString handle
}

public struct dtsVersionInfo
{
    public int majorVersion;
    public int minorVersion;
    public int build;
}

public struct dtsIndexCacheOptions
{
    public int autoReopenTime;
    public int autoCloseTime;
}

public struct dtsIndexCacheStatus
{
    public int openIndexCount;
    public int inUseCount;
    public int hitCount;
}
