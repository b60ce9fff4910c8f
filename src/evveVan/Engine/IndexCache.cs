/*
 * Owns one native index cache. The constructor allocates a small holder and stores in it the cache
 * handle from dtsIndexCache_Alloc, and FileConverter gets the holder through getImplementation.
 * Option setters push both times to the engine at once, and status getters query the engine on
 * every read. The holder is freed by whichever dispose path reaches it first.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace evveVan.Engine
{
	public partial class IndexCache : DisposableObject
	{
		public unsafe IndexCache(int maxCount)
		{
			this.m_maxCount = maxCount;
			this.pCache = (dtsIndexCache*)Module1.AllocateRaw(16UL);
			// maxCount is forwarded unchanged and also kept for MaxCount.
			this.pCache->cache = Module1.dtsIndexCache_Alloc(maxCount, 0);
			ApiObjectCounter.OnCreate(ApiObjectCounter.ApiObjectType.otIndexCache);
		}

		private void OnDestroy()
		{
			// Called here directly and again through base.Dispose(true). The second call finds
			// pCache null and does nothing.
			this.DisposeUnmanagedItems();
			ApiObjectCounter.OnDelete(ApiObjectCounter.ApiObjectType.otIndexCache);
		}

		public int MaxCount
		{
			get
			{
				return this.m_maxCount;
			}
		}

		public int AutoReopenTime
		{
			get
			{
				return this.m_autoReopenTime;
			}
			set
			{
				this.m_autoReopenTime = value;
				// Sends both times together, so setting AutoReopenTime also resends the current
				// AutoCloseTime.
				this.updateOptions();
			}
		}

		public int AutoCloseTime
		{
			get
			{
				return this.m_autoCloseTime;
			}
			set
			{
				this.m_autoCloseTime = value;
				this.updateOptions();
			}
		}

		public int OpenIndexCount
		{
			get
			{
				// Every read makes a native status call and refreshes all three counters, not just
				// this one.
				this.updateStatus();
				return this.m_openIndexCount;
			}
		}

		public int InUseCount
		{
			get
			{
				this.updateStatus();
				return this.m_inUseCount;
			}
		}

		public int HitCount
		{
			get
			{
				this.updateStatus();
				return this.m_hitCount;
			}
		}

		public unsafe dtsIndexCache* getImplementation()
		{
			return this.pCache;
		}

		protected unsafe void updateOptions()
		{
			// Only the two time fields are set before the struct's address is passed.
			dtsIndexCacheOptions options;
			options.autoReopenTime = this.m_autoReopenTime;
			options.autoCloseTime = this.m_autoCloseTime;
			Module1.dtsIndexCache_SetOptions(this.pCache->cache, &options);
			GC.KeepAlive(this);
		}

		protected unsafe void updateStatus()
		{
			dtsIndexCacheStatus status;
			Module1.dtsIndexCache_GetStatus(this.pCache->cache, &status);
			this.m_openIndexCount = status.openIndexCount;
			this.m_inUseCount = status.inUseCount;
			this.m_hitCount = status.hitCount;
			GC.KeepAlive(this);
		}

		protected unsafe override void DisposeUnmanagedItems()
		{
			dtsIndexCache* ptr = this.pCache;
			if (ptr != null)
			{
				Module1.FreeIndexCache(ptr, 1U);
				this.pCache = null;
			}
		}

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

		protected int m_maxCount;

		protected int m_autoReopenTime;

		protected int m_autoCloseTime;

		protected int m_inUseCount;

		protected int m_hitCount;

		protected int m_openIndexCount;

		protected unsafe dtsIndexCache* pCache;
	}
}
