/*
 * Abstract source of documents. A subclass implements Rewind and GetNextDoc to step through its
 * documents and fills the Doc properties to describe the current one. Each property only stores
 * and returns its value, and nothing links them, so keeping them consistent for the current
 * document is left to whoever sets them. Content can arrive as DocText, DocStream or DocBytes,
 * with HaveDocBytes kept as a separate flag.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace evveVan.Engine
{
	public abstract class DataSource
	{
		/// <summary>
		/// MarshalAs U1 makes the returned bool a single byte when the method is reached from
		/// native code. The same applies to the other bool members here.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool Rewind();

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool GetNextDoc();

		public string DocName
		{
			get
			{
				return this.m_docName;
			}
			set
			{
				this.m_docName = value;
			}
		}

		public bool DocIsFile
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_docIsFile;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.m_docIsFile = value;
			}
		}

		public string DocDisplayName
		{
			get
			{
				return this.m_docDisplayName;
			}
			set
			{
				this.m_docDisplayName = value;
			}
		}

		/// <summary>
		/// Typed as ValueType, so the date is stored boxed. Any value type, or null, is accepted
		/// without a check.
		/// </summary>
		public ValueType DocModifiedDate
		{
			get
			{
				return this.m_docModifiedDate;
			}
			set
			{
				this.m_docModifiedDate = value;
			}
		}

		public ValueType DocCreatedDate
		{
			get
			{
				return this.m_docCreatedDate;
			}
			set
			{
				this.m_docCreatedDate = value;
			}
		}

		public string DocText
		{
			get
			{
				return this.m_docText;
			}
			set
			{
				this.m_docText = value;
			}
		}

		public string DocFields
		{
			get
			{
				return this.m_docFields;
			}
			set
			{
				this.m_docFields = value;
			}
		}

		public int DocId
		{
			get
			{
				return this.m_docId;
			}
			set
			{
				this.m_docId = value;
			}
		}

		public int DocWordCount
		{
			get
			{
				return this.m_docWordCount;
			}
			set
			{
				this.m_docWordCount = value;
			}
		}

		public int DocTypeId
		{
			get
			{
				return this.m_docTypeId;
			}
			set
			{
				this.m_docTypeId = value;
			}
		}

		/// <summary>
		/// WasDocError and DocError are independent: setting one does not change the other.
		/// </summary>
		public bool WasDocError
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_wasDocError;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.m_wasDocError = value;
			}
		}

		public string DocError
		{
			get
			{
				return this.m_docError;
			}
			set
			{
				this.m_docError = value;
			}
		}

		public Stream DocStream
		{
			get
			{
				return this.m_docStream;
			}
			set
			{
				this.m_docStream = value;
			}
		}

		/// <summary>
		/// Read on its own; it is not derived from whether DocBytes is null.
		/// </summary>
		public bool HaveDocBytes
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_haveDocBytes;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.m_haveDocBytes = value;
			}
		}

		public byte[] DocBytes
		{
			get
			{
				return this.m_docBytes;
			}
			set
			{
				this.m_docBytes = value;
			}
		}

		private string m_docName;

		private bool m_docIsFile;

		private string m_docDisplayName;

		private ValueType m_docModifiedDate;

		private ValueType m_docCreatedDate;

		private string m_docText;

		private string m_docFields;

		private int m_docId;

		private int m_docWordCount;

		private int m_docTypeId;

		private bool m_wasDocError;

		private string m_docError;

		private Stream m_docStream;

		private bool m_haveDocBytes;

		private byte[] m_docBytes;
	}
}
