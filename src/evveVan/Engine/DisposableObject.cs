/*
 * Base class that splits cleanup into a managed part and an unmanaged part, which subclasses
 * supply by overriding the two virtual hooks. Dispose() runs both and suppresses finalization,
 * while Dispose(false) runs only the unmanaged part.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace evveVan.Engine
{
	public class DisposableObject : IDisposable
	{
		public DisposableObject()
		{
			this.m_bDisposedManaged = false;
			this.m_bDisposedUnmanaged = false;
		}

		private void OnDestroy()
		{
			this.CallDisposeManagedItems();
			this.CallDisposeUnmanagedItems();
		}

		private void OnFinalize()
		{
			this.CallDisposeUnmanagedItems();
		}

		protected virtual void DisposeManagedItems()
		{
		}

		protected virtual void DisposeUnmanagedItems()
		{
		}

		/// <summary>
		/// The flag is set before the hook runs, so each hook runs at most once, even if it throws
		/// or Dispose is called again.
		/// </summary>
		private void CallDisposeManagedItems()
		{
			if (!this.m_bDisposedManaged)
			{
				this.m_bDisposedManaged = true;
				this.DisposeManagedItems();
			}
		}

		private void CallDisposeUnmanagedItems()
		{
			if (!this.m_bDisposedUnmanaged)
			{
				this.m_bDisposedUnmanaged = true;
				this.DisposeUnmanagedItems();
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.CallDisposeManagedItems();
				this.CallDisposeUnmanagedItems();
				return;
			}
			this.CallDisposeUnmanagedItems();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private bool m_bDisposedManaged;

		private bool m_bDisposedUnmanaged;
	}
}
