/*
 * Managed copy of a job's error list. SetErrors copies a message, two arguments and a code for
 * each error out of the native error info, so the lists stay valid after the native struct is
 * freed or reused. Lookups by index return null, or 0 for codes, when the index is at or past
 * Count.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace evveVan.Engine
{
	public class JobErrorInfo : DisposableObject
	{
		public JobErrorInfo()
		{
		}

		public int Count
		{
			get
			{
				return this.m_count;
			}
			set
			{
				this.m_count = value;
			}
		}

		public string Message(int iWhichError)
		{
			if (iWhichError >= this.m_count)
			{
				GC.KeepAlive(this);
				return null;
			}
			// Before SetErrors runs, the tables are null. With Count at 0, every index takes the
			// early return, so the tables are not touched.
			string result = this.MessageTable[iWhichError];
			GC.KeepAlive(this);
			return result;
		}

		public int Code(int iWhichError)
		{
			if (iWhichError >= this.m_count)
			{
				return 0;
			}
			return this.MessageCodeTable[iWhichError];
		}

		public string Arg1(int iWhichError)
		{
			if (iWhichError >= this.m_count)
			{
				GC.KeepAlive(this);
				return null;
			}
			string result = this.Arg1Table[iWhichError];
			GC.KeepAlive(this);
			return result;
		}

		public string Arg2(int iWhichError)
		{
			if (iWhichError >= this.m_count)
			{
				GC.KeepAlive(this);
				return null;
			}
			string result = this.Arg2Table[iWhichError];
			GC.KeepAlive(this);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasErrorCode(ErrorCodes aCode)
		{
			// Scans the first Count codes in order and returns at the first match.
			int i = 0;
			int count = this.m_count;
			if (0 < count)
			{
				int[] messageCodeTable = this.MessageCodeTable;
				do
				{
					if (messageCodeTable[i] == (int)aCode)
					{
						return true;
					}
					i++;
				}
				while (i < count);
			}
			return false;
		}

		internal unsafe void SetErrors(dtsErrorInfo* info)
		{
			int count = info->count;
			this.MessageTable = new StringCollection();
			this.Arg1Table = new StringCollection();
			this.Arg2Table = new StringCollection();
			// Fresh collections each time, so a second call replaces the lists rather than
			// appending to them.
			this.MessageCodeTable = new int[count];
			for (int i = 0; i < count; i++)
			{
				this.MessageTable.Add(Converters.MakeNetString(info->messages[i]));
				this.Arg1Table.Add(Converters.MakeNetString(info->args1[i]));
				this.Arg2Table.Add(Converters.MakeNetString(info->args2[i]));
				this.MessageCodeTable[i] = info->codes[i];
			}
			// Count is set only after the tables are filled.
			this.m_count = count;
			GC.KeepAlive(this);
		}

		private int m_count;

		protected StringCollection MessageTable;

		protected StringCollection Arg1Table;

		protected StringCollection Arg2Table;

		protected int[] MessageCodeTable;
	}
}
