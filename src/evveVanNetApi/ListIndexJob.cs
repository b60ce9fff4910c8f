using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace evveVan.Engine
{
	#region List index job
    /// <summary>The evveVan.Engine.ListIndexJob class that is used to extract a list of item that had been indexed</summary>
	public class ListIndexJob : NetJobBase
	{
        /// <summary>Path to index</summary>
		public String		IndexPath
		{ get { return	mIndexPath	; }
			// Setters only store values. Nothing reaches the engine until Execute copies them into
			// the job struct.
			set { mIndexPath=		value	; }}
		private
		System.String		mIndexPath		;
        /// <summary>Name of the file to which to output the list (when OutputToString is false)</summary>
		public String		OutputFile
		{ get { return	mOutputFile	; }
			set { mOutputFile=		value	; }}
		private
		System.String		mOutputFile		;
        /// <summary>If OutputToString is true than this property can be accessed after job completes</summary>
        ///         <remarks>Example: ListJob.IndexPath = "d:\temp\newidx"
        ///    ListJob.OutputToString = true ; 
        ///    ListJob.OutputStringMaxSize = 20000000;
        ///    ListJob.ListIndexFlags = evveVan.Engine.ListIndexFlags.Folders;  
        ///    ListJob.ToMatch = "*";  
        ///    ListJob.Execute() ; 
        ///    // Work with folders array. It containes full directory name a d:\temp\newidx on each cell. 
        ///    var folders = ListJob.OutputString.Split(new String[]{ListJob.OutputStringSeparator},
        ///    StringSplitOptions.RemoveEmptyEntries );
        ///</remarks>
		public String		OutputString
		{ get { return	mOutputString	; }
			set { mOutputString=	value	; }}
		private
		System.String		mOutputString	;
        /// <summary>Set OutputToString to true if you want to output the list to a string. (Instead of outputting to a file)</summary>
        ///         <remarks>Example: ListJob.IndexPath = "d:\temp\newidx"
        ///    ListJob.OutputToString = true ; 
        ///    ListJob.OutputStringMaxSize = 20000000;
        ///    ListJob.ListIndexFlags = evveVan.Engine.ListIndexFlags.Folders;  
        ///    ListJob.ToMatch = "*";  
        ///    ListJob.Execute() ; 
        ///    // Work with folders array. It containes full directory name a d:\temp\newidx on each cell. 
        ///    var folders = ListJob.OutputString.Split(new String[]{ListJob.OutputStringSeparator},
        ///    StringSplitOptions.RemoveEmptyEntries );
        ///</remarks>
		public bool			OutputToString
		{
			[return: MarshalAs(UnmanagedType.U1)]get
			{ return   mOutputToString; }
			[param: MarshalAs(UnmanagedType.U1)]set
			{ mOutputToString=      value; }
		}
		private
bool mOutputToString;
        /// <summary>Set ToMatch to match file names that are included in the output list</summary>
        ///         <remarks>Example: ListJob.IndexPath = "d:\temp\newidx"
        ///    ListJob.OutputToString = true ; 
        ///    ListJob.OutputStringMaxSize = 20000000;
        ///    ListJob.ListIndexFlags = evveVan.Engine.ListIndexFlags.Folders;  
        ///    ListJob.ToMatch = "*";  
        ///    ListJob.Execute() ; 
        ///    // Work with folders array. It containes full directory name a d:\temp\newidx on each cell. 
        ///    var folders = ListJob.OutputString.Split(new String[]{ListJob.OutputStringSeparator},
        ///    StringSplitOptions.RemoveEmptyEntries );
        ///</remarks>
		public String		ToMatch
		{ get { return	mToMatch	; }
			set { mToMatch=			value	; }}
		private
		System.String		mToMatch		;
        /// <summary>Flags to determine job behavior</summary>
        ///         <remarks>Example: ListJob.IndexPath = "d:\temp\newidx"
        ///    ListJob.OutputToString = true ; 
        ///    ListJob.OutputStringMaxSize = 20000000;
        ///    ListJob.ListIndexFlags = evveVan.Engine.ListIndexFlags.Folders;  
        ///    ListJob.ToMatch = "*";  
        ///    ListJob.Execute() ; 
        ///    // Work with folders array. It containes full directory name a d:\temp\newidx on each cell. 
        ///    var folders = ListJob.OutputString.Split(new String[]{ListJob.OutputStringSeparator},
        ///    StringSplitOptions.RemoveEmptyEntries );
        ///</remarks>
		public ListIndexFlags	ListIndexFlags
		{ get { return	mListIndexFlags	; }
			set { mListIndexFlags=	value	; }}
		private
		evveVan.Engine.ListIndexFlags		mListIndexFlags	;
        /// <summary>Memory to be allocated for OutputString. The memory for output string is allocated in the same process address space as the calling program. </summary>
        ///         <remarks>Example: ListJob.IndexPath = "d:\temp\newidx"
        ///    ListJob.OutputToString = true ; 
        ///    ListJob.OutputStringMaxSize = 20000000;
        ///    ListJob.ListIndexFlags = evveVan.Engine.ListIndexFlags.Folders;  
        ///    ListJob.ToMatch = "*";  
        ///    ListJob.Execute() ; 
        ///    // Work with folders array. It containes full directory name a d:\temp\newidx on each cell. 
        ///    var folders = ListJob.OutputString.Split(new String[]{ListJob.OutputStringSeparator},
        ///    StringSplitOptions.RemoveEmptyEntries );
        ///</remarks>
		public int			OutputStringMaxSize
		{ get { return	mOutputStringMaxSize	; }
			set { mOutputStringMaxSize=	value	; }}
		private
		System.Int32		mOutputStringMaxSize	;


		private void OnDestroy ()
		{
		}	//	OnDestroy

		/// <summary>Creates a list index job</summary>
		public unsafe ListIndexJob ()
			: base ( ( sbyte * ) Unsafe.AsPointer ( ref MemoryMarshal.GetReference ( "ListIndexJob"u8 ) ) )
		{
			// Balanced by OnDelete in Dispose(true). A job that is only finalized never decrements
			// the counter.
			ApiObjectCounter.OnCreate ( ApiObjectCounter.ApiObjectType.otListIndexJob
			)				            ;
		}

		/// <summary>Write the list of the index's words, files or fields</summary>
		/// <returns>True if the job reported no error</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool Execute ()
		{
			// Zero-initialised, so the output string pointer starts null and unset fields stay 0.
			dtsListIndexJob	job	=	default ( dtsListIndexJob )	;
			// Returns before any allocation, so there is nothing to free.
			if ( ! beginJob ( & job . callback ) )
			{	return false	;
			}
			// These buffers stay alive until the engine call has returned.
			List<IntPtr> strings	=	new List<IntPtr> ()	;
			job . indexPath				=	Converters.MakeUtf8 ( mIndexPath	,	strings )	;
			job . outputFile			=	Converters.MakeUtf8 ( mOutputFile	,	strings )	;
			job . toMatch				=	Converters.MakeUtf8 ( mToMatch	,	strings )	;
			job . listIndexFlags		=	( int ) mListIndexFlags	;
			job . outputToString		=	mOutputToString	?	1	:	0	;
			// Passed to the engine as given, with no check for zero or negative values.
			job . outputStringMaxSize	=	mOutputStringMaxSize	;
			short result	=	0	;
			Module1.dtssListIndex ( & job	,	& result )	;
			// OutputString is replaced only when OutputToString was set. Otherwise it keeps
			// whatever it held before, whether set by a caller or left by an earlier run.
			if ( mOutputToString )
			{	mOutputString	=	Converters.TakeEngineString ( job . outputString )	;
			}
			// Freed only after the engine call has returned and its output has been read.
			Converters.FreeAll ( strings )	;
			return endJob ()	;
		}



		/// <summary>Start the list indexes job in the separate execution thread</summary>
		public void ExecuteInThread ()
		{	ExecuteInThreadImp ();
		}
		/// <summary>Check if the thread execution is done</summary>
		/// <returns>True if the thread is done and not indexing, false otherwise</returns>
        ///         <remarks>Example: ListJob.IndexPath = "d:\temp\newidx"
        ///    ListJob.OutputToString = true ; 
        ///    ListJob.OutputStringMaxSize = 20000000;
        ///    ListJob.ListIndexFlags = evveVan.Engine.ListIndexFlags.Folders;  
        ///    ListJob.ToMatch = "*";  
        ///    ListJob.Execute() ; 
        ///    // Work with folders array. It containes full directory name a d:\temp\newidx on each cell. 
        ///    var folders = ListJob.OutputString.Split(new String[]{ListJob.OutputStringSeparator},
        ///    StringSplitOptions.RemoveEmptyEntries );
        ///</remarks>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsThreadDoneWait ( int millisecondsToWait )
		{
			// No results flag is checked here. Execute has already stored OutputString before it
			// returns.
			return IsThreadDoneWaitImp ( millisecondsToWait );
		}
		/// <summary>Abort current List indexes job</summary>
		/// <remarks>By using this you undertake full responsibility for not compromising integrity of the index</remarks>
		public void AbortThread ()
		{	AbortThread ( evveVan.Engine.AbortValue.Cancel );
		}
		/// <summary>evveVan .NET wrapper specific method required by C++ wrapper classes</summary>
		protected override void DisposeUnmanagedItems ()
		{	base	 . DisposeUnmanagedItems	();
		}

		/// <summary>evveVan .NET wrapper specific actions to finish handling dispose</summary>
		/// <param name="disposing">If true, the method has been called directly or indirectly by a user's code</param>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose 
			( [MarshalAs(UnmanagedType.U1)] bool disposing )
		{
			// The counter is decremented only on this path. The finally still runs the base
			// disposal if that call throws.
			if ( disposing )
			{
				try
				{
					ApiObjectCounter.OnDelete ( ApiObjectCounter.ApiObjectType.otListIndexJob
					)				            ;
				}
				finally
				{	base . Dispose ( true )	;
				}
			}
			else
			{
				base . Dispose ( false )	;
			}	
		}	//	Dispose
	}
	#endregion

}
