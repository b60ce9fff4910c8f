/*
 * Base for engine jobs that report through a native callback. beginJob marks the job as running,
 * resets the native error info and stores a GCHandle to this object as the callback's data.
 * reportCallBack turns that handle back into the object and calls onMessage. endJob frees the
 * handle, copies the errors into Errors and clears the running flag. ExecuteInThreadImp runs
 * Execute on the thread pool, where IsThreadDoneImp polls it and AbortThread steers it.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Threading;
using System.Threading.Tasks;

namespace evveVan.Engine
{
	public abstract partial class NetJobBase : DisposableObject
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool Execute();

		/// <summary>
		/// If anything in the constructor throws, flag stays false and the finally block disposes
		/// the partly built object.
		/// </summary>
		public unsafe NetJobBase(sbyte* aName)
		{
			this.bExecuting = false;
			bool flag = false;
			try
			{
				this.name = aName;
				this.m_errors = new JobErrorInfo();
				this.pJob = null;
				this.pOptions = null;
				dtsErrorInfo* ptr = (dtsErrorInfo*)Module1.AllocateRaw(120UL);
				bool flag2 = false;
				dtsErrorInfo* errorInfo;
				try
				{
					if (ptr != null)
					{
						errorInfo = Module1.InitErrorInfo(ptr, 100, 8192);
					}
					else
					{
						errorInfo = null;
					}
					flag2 = true;
				}
				finally
				{
					if (!flag2)
					{
						Module1.delete(ptr, 120UL);
					}
				}
				this.pErrorInfo = errorInfo;
				GC.KeepAlive(this);
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		private void OnDestroy()
		{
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

		[return: MarshalAs(UnmanagedType.U1)]
		private bool SetExecuting([MarshalAs(UnmanagedType.U1)] bool v)
		{
			bool result = true;
			// Under the lock, a request to start fails when the job is already executing, while a
			// request to stop always succeeds. For example, with two beginJob calls, the second
			// gets false.
			Monitor.Enter(this);
			if (v && this.bExecuting)
			{
				result = false;
			}
			else
			{
				this.bExecuting = v;
			}
			Monitor.Exit(this);
			return result;
		}

		protected unsafe void reportError(sbyte* s)
		{
			dtsErrorInfo* ptr = this.pErrorInfo;
			if (ptr != null)
			{
				Module1.AddError(ptr, -1, s, 0L, 0L);
			}
			GC.KeepAlive(this);
		}

		protected void ExecuteInThreadImp()
		{
			this.bDone = false;
			this.executingDelegate = new NetJobBase.ExecuteDelegate(this.Execute);
			this.asrExecutingResult = Task.Run(() => this.executingDelegate());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected bool IsThreadDoneWaitImp(int millisecondsToWait)
		{
			IAsyncResult result = this.asrExecutingResult;
			if (result != null)
			{
				result.AsyncWaitHandle.WaitOne(millisecondsToWait);
			}
			// Returns bDone, which only endJob sets to true, so a task that ends without reaching
			// endJob still reads as not done.
			return this.bDone;
		}

		protected void AbortThread(AbortValue abortValue)
		{
			// Once the job is done, the value is ignored. Otherwise onMessage returns it at the
			// next dtsnCheckForAbort message, and endJob resets it to Continue.
			if (!this.bDone)
			{
				this.abortValue = abortValue;
			}
		}

		protected unsafe void freeJob()
		{
			DJobBase* job = this.pJob;
			if (job != null)
			{
				// Once the handle is freed, the report data is invalid, so no callback may arrive
				// after this point.
				GCHandle.FromIntPtr(job->reportData).Free();
				Module1.delete(job, 16UL);
				this.pJob = null;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected unsafe bool beginJob(dtsReportCallback* callback)
		{
			if (!this.SetExecuting(true))
			{
				return false;
			}
			this.bDone = false;
			Module1.DestroyErrorInfo(this.pErrorInfo);
			Module1.InitErrorInfo(this.pErrorInfo, 100, 8192);
			// The handle keeps this object alive while the engine holds it as report data.
			DJobBase* job = (DJobBase*)Module1.AllocateRaw(16UL);
			job->reportData = GCHandle.ToIntPtr(GCHandle.Alloc(this));
			this.pJob = job;
			callback->pReportCallBack = &NetJobBase.reportCallBack;
			callback->pReportData = job->reportData;
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected unsafe bool endJob()
		{
			// freeJob runs first, so the handle is released before the executing flag is cleared
			// and another beginJob can allocate a new one.
			this.freeJob();
			this.m_errors.SetErrors(this.pErrorInfo);
			this.abortValue = AbortValue.Continue;
			this.bDone = true;
			this.SetExecuting(false);
			GC.KeepAlive(this);
			return this.m_errors.Count == 0;
		}

		private unsafe static int reportCallBack(IntPtr data, dtsMessage* m)
		{
			return ((NetJobBase)GCHandle.FromIntPtr(data).Target).onMessage(m);
		}

		protected unsafe virtual int onMessage(dtsMessage* m)
		{
			Module1.ReportToErrorInfo((IntPtr)this.pErrorInfo, m);
			// Every message goes into the error info. Only abort checks get a non-zero answer,
			// which is the current abortValue.
			return (m->command == (int)MessageCode.dtsnCheckForAbort) ? (int)this.abortValue : 0;
		}

		protected unsafe override void DisposeUnmanagedItems()
		{
			this.freeJob();
			DOptions* options = this.pOptions;
			if (options != null)
			{
				Module1.DestroyOptions(options);
				Module1.delete(options, 7896UL);
				this.pOptions = null;
			}
			dtsErrorInfo* ptr = this.pErrorInfo;
			if (ptr != null)
			{
				Module1.DestroyErrorInfo(ptr);
				Module1.delete(ptr, 120UL);
				this.pErrorInfo = null;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected bool IsThreadDoneImp()
		{
			return this.IsThreadDoneWaitImp(0);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			base.Dispose(false);
		}

		private JobErrorInfo m_errors;

		private unsafe sbyte* name;

		private unsafe DJobBase* pJob;

		private unsafe DOptions* pOptions;

		private bool bExecuting;

		private bool bDone;

		private unsafe dtsErrorInfo* pErrorInfo;

		private IAsyncResult asrExecutingResult;

		private NetJobBase.ExecuteDelegate executingDelegate;

		private AbortValue abortValue;

		[return: MarshalAs(UnmanagedType.U1)]
		public delegate bool ExecuteDelegate();
	}
}
