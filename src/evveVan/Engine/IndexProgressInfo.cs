/*
 * Plain record of indexing progress in public fields. Byte counts come in two forms, 32-bit
 * kilobyte fields and 64-bit byte fields, and nothing here keeps them in step.
 */
namespace evveVan.Engine
{
	public class IndexProgressInfo
	{
		public IndexProgressInfo()
		{
			// File starts non-null, so readers can use its fields without a check unless someone
			// replaces it.
			this.File = new IndexFileInfo();
		}

		public MessageCode UpdateType;

		public IndexingStep Step;

		public string IndexPath;

		public int PercentDone;

		public uint DocBytesReadKB;

		public uint BytesToIndexKB;

		public uint BytesReadKB;

		public ulong DocBytesRead64;

		public ulong BytesToIndex64;

		public ulong BytesRead64;

		public int IndexPercentFull;

		public uint BinaryCount;

		public uint OpenFailures;

		public uint EncryptedCount;

		public uint WordsInIndex;

		public uint DocsInIndex;

		public IndexFileInfo File;

		public uint FilesToIndex;

		public uint FilesRead;

		public uint DocsRead;

		public uint FilesToCheck;

		public uint FilesChecked;

		public uint ElapsedSeconds;

		public uint EstRemainingSeconds;

		public uint CurrMergePercent;

		public uint PartiallyEncryptedCount;

		public uint PartiallyCorruptCount;
	}
}
