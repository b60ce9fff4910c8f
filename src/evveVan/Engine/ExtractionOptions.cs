/*
 * Settings bag for attachment extraction during file conversion. FileConverter.Execute copies
 * Flags as an int and each string as a UTF-8 copy into the native job; a null string becomes a
 * null pointer.
 */
using System;

namespace evveVan.Engine
{
	public class ExtractionOptions
	{
		/// <summary>
		/// Zero means no extraction flag bits are set, and all strings start null.
		/// </summary>
		public ExtractionOptions()
		{
			this.m_flags = 0;
		}

		public ExtractionOptionsFlags Flags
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

		/// <summary>
		/// Stored as given; the path is neither checked nor created here.
		/// </summary>
		public string OutputLocation
		{
			get
			{
				return this.m_outputLocation;
			}
			set
			{
				this.m_outputLocation = value;
			}
		}

		public string OutputReference
		{
			get
			{
				return this.m_outputReference;
			}
			set
			{
				this.m_outputReference = value;
			}
		}

		public string OutputFileListName
		{
			get
			{
				return this.m_outputFileListName;
			}
			set
			{
				this.m_outputFileListName = value;
			}
		}

		public string FilenamePrefix
		{
			get
			{
				return this.m_filenamePrefix;
			}
			set
			{
				this.m_filenamePrefix = value;
			}
		}

		public string UnnamedAttachmentLinkText
		{
			get
			{
				return this.m_unnamedAttachmentLinkText;
			}
			set
			{
				this.m_unnamedAttachmentLinkText = value;
			}
		}

		/// <summary>
		/// Passed through as a single string, with no splitting or checking here.
		/// </summary>
		public string AllowedExtensions
		{
			get
			{
				return this.m_allowedExtensions;
			}
			set
			{
				this.m_allowedExtensions = value;
			}
		}

		public string DefaultExtension
		{
			get
			{
				return this.m_defaultExtension;
			}
			set
			{
				this.m_defaultExtension = value;
			}
		}

		private ExtractionOptionsFlags m_flags;

		private string m_outputLocation;

		private string m_outputReference;

		private string m_outputFileListName;

		private string m_filenamePrefix;

		private string m_unnamedAttachmentLinkText;

		private string m_allowedExtensions;

		private string m_defaultExtension;
	}
}
