/*
 * Managed front end for one native file conversion. Callers set input, output and formatting
 * options through properties and then call Execute. Execute builds a fresh native job, copies
 * every setting into it as UTF-8 strings or numbers, and pins the input bytes and hit array for
 * the length of the native call. It then reads back the detected type, the optional output string
 * and the errors. The native job stays allocated between calls until the next Execute or disposal,
 * and a set IndexCache lends its native cache handle to each job.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace evveVan.Engine
{
	public partial class FileConverter : DisposableObject
	{
		/// <summary>
		/// Errors and ExtractionOptions start non-null, so Execute can use them without checks. The
		/// object counter goes up here and down in OnDestroy.
		/// </summary>
		public FileConverter()
		{
			this.m_errors = new JobErrorInfo();
			this.m_extractionOptions = new ExtractionOptions();
			ApiObjectCounter.OnCreate(ApiObjectCounter.ApiObjectType.otFileConverter);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Execute()
		{
			// Freeing and then making gives each call a new job, so no output or error state from
			// an earlier run carries into this one.
			this.freeJob();
			this.makeJob();
			DFileConvertJob* convertJob = this.m_convertJob;
			dtsFileConvertJob2* job = &convertJob->job;
			// Every UTF-8 buffer made below is recorded here and released in the finally block.
			// The pointers in the job are therefore valid only until the native call returns.
			List<IntPtr> strings = new List<IntPtr>();
			job->inputFile = Converters.MakeUtf8(this.m_inputFile, strings);
			job->inputText = Converters.MakeUtf8(this.m_inputText, strings);
			job->inputDocId = this.m_inputDocId;
			job->indexRetrievedFrom = Converters.MakeUtf8(this.m_indexRetrievedFrom, strings);
			// With no cache set, the job gets handle 0.
			job->indexCache = (this.m_pIndexCache != null) ? this.m_pIndexCache->cache : 0L;
			job->inputTypeId = this.m_inputTypeId;
			job->inputFields = Converters.MakeUtf8(this.m_inputFields, strings);
			job->outputFormat = (int)this.m_outputFormat;
			job->outputFile = Converters.MakeUtf8(this.m_outputFile, strings);
			job->outputToString = this.m_outputToString ? 1 : 0;
			job->outputStringMaxSize = this.m_outputStringMaxSize;
			job->beforeHit = Converters.MakeUtf8(this.m_beforeHit, strings);
			job->afterHit = Converters.MakeUtf8(this.m_afterHit, strings);
			job->header = Converters.MakeUtf8(this.m_header, strings);
			job->footer = Converters.MakeUtf8(this.m_footer, strings);
			job->htmlHead = Converters.MakeUtf8(this.m_htmlHead, strings);
			job->baseHRef = Converters.MakeUtf8(this.m_baseHRef, strings);
			job->docTypeTag = Converters.MakeUtf8(this.m_docTypeTag, strings);
			job->flags = (int)this.m_flags;
			job->timeoutSeconds = this.m_timeoutSeconds;
			job->alphabetLocation = Converters.MakeUtf8(this.m_alphabetLocation, strings);
			// If ExtractionOptions was set to null, the extraction fields of the new job are left
			// untouched.
			ExtractionOptions extractionOptions = this.m_extractionOptions;
			if (extractionOptions != null)
			{
				job->extractionFlags = (int)extractionOptions.Flags;
				job->extractionOutputLocation = Converters.MakeUtf8(extractionOptions.OutputLocation, strings);
				job->extractionOutputFileListName = Converters.MakeUtf8(extractionOptions.OutputFileListName, strings);
				job->extractionFilenamePrefix = Converters.MakeUtf8(extractionOptions.FilenamePrefix, strings);
				job->extractionOutputReference = Converters.MakeUtf8(extractionOptions.OutputReference, strings);
				job->extractionUnnamedAttachmentLinkText = Converters.MakeUtf8(extractionOptions.UnnamedAttachmentLinkText, strings);
				job->extractionAllowedExtensions = Converters.MakeUtf8(extractionOptions.AllowedExtensions, strings);
				job->extractionDefaultExtension = Converters.MakeUtf8(extractionOptions.DefaultExtension, strings);
			}
			try
			{
				// InputBytes takes precedence over InputStream, and a stream is read from its
				// current position to the end. For example, with both set, the stream is ignored.
				byte[] input = this.m_inputBytes;
				if (input == null && this.m_inputStream != null)
				{
					input = Converters.ReadAll(this.m_inputStream);
				}
				short result = 0;
				// fixed pins both arrays so the collector cannot move them while the engine reads
				// them. A null array pins to a null pointer, matched by a count of 0.
				fixed (byte* bytes = input)
				{
					fixed (int* hits = this.m_hits)
					{
						job->inputBytes = bytes;
						job->inputByteCount = (input != null) ? input.Length : 0;
						job->hits = hits;
						job->hitCount = (this.m_hits != null) ? this.m_hits.Length : 0;
						Module1.dtssConvertFile2(job, &result);
					}
				}
			}
			finally
			{
				// Runs even if the native call throws, so the UTF-8 copies are freed on every
				// path.
				Converters.FreeAll(strings);
			}
			// These reads come after the strings are freed, and they touch only job fields the
			// engine wrote, not the freed buffers.
			this.m_detectedTypeId = (TypeId)job->detectedTypeId;
			if (this.m_outputToString)
			{
				// TakeEngineString copies the engine string and deletes its handle in the same
				// step.
				this.m_outputString = Converters.TakeEngineString(job->outputString);
			}
			this.m_errors.SetErrors(&convertJob->errorInfo);
			GC.KeepAlive(this);
			// Success means the engine reported no errors. The details stay in Errors until the
			// next Execute.
			return this.m_errors.Count == 0;
		}

		/// <summary>
		/// Releases the native job and its error info. Clearing the pointer makes a second call do
		/// nothing.
		/// </summary>
		private unsafe void freeJob()
		{
			DFileConvertJob* convertJob = this.m_convertJob;
			if (convertJob != null)
			{
				Module1.DestroyErrorInfo(&convertJob->errorInfo);
				Module1.delete(convertJob, 4792UL);
				this.m_convertJob = null;
			}
		}

		/// <summary>
		/// Drops managed references and lowers the object counter. The native job itself is freed
		/// afterwards by DisposeUnmanagedItems through base.Dispose.
		/// </summary>
		private unsafe void OnDestroy()
		{
			this.m_errors = null;
			this.m_hits = null;
			this.m_pIndexCache = null;
			this.m_pObjIndexCache = null;
			ApiObjectCounter.OnDelete(ApiObjectCounter.ApiObjectType.otFileConverter);
			GC.KeepAlive(this);
		}

		public bool OutputToString
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_outputToString;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.m_outputToString = value;
			}
		}

		public ConvertFlags Flags
		{
			get
			{
				return this.m_flags;
			}
			set
			{
				this.m_flags = value;
			}
		}

		public int InputDocId
		{
			get
			{
				return this.m_inputDocId;
			}
			set
			{
				this.m_inputDocId = value;
			}
		}

		public int InputTypeId
		{
			get
			{
				return this.m_inputTypeId;
			}
			set
			{
				this.m_inputTypeId = value;
			}
		}

		public OutputFormats OutputFormat
		{
			get
			{
				return this.m_outputFormat;
			}
			set
			{
				this.m_outputFormat = value;
			}
		}

		public int OutputStringMaxSize
		{
			get
			{
				return this.m_outputStringMaxSize;
			}
			set
			{
				this.m_outputStringMaxSize = value;
			}
		}

		public int TimeoutSeconds
		{
			get
			{
				return this.m_timeoutSeconds;
			}
			set
			{
				this.m_timeoutSeconds = value;
			}
		}

		public string AlphabetLocation
		{
			get
			{
				return this.m_alphabetLocation;
			}
			set
			{
				this.m_alphabetLocation = value;
			}
		}

		public string AfterHit
		{
			get
			{
				return this.m_afterHit;
			}
			set
			{
				this.m_afterHit = value;
			}
		}

		public string BaseHRef
		{
			get
			{
				return this.m_baseHRef;
			}
			set
			{
				this.m_baseHRef = value;
			}
		}

		public string BeforeHit
		{
			get
			{
				return this.m_beforeHit;
			}
			set
			{
				this.m_beforeHit = value;
			}
		}

		public string DocTypeTag
		{
			get
			{
				return this.m_docTypeTag;
			}
			set
			{
				this.m_docTypeTag = value;
			}
		}

		public string Footer
		{
			get
			{
				return this.m_footer;
			}
			set
			{
				this.m_footer = value;
			}
		}

		public string Header
		{
			get
			{
				return this.m_header;
			}
			set
			{
				this.m_header = value;
			}
		}

		public string HtmlHead
		{
			get
			{
				return this.m_htmlHead;
			}
			set
			{
				this.m_htmlHead = value;
			}
		}

		public string IndexRetrievedFrom
		{
			get
			{
				return this.m_indexRetrievedFrom;
			}
			set
			{
				this.m_indexRetrievedFrom = value;
			}
		}

		/// <summary>
		/// Keeps the managed IndexCache referenced alongside its raw pointer, so the pointer
		/// Execute passes belongs to an object this converter still holds. Null clears both.
		/// </summary>
		public unsafe void SetIndexCache(IndexCache aCache)
		{
			this.m_pObjIndexCache = aCache;
			if (aCache != null)
			{
				this.m_pIndexCache = aCache.getImplementation();
				return;
			}
			this.m_pIndexCache = null;
		}

		public string InputFields
		{
			get
			{
				return this.m_inputFields;
			}
			set
			{
				this.m_inputFields = value;
			}
		}

		public string InputFile
		{
			get
			{
				return this.m_inputFile;
			}
			set
			{
				this.m_inputFile = value;
			}
		}

		public string InputText
		{
			get
			{
				return this.m_inputText;
			}
			set
			{
				this.m_inputText = value;
			}
		}

		public byte[] InputBytes
		{
			get
			{
				return this.m_inputBytes;
			}
			set
			{
				this.m_inputBytes = value;
			}
		}

		public Stream InputStream
		{
			get
			{
				return this.m_inputStream;
			}
			set
			{
				this.m_inputStream = value;
			}
		}

		public int[] Hits
		{
			get
			{
				return this.m_hits;
			}
			set
			{
				this.m_hits = value;
			}
		}

		public string[] HitsByWord
		{
			get
			{
				return this.m_hitsByWord;
			}
			set
			{
				this.m_hitsByWord = value;
			}
		}

		public string OutputFile
		{
			get
			{
				return this.m_outputFile;
			}
			set
			{
				this.m_outputFile = value;
			}
		}

		/// <summary>
		/// Filled by Execute only when OutputToString is true; otherwise it keeps whatever it held
		/// before.
		/// </summary>
		public string OutputString
		{
			get
			{
				return this.m_outputString;
			}
			set
			{
				this.m_outputString = value;
			}
		}

		public JobErrorInfo Errors
		{
			get
			{
				return this.m_errors;
			}
			set
			{
				this.m_errors = value;
			}
		}

		/// <summary>
		/// Overwritten by each Execute with the type the engine detected.
		/// </summary>
		public TypeId DetectedTypeId
		{
			get
			{
				return this.m_detectedTypeId;
			}
			set
			{
				this.m_detectedTypeId = value;
			}
		}

		public ExtractionOptions ExtractionOptions
		{
			get
			{
				return this.m_extractionOptions;
			}
			set
			{
				this.m_extractionOptions = value;
			}
		}

		/// <summary>
		/// Allocates the native job only when none exists. If InitFileConvertJob throws,
		/// initialized is still false, so the finally block deletes the raw memory. A null
		/// allocation leaves the job null.
		/// </summary>
		private unsafe void makeJob()
		{
			if (this.m_convertJob == null)
			{
				CInternalApiConvertJob* memory = (CInternalApiConvertJob*)Module1.AllocateRaw(4792UL);
				bool initialized = false;
				CInternalApiConvertJob* job;
				try
				{
					if (memory != null)
					{
						job = Module1.InitFileConvertJob(memory);
					}
					else
					{
						job = null;
					}
					initialized = true;
				}
				finally
				{
					if (!initialized)
					{
						Module1.delete(memory, 4792UL);
					}
				}
				this.m_convertJob = (DFileConvertJob*)job;
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// DisposableObject calls this at most once, on either dispose path, to free the native
		/// job.
		/// </summary>
		protected override void DisposeUnmanagedItems()
		{
			this.freeJob();
		}

		/// <summary>
		/// The try/finally makes base.Dispose(true) run, and so free the native job, even if
		/// OnDestroy throws.
		/// </summary>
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

		private bool m_outputToString;

		private ConvertFlags m_flags;

		private int m_inputDocId;

		private int m_inputTypeId;

		private OutputFormats m_outputFormat;

		private int m_outputStringMaxSize;

		private int m_timeoutSeconds;

		private string m_alphabetLocation;

		private string m_afterHit;

		private string m_baseHRef;

		private string m_beforeHit;

		private string m_docTypeTag;

		private string m_footer;

		private string m_header;

		private string m_htmlHead;

		private string m_indexRetrievedFrom;

		private string m_inputFields;

		private string m_inputFile;

		private string m_inputText;

		private byte[] m_inputBytes;

		private Stream m_inputStream;

		private int[] m_hits;

		private string[] m_hitsByWord;

		private string m_outputFile;

		private string m_outputString;

		private JobErrorInfo m_errors;

		private TypeId m_detectedTypeId;

		private ExtractionOptions m_extractionOptions;

		/// <summary>
		/// Held only to keep the cache object referenced while m_pIndexCache holds its native
		/// pointer.
		/// </summary>
		private IndexCache m_pObjIndexCache;

		private unsafe dtsIndexCache* m_pIndexCache;

		private unsafe DFileConvertJob* m_convertJob;
	}
}
