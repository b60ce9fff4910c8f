/*
 * Reads the engine version once in the constructor and serves the cached numbers through read-only
 * properties. It implements IDisposable directly, and disposing only lowers the object counter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace evveVan.Engine
{
	public class Server : IDisposable
	{
		public unsafe Server()
		{
			dtsVersionInfo version;
			// The native call fills the version struct before its three fields are copied.
			Module1.dtssVersionEx(&version);
			this.m_majorVersion = version.majorVersion;
			this.m_minorVersion = version.minorVersion;
			this.m_build = version.build;
			ApiObjectCounter.OnCreate(ApiObjectCounter.ApiObjectType.otServer);
		}

		private void OnDestroy()
		{
			ApiObjectCounter.OnDelete(ApiObjectCounter.ApiObjectType.otServer);
		}

		public int MajorVersion
		{
			get
			{
				return this.m_majorVersion;
			}
		}

		public int MinorVersion
		{
			get
			{
				return this.m_minorVersion;
			}
		}

		public int Build
		{
			get
			{
				return this.m_build;
			}
		}

		/// <summary>
		/// Dispose(false) does nothing, so only an explicit Dispose updates the counter.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.OnDestroy();
			}
		}

		public unsafe void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private int m_majorVersion;

		private int m_minorVersion;

		private int m_build;
	}
}
