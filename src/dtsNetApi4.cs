/*
 * Bridges managed code and native engine structures through raw pointers. Most native structs here
 * begin with an int size field or a 64-bit slot at offset 0. The sized copy helpers read that size
 * field. The handle helpers treat the first eight bytes either as a native pointer or as a
 * GCHandle to a managed object (byte[], Stream, IndexFileInfo, IndexProgressInfo,
 * IIndexStatusHandler, DataSource). A GCHandle slot is filled by Create or CreateNull, retargeted
 * by Assign or Set, duplicated by Copy into a second handle, and released and zeroed by Free.
 * Search filters get a native handle from dtsSF_Alloc when first needed and release it with
 * dtsSF_Free, and the callback methods here have empty bodies or return 0.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using evveVan.Engine;

internal partial class Module1
{
	/// <summary>
	/// Copies a struct whose first int holds its byte size, so copies work between layouts of
	/// different sizes. A zero size on either side is read as defaultSize, and only the smaller of
	/// the two sizes is copied. Example: dest size 0, default 200, source size 160 gives destSize
	/// 200, sourceSize 160 and copySize 160.
	/// </summary>
	internal unsafe static void CopySearchResultsItemSized(dtsSearchResultsItem* dest, dtsSearchResultsItem* source, int defaultSize)
	{
		// Saved before the copy because memmove overwrites the first int with the source's size.
		// Restoring it afterwards keeps dest describing its own buffer, and a zero stays zero.
		int savedSize = *(int*)dest;
		int destSize = (savedSize == 0) ? defaultSize : savedSize;
		int sourceSize = (*(int*)source == 0) ? defaultSize : *(int*)source;
		// Taking the minimum keeps the copy inside both buffers, as far as their size fields are
		// right.
		long copySize = Math.Min((long)destSize, (long)sourceSize);
		Module1.memmove(dest, source, (ulong)copySize);
		*(int*)dest = savedSize;
	}

	/// <summary>
	/// Same size-header copy as CopySearchResultsItemSized, applied to dtsExtractionOptions.
	/// </summary>
	internal unsafe static void CopyExtractionOptionsSized(dtsExtractionOptions* dest, dtsExtractionOptions* source, int defaultSize)
	{
		int savedSize = *(int*)dest;
		int destSize = (savedSize == 0) ? defaultSize : savedSize;
		int sourceSize = (*(int*)source == 0) ? defaultSize : *(int*)source;
		long copySize = Math.Min((long)destSize, (long)sourceSize);
		Module1.memmove(dest, source, (ulong)copySize);
		*(int*)dest = savedSize;
	}

	/// <summary>
	/// Same size-header copy, applied to dtsOutputInfo.
	/// </summary>
	internal unsafe static void CopyOutputInfoSized(dtsOutputInfo* dest, dtsOutputInfo* source, int defaultSize)
	{
		int savedSize = *(int*)dest;
		int destSize = (savedSize == 0) ? defaultSize : savedSize;
		int sourceSize = (*(int*)source == 0) ? defaultSize : *(int*)source;
		long copySize = Math.Min((long)destSize, (long)sourceSize);
		Module1.memmove(dest, source, (ulong)copySize);
		*(int*)dest = savedSize;
	}

	/// <summary>
	/// Same size-header copy, applied to dtsSearchReportJob.
	/// </summary>
	internal unsafe static void CopySearchReportJobSized(dtsSearchReportJob* dest, dtsSearchReportJob* source, int defaultSize)
	{
		int savedSize = *(int*)dest;
		int destSize = (savedSize == 0) ? defaultSize : savedSize;
		int sourceSize = (*(int*)source == 0) ? defaultSize : *(int*)source;
		long copySize = Math.Min((long)destSize, (long)sourceSize);
		Module1.memmove(dest, source, (ulong)copySize);
		*(int*)dest = savedSize;
	}

	/// <summary>
	/// Same size-header copy, applied to dtsCrashHandlerInfo.
	/// </summary>
	internal unsafe static void CopyCrashHandlerInfoSized(dtsCrashHandlerInfo* dest, dtsCrashHandlerInfo* source, int defaultSize)
	{
		int savedSize = *(int*)dest;
		int destSize = (savedSize == 0) ? defaultSize : savedSize;
		int sourceSize = (*(int*)source == 0) ? defaultSize : *(int*)source;
		long copySize = Math.Min((long)destSize, (long)sourceSize);
		Module1.memmove(dest, source, (ulong)copySize);
		*(int*)dest = savedSize;
	}

	/// <summary>
	/// Same size-header copy, applied to dtsIndexInfo.
	/// </summary>
	internal unsafe static void CopyIndexInfoSized(dtsIndexInfo* dest, dtsIndexInfo* source, int defaultSize)
	{
		int savedSize = *(int*)dest;
		int destSize = (savedSize == 0) ? defaultSize : savedSize;
		int sourceSize = (*(int*)source == 0) ? defaultSize : *(int*)source;
		long copySize = Math.Min((long)destSize, (long)sourceSize);
		Module1.memmove(dest, source, (ulong)copySize);
		*(int*)dest = savedSize;
	}

	/// <summary>
	/// Same size-header copy, applied to dtsSearchProgressInfo.
	/// </summary>
	internal unsafe static void CopySearchProgressInfoSized(dtsSearchProgressInfo* dest, dtsSearchProgressInfo* source, int defaultSize)
	{
		int savedSize = *(int*)dest;
		int destSize = (savedSize == 0) ? defaultSize : savedSize;
		int sourceSize = (*(int*)source == 0) ? defaultSize : *(int*)source;
		long copySize = Math.Min((long)destSize, (long)sourceSize);
		Module1.memmove(dest, source, (ulong)copySize);
		*(int*)dest = savedSize;
	}

	/// <summary>
	/// Same size-header copy, applied to dtsUrlEncodeRequest.
	/// </summary>
	internal unsafe static void CopyUrlEncodeRequestSized(dtsUrlEncodeRequest* dest, dtsUrlEncodeRequest* source, int defaultSize)
	{
		int savedSize = *(int*)dest;
		int destSize = (savedSize == 0) ? defaultSize : savedSize;
		int sourceSize = (*(int*)source == 0) ? defaultSize : *(int*)source;
		long copySize = Math.Min((long)destSize, (long)sourceSize);
		Module1.memmove(dest, source, (ulong)copySize);
		*(int*)dest = savedSize;
	}

	/// <summary>
	/// Same size-header copy, applied to dtsAutoUpdateSearchItemRequest.
	/// </summary>
	internal unsafe static void CopyAutoUpdateRequestSized(dtsAutoUpdateSearchItemRequest* dest, dtsAutoUpdateSearchItemRequest* source, int defaultSize)
	{
		int savedSize = *(int*)dest;
		int destSize = (savedSize == 0) ? defaultSize : savedSize;
		int sourceSize = (*(int*)source == 0) ? defaultSize : *(int*)source;
		long copySize = Math.Min((long)destSize, (long)sourceSize);
		Module1.memmove(dest, source, (ulong)copySize);
		*(int*)dest = savedSize;
	}

	/// <summary>
	/// Same size-header copy, applied to dtsIcuStatus.
	/// </summary>
	internal unsafe static void CopyIcuStatusSized(dtsIcuStatus* dest, dtsIcuStatus* source, int defaultSize)
	{
		int savedSize = *(int*)dest;
		int destSize = (savedSize == 0) ? defaultSize : savedSize;
		int sourceSize = (*(int*)source == 0) ? defaultSize : *(int*)source;
		long copySize = Math.Min((long)destSize, (long)sourceSize);
		Module1.memmove(dest, source, (ulong)copySize);
		*(int*)dest = savedSize;
	}

	/// <summary>
	/// Returns the constant 1 and has no other effect.
	/// </summary>
	internal static int GetConstantOne()
	{
		return 1;
	}

	/// <summary>
	/// Forwards the item and both flag ints to eqv unchanged and returns its char pointer as is.
	/// </summary>
	internal unsafe static sbyte* GetItemTitleAsName(dtsSearchResultsItem* item, int fPdfTitleAsName, int fHtmlTitleAsName)
	{
		return Module1.eqv(item, fPdfTitleAsName, fHtmlTitleAsName);
	}

	/// <summary>
	/// Identifies a job thread by a fixed tag in its first int. The pointer comes back only when it
	/// is non-null and that int equals 1986483269; anything else returns null, so callers must
	/// null-check the result.
	/// </summary>
	internal unsafe static DJobThread* AsJobThread(void* pData)
	{
		DJobThread* result;
		if (pData != null && *(int*)pData == 1986483269)
		{
			result = (DJobThread*)pData;
		}
		else
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Hands pData to ezg and reports 0 whatever ezg does.
	/// </summary>
	internal unsafe static uint ReleaseBuffer(void* pData)
	{
		Module1.ezg(pData);
		return 0U;
	}

	/// <summary>
	/// Passes 0 as the second argument to FreeJobThread.
	/// </summary>
	internal unsafe static void ReleaseJobThread(DJobThread* item)
	{
		Module1.FreeJobThread(item, 0);
	}

	/// <summary>
	/// Fills cInfo from cppInfo through InitCrashHandlerInfo and returns cInfo so the call can be
	/// chained.
	/// </summary>
	internal unsafe static DCrashHandlerInfo* CopyCrashHandlerInfo(DCrashHandlerInfo* cInfo, dtsCrashHandlerInfo* cppInfo)
	{
		Module1.InitCrashHandlerInfo(cInfo, cppInfo);
		return cInfo;
	}

	/// <summary>
	/// True when the 64-bit value at the start of the handle is zero, and IsEmptyHandle below runs
	/// the same test. The U1 marshalling returns the bool as one byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsZeroHandle(LongHandle* a)
	{
		return *(long*)a == 0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEmptyHandle(LongHandle* a)
	{
		return *(long*)a == 0L;
	}

	/// <summary>
	/// Teardown goes through DestroyLongHandle, and nothing here zeroes the slot.
	/// </summary>
	internal unsafe static void ReleaseLongHandle(LongHandle* a)
	{
		Module1.DestroyLongHandle(a);
	}

	/// <summary>
	/// Reads the handle's 64-bit value as a dtsSearchFilter pointer with no null or type check.
	/// GetSearchResults and GetSearchResultsValue below do the same for DSearchResults.
	/// </summary>
	internal unsafe static dtsSearchFilter* GetSearchFilter(SearchFilterHandle* a)
	{
		return (dtsSearchFilter*)(*(long*)a);
	}

	internal unsafe static void DisposeFilterHandle(SearchFilterHandle* a)
	{
		Module1.DestroySearchFilterHandle(a);
	}

	internal unsafe static DSearchResults* GetSearchResults(SearchResultsHandle* a)
	{
		return (DSearchResults*)(*(long*)a);
	}

	internal unsafe static DSearchResults* GetSearchResultsValue(SearchResultsHandle* a)
	{
		return (DSearchResults*)(*(long*)a);
	}

	internal unsafe static void DisposeSearchResultsHandle(SearchResultsHandle* a)
	{
		Module1.DestroySearchResultsHandle(a);
	}

	/// <summary>
	/// Frees the native filter held in the first eight bytes, then frees the filter object itself
	/// as an 8-byte block when bit 0 of flags is set. The slot is zeroed before dtsSF_Free, so a
	/// second call finds 0 and skips the free. Returns filter in both cases, so after a call with
	/// bit 0 set it points to released memory.
	/// </summary>
	internal unsafe static void* FreeSearchFilterOwned(dtsSearchFilter* filter, uint flags)
	{
		if (*(long*)filter != 0L)
		{
			ulong handle = (ulong)(*(long*)filter);
			*(long*)filter = 0L;
			Module1.dtsSF_Free((void*)handle);
		}
		if ((flags & 1U) != 0U)
		{
			Module1.delete(filter, 8UL);
		}
		return filter;
	}

	/// <summary>
	/// Releases only the native filter handle and leaves the filter object usable. The zeroed slot
	/// makes AddIndexToFilter allocate a new handle, and ResetSearchFilter below behaves the same
	/// way.
	/// </summary>
	internal unsafe static void ClearSearchFilter(dtsSearchFilter* filter)
	{
		if (*(long*)filter != 0L)
		{
			ulong handle = (ulong)(*(long*)filter);
			*(long*)filter = 0L;
			Module1.dtsSF_Free((void*)handle);
		}
	}

	internal unsafe static void ResetSearchFilter(dtsSearchFilter* filter)
	{
		if (*(long*)filter != 0L)
		{
			ulong handle = (ulong)(*(long*)filter);
			*(long*)filter = 0L;
			Module1.dtsSF_Free((void*)handle);
		}
	}

	/// <summary>
	/// FormatHexNumber writes its text at the start of the PadHexNum buffer, so a plain cast yields
	/// that text.
	/// </summary>
	internal unsafe static sbyte* ToSbytePointer(PadHexNum* a)
	{
		return (sbyte*)a;
	}

	/// <summary>
	/// Clamps nChars to at most 63 before formatting v with strFormatNumI32 into the start of
	/// cString. When bCaps is set, the ASCII text is then uppercased in place. Example: nChars 100
	/// gives a charCount of 63, while nChars 8 stays 8.
	/// </summary>
	internal unsafe static PadHexNum* FormatHexNumber(PadHexNum* cString, int v, long nChars, [MarshalAs(UnmanagedType.U1)] bool bCaps)
	{
		long charCount = (nChars <= 63L) ? nChars : 63L;
		Module1.strFormatNumI32(v, (sbyte*)cString, charCount, 48, 16);
		if (bCaps)
		{
			Module1.Ascii_strupr((sbyte*)cString);
		}
		return cString;
	}

	/// <summary>
	/// Writes v as text into txt through I64_to_A and returns txt for chaining.
	/// </summary>
	internal unsafe static NumImage* FormatInt64Number(NumImage* txt, long v)
	{
		Module1.I64_to_A(v, (sbyte*)txt, 64, 10);
		return txt;
	}

	/// <summary>
	/// Replaces the string's content from hStr and passes fReleaseHandle through.
	/// UpdateStringProperty runs after the assignment, so it works on the new content.
	/// </summary>
	internal unsafe static void ReleaseStringProperty(DStringProperty* a, void* hStr, int fReleaseHandle)
	{
		Module1.AssignDStringFromHandle((DString*)a, hStr, fReleaseHandle);
		Module1.UpdateStringProperty(a);
	}

	/// <summary>
	/// The output callbacks from here to OnOutputProgress have empty bodies; they ignore their
	/// arguments and have no effect.
	/// </summary>
	internal unsafe static void OnOutputBegin(DOutputBase* a)
	{
	}

	internal unsafe static void OnOutputEnd(DOutputBase* a)
	{
	}

	internal unsafe static void OnOutputMessage(DOutputBase* a, int code, sbyte* cPublicErr, sbyte* cInternalErr, sbyte* cFileName)
	{
	}

	internal unsafe static void OnOutputText(DOutputBase* a, sbyte* cMessage, int length)
	{
	}

	internal unsafe static void OnOutputProgress(DOutputBase* a, int value)
	{
	}

	/// <summary>
	/// Empty index-progress callback that never reads info.
	/// </summary>
	internal unsafe static void OnIndexProgress(DIndexJob* a, dtsIndexProgressInfo* info)
	{
	}

	/// <summary>
	/// Reads the first eight bytes of the handle as a DDataSourceBase pointer, with no null check.
	/// </summary>
	internal unsafe static DDataSourceBase* GetDataSourceBase(LongHandle* item)
	{
		return (DDataSourceBase*)(*(long*)item);
	}

	/// <summary>
	/// Empty verify-status callback.
	/// </summary>
	internal unsafe static void OnVerifyStatus(DIndexVerifyJob* a, dtsVerifyStatusInfo* info)
	{
	}

	/// <summary>
	/// Empty merge-status callback.
	/// </summary>
	internal unsafe static void OnMergeStatus(DIndexMergeJob* a, dtsMergeStatusInfo* info)
	{
	}

	/// <summary>
	/// DestroySearchResults works on the DSearchResults object directly, unlike
	/// DisposeSearchResultsHandle, which takes the handle.
	/// </summary>
	internal unsafe static void ReleaseSearchResultsHandle(DSearchResults* a)
	{
		Module1.DestroySearchResults(a);
	}

	/// <summary>
	/// Allocates the native filter with dtsSF_Alloc on first use, then adds indexPath to it and
	/// returns the result of dtsSF_AddIndex. Repeated calls add more indexes to the same native
	/// filter.
	/// </summary>
	internal unsafe static int AddIndexToFilter(dtsSearchFilter* filter, sbyte* indexPath)
	{
		if (*(long*)filter == 0L)
		{
			*(long*)filter = (long)Module1.dtsSF_Alloc();
		}
		return Module1.dtsSF_AddIndex((void*)(*(long*)filter), indexPath);
	}

	/// <summary>
	/// Returns the raw native filter value, which stays zero until AddIndexToFilter or
	/// AllocateSearchFilter has run.
	/// </summary>
	internal unsafe static void* GetFilterHandle(dtsSearchFilter* filter)
	{
		return (void*)(*(long*)filter);
	}

	/// <summary>
	/// Overwrites the first eight bytes with a new dtsSF_Alloc handle without reading the old
	/// value.
	/// </summary>
	internal unsafe static dtsSearchFilter* AllocateSearchFilter(dtsSearchFilter* filter)
	{
		*(long*)filter = (long)Module1.dtsSF_Alloc();
		return filter;
	}

	/// <summary>
	/// The search job callbacks through OnSearchHit have empty bodies, and the item and text
	/// pointers they receive are never read.
	/// </summary>
	internal unsafe static void OnSearchProgress(DSearchJob* a, dtsSearchProgressInfo* info)
	{
	}

	internal unsafe static void OnSearchFileFound(DSearchJob* a, sbyte* text, int value1, int value2)
	{
	}

	internal unsafe static void OnSearchError(DSearchJob* a, sbyte* message)
	{
	}

	internal unsafe static void OnSearchHit(DSearchJob* a, int rawItemOffset, int value, sbyte* text, int value2, dtsSearchResultsItem* item)
	{
	}

	/// <summary>
	/// Empty finish callback.
	/// </summary>
	internal unsafe static void OnJobFinished(DJobBase* a)
	{
	}

	/// <summary>
	/// Copies the i-th entry of the string set into dest through AssignDString, and the index is
	/// not range-checked here.
	/// </summary>
	internal unsafe static void CopyStringSetItem(DStringSetProperty* a, int i, DString* dest)
	{
		Module1.AssignDString(dest, Module1.GetStringSetItem((DStringSet*)a, i));
	}

	/// <summary>
	/// Returns the first even index whose entry matches fn case-insensitively under _stricmp, or -1
	/// if none matches. Only positions 0, 2, 4 and so on are compared, so an entry at an odd
	/// position is never matched. Example: with 5 entries it compares indices 0, 2 and 4. An empty
	/// set returns -1 without calling _stricmp.
	/// </summary>
	internal unsafe static int FindStringSetIndex(DStringSetProperty* a, sbyte* fn)
	{
		int index = 0;
		if (0 < Module1.GetStringSetCount((DStringSet*)a))
		{
			do
			{
				if (Module1._stricmp(fn, Module1.GetStringSetItem((DStringSet*)a, index)) == 0)
				{
					return index;
				}
				// Steps by 2, and the count is read again before each further pass.
				index += 2;
			}
			while (index < Module1.GetStringSetCount((DStringSet*)a));
		}
		return -1;
	}

	/// <summary>
	/// Teardown goes through DestroyBlockHandle.
	/// </summary>
	internal unsafe static void ReleaseBlock(BlockHandle* a)
	{
		Module1.DestroyBlockHandle(a);
	}

	internal unsafe static sbyte* GetStringSetItemText(DStringSetProperty* a, int i)
	{
		return Module1.GetStringSetItem((DStringSet*)a, i);
	}

	/// <summary>
	/// Copies other into dest through AssignDString, refreshes dest with UpdateStringProperty, and
	/// returns dest for chaining.
	/// </summary>
	internal unsafe static DStringProperty* AssignStringProperty(DStringProperty* dest, DStringProperty* other)
	{
		Module1.AssignDString((DString*)dest, (DString*)other);
		Module1.UpdateStringProperty(dest);
		return dest;
	}

	/// <summary>
	/// Empty job-message callback.
	/// </summary>
	internal unsafe static void OnJobMessage(DJobBase* a, dtsMessage* message)
	{
	}

	/// <summary>
	/// Empty job-status callback.
	/// </summary>
	internal unsafe static void OnJobStatus(DJobBase* a, int code, sbyte* text1, sbyte* text2, sbyte* text3)
	{
	}

	/// <summary>
	/// Returns 0 and ignores the code and all three texts.
	/// </summary>
	internal unsafe static int OnJobProgressContinue(DJobBase* a, int code, sbyte* text1, sbyte* text2, sbyte* text3)
	{
		return 0;
	}

	/// <summary>
	/// Copies a fixed 24 bytes with no size header. CopyRecognitionSignature below copies the same
	/// count, and CopyViewerInfo copies 360 bytes.
	/// </summary>
	internal unsafe static dtsBookMark* CopyBookMark(dtsBookMark* cpp, dtsBookMark* other)
	{
		Module1.memmove(cpp, other, 24UL);
		return cpp;
	}

	internal unsafe static dtsInputStream* CopyInputStream(dtsInputStream* cpp, dtsInputStream* other)
	{
		// Unlike the fixed copies, this one goes through CopyInputStreamSized, with 74 as the
		// default for a zero size header.
		Module1.CopyInputStreamSized(cpp, other, 74);
		return cpp;
	}

	internal unsafe static dtsFileInfo* CopyFileInfo(dtsFileInfo* cpp, dtsFileInfo* other)
	{
		// Size-aware copy that uses 1622 as the default size.
		Module1.CopyFileInfoSized(cpp, other, 1622);
		return cpp;
	}

	internal unsafe static dtsRecognitionSignature* CopyRecognitionSignature(dtsRecognitionSignature* cpp, dtsRecognitionSignature* other)
	{
		Module1.memmove(cpp, other, 24UL);
		return cpp;
	}

	internal unsafe static dtsViewerInfo* CopyViewerInfo(dtsViewerInfo* cpp, dtsViewerInfo* other)
	{
		Module1.memmove(cpp, other, 360UL);
		return cpp;
	}

	/// <summary>
	/// Uses the header-preserving copy below with a default size of 104, so dest keeps its own size
	/// field.
	/// </summary>
	internal unsafe static void CopyDataSource(dtsDataSource* dest, dtsDataSource* source)
	{
		Module1.CopyDataSourceSized(dest, source, 104);
	}

	/// <summary>
	/// Fixed 1056-byte copy with no size header.
	/// </summary>
	internal unsafe static void CopyEngineFunctions(dtsEngineFunctions* dest, dtsEngineFunctions* source)
	{
		Module1.memmove(dest, source, 1056UL);
	}

	/// <summary>
	/// Header-preserving copy with a default size of 96.
	/// </summary>
	internal unsafe static void CopyDataSourceFileInfo(dtsDataSourceFileInfo* dest, dtsDataSourceFileInfo* source)
	{
		Module1.CopyDataSourceFileInfoSized(dest, source, 96);
	}

	/// <summary>
	/// Uses the same tag check as AsJobThread with its own tag value, 1920234351. Null, or any
	/// other first int, returns null.
	/// </summary>
	internal unsafe static dtsReadWriteStreamInterface* AsReadWriteStream(void* p)
	{
		dtsReadWriteStreamInterface* result;
		if (p != null && *(int*)p == 1920234351)
		{
			result = (dtsReadWriteStreamInterface*)p;
		}
		else
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Same as CopySearchResultsItemSized: copies the smaller of the two sizes, reading 0 as
	/// defaultSize, and restores dest's size field.
	/// </summary>
	internal unsafe static void CopyDataSourceSized(dtsDataSource* dest, dtsDataSource* source, int defaultSize)
	{
		int savedSize = *(int*)dest;
		int destSize = (savedSize == 0) ? defaultSize : savedSize;
		int sourceSize = (*(int*)source == 0) ? defaultSize : *(int*)source;
		long copySize = Math.Min((long)destSize, (long)sourceSize);
		Module1.memmove(dest, source, (ulong)copySize);
		*(int*)dest = savedSize;
	}

	/// <summary>
	/// Same header-preserving copy, applied to dtsDataSourceFileInfo.
	/// </summary>
	internal unsafe static void CopyDataSourceFileInfoSized(dtsDataSourceFileInfo* dest, dtsDataSourceFileInfo* source, int defaultSize)
	{
		int savedSize = *(int*)dest;
		int destSize = (savedSize == 0) ? defaultSize : savedSize;
		int sourceSize = (*(int*)source == 0) ? defaultSize : *(int*)source;
		long copySize = Math.Min((long)destSize, (long)sourceSize);
		Module1.memmove(dest, source, (ulong)copySize);
		*(int*)dest = savedSize;
	}

	/// <summary>
	/// Destroys the contents of options, then frees the 7896-byte block when bit 0 of flags is set.
	/// The pointer is returned either way and must not be used after a freeing call.
	/// </summary>
	internal unsafe static void* FreeOptions(DOptions* options, uint flags)
	{
		Module1.DestroyOptions(options);
		if ((flags & 1U) != 0U)
		{
			Module1.delete(options, 7896UL);
		}
		return options;
	}

	/// <summary>
	/// Same destroy-then-optionally-free pattern for dtsErrorInfo, with a 120-byte block.
	/// </summary>
	internal unsafe static void* FreeErrorInfo(dtsErrorInfo* errorInfo, uint flags)
	{
		Module1.DestroyErrorInfo(errorInfo);
		if ((flags & 1U) != 0U)
		{
			Module1.delete(errorInfo, 120UL);
		}
		return errorInfo;
	}

	/// <summary>
	/// Points the GCHandle already stored in target at the byte array held by source. No new handle
	/// is allocated, so target must hold a live handle, for example one from
	/// CreateNullByteArrayHandle, and both slots then keep the same array alive.
	/// </summary>
	internal unsafe static ByteArrayHandle* AssignByteArrayHandle(ByteArrayHandle* target, ByteArrayHandle* source)
	{
		byte[] value = Module1.GetByteArrayHandle(source);
		GCHandle gchandle = (GCHandle)new IntPtr(*(long*)target);
		gchandle.Target = value;
		return target;
	}

	/// <summary>
	/// Frees the GCHandle stored in the slot and zeroes the slot. The array stays alive only if
	/// another handle still refers to it.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeByteArrayHandle(ByteArrayHandle* a)
	{
		((GCHandle)(*(IntPtr*)a)).Free();
		*(long*)a = 0L;
	}

	/// <summary>
	/// Allocates a normal GCHandle for t and stores its value in the first eight bytes. The handle
	/// keeps t from being collected but does not pin it, so native code holds only an opaque value.
	/// Each Create needs one matching Free.
	/// </summary>
	internal unsafe static ByteArrayHandle* CreateByteArrayHandle(ByteArrayHandle* a, byte[] t)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(t);
		*(long*)a = handle.ToInt64();
		return a;
	}

	/// <summary>
	/// Stream version of AssignByteArrayHandle: retargets the existing handle in target to the
	/// stream held by source.
	/// </summary>
	internal unsafe static NativeHandle* AssignStreamHandle(NativeHandle* target, NativeHandle* source)
	{
		Stream value = Module1.GetStreamTarget(source);
		GCHandle gchandle = (GCHandle)new IntPtr(*(long*)target);
		gchandle.Target = value;
		return target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeStreamHandle(NativeHandle* a)
	{
		((GCHandle)(*(IntPtr*)a)).Free();
		*(long*)a = 0L;
	}

	/// <summary>
	/// Allocates a second, independent GCHandle to the same stream, so target and source must each
	/// be freed with FreeStreamHandle.
	/// </summary>
	internal unsafe static NativeHandle* CopyStreamHandle(NativeHandle* target, NativeHandle* source)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(long*)source);
		IntPtr copy = (IntPtr)GCHandle.Alloc(gchandle.Target);
		*(long*)target = copy.ToInt64();
		return target;
	}

	/// <summary>
	/// Stream version of CreateByteArrayHandle.
	/// </summary>
	internal unsafe static NativeHandle* CreateStreamHandle(NativeHandle* a, Stream t)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(t);
		*(long*)a = handle.ToInt64();
		return a;
	}

	internal unsafe static void ReleaseFileDescriptor(FileDescriptorHandle* item)
	{
		Module1.DestroyFileDescriptorHandle(item);
	}

	/// <summary>
	/// Rebuilds the GCHandle from the stored value and casts its target. A null target returns
	/// null, and an object of another type throws InvalidCastException.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static byte[] GetByteArrayHandle(ByteArrayHandle* a)
	{
		IntPtr intptr = new IntPtr(*(long*)a);
		GCHandle gchandle = (GCHandle)intptr;
		return (byte[])gchandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static Stream GetStreamTarget(NativeHandle* a)
	{
		IntPtr intptr = new IntPtr(*(long*)a);
		GCHandle gchandle = (GCHandle)intptr;
		return (Stream)gchandle.Target;
	}

	/// <summary>
	/// Placement delete, which releases no memory.
	/// </summary>
	internal unsafe static void delete(void* pointer, void* place, ClrRuntime.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// Placement new: returns where unchanged, allocates nothing and ignores size.
	/// </summary>
	internal unsafe static void* PlacementNew(ulong size, void* where, ClrRuntime.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// Converts the string's UTF-8 content to a managed string through StringFromUtf8.
	/// </summary>
	internal unsafe static string GetStringPropertyText(DStringProperty* a)
	{
		return Module1.StringFromUtf8((DString*)a);
	}

	/// <summary>
	/// The CApi index job callbacks and ReleaseCApiIndexJob have empty bodies, so releasing a job
	/// here frees nothing.
	/// </summary>
	internal unsafe static void OnCApiIndexProgress(InternalApiIndexJob.CApiIndexJob* job, dtsIndexProgressInfo* info)
	{
	}

	internal unsafe static void OnCApiMergeStatus(InternalApiIndexJob.CApiIndexJob* job, dtsMergeStatusInfo* info)
	{
	}

	internal unsafe static void OnCApiVerifyStatus(InternalApiIndexJob.CApiIndexJob* job, dtsVerifyStatusInfo* info)
	{
	}

	internal unsafe static void ReleaseCApiIndexJob(InternalApiIndexJob.CApiIndexJob* job)
	{
	}

	/// <summary>
	/// Reads the slot as a CJobStatus pointer, and GetJobStatusValue below does exactly the same.
	/// </summary>
	internal unsafe static InternalApiIndexJob.CJobStatus* GetJobStatus(JobStatusHandle* a)
	{
		return (InternalApiIndexJob.CJobStatus*)(*(long*)a);
	}

	internal unsafe static InternalApiIndexJob.CJobStatus* GetJobStatusValue(JobStatusHandle* a)
	{
		return (InternalApiIndexJob.CJobStatus*)(*(long*)a);
	}

	internal unsafe static void ReleaseJobStatus(JobStatusHandle* a)
	{
		Module1.DestroyJobStatusHandle(a);
	}

	/// <summary>
	/// IndexFileInfo slots follow the same Create, Assign, Set and Free cycle as the byte-array
	/// slots.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static IndexFileInfo GetIndexFileInfo(IndexFileInfoHandle* a)
	{
		IntPtr intptr = new IntPtr(*(long*)a);
		GCHandle gchandle = (GCHandle)intptr;
		return (IndexFileInfo)gchandle.Target;
	}

	internal unsafe static IndexFileInfoHandle* AssignIndexFileInfoHandle(IndexFileInfoHandle* target, IndexFileInfoHandle* source)
	{
		IndexFileInfo value = Module1.GetIndexFileInfo(source);
		GCHandle gchandle = (GCHandle)new IntPtr(*(long*)target);
		gchandle.Target = value;
		return target;
	}

	/// <summary>
	/// Retargets the existing handle to t directly; unlike Assign, it takes the managed object
	/// rather than another handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static IndexFileInfoHandle* SetIndexFileInfoHandle(IndexFileInfoHandle* a, IndexFileInfo t)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(long*)a);
		gchandle.Target = t;
		return a;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeIndexFileInfoHandle(IndexFileInfoHandle* a)
	{
		((GCHandle)(*(IntPtr*)a)).Free();
		*(long*)a = 0L;
	}

	internal unsafe static IndexFileInfoHandle* CreateIndexFileInfoHandle(IndexFileInfoHandle* a, IndexFileInfo t)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(t);
		*(long*)a = handle.ToInt64();
		return a;
	}

	/// <summary>
	/// Allocates a handle whose target is null, so the slot holds a valid handle that Set or Assign
	/// can fill later and Free can release.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static IndexFileInfoHandle* CreateNullIndexFileInfoHandle(IndexFileInfoHandle* a)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(long*)a = handle.ToInt64();
		return a;
	}

	/// <summary>
	/// Performs the same cast as GetIndexProgressInfoValue below.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static IndexProgressInfo GetIndexProgressInfo(IndexProgressHandle* a)
	{
		IntPtr intptr = new IntPtr(*(long*)a);
		GCHandle gchandle = (GCHandle)intptr;
		return (IndexProgressInfo)gchandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static IndexProgressInfo GetIndexProgressInfoValue(IndexProgressHandle* a)
	{
		IntPtr intptr = new IntPtr(*(long*)a);
		GCHandle gchandle = (GCHandle)intptr;
		return (IndexProgressInfo)gchandle.Target;
	}

	internal unsafe static IndexProgressHandle* AssignIndexProgressHandle(IndexProgressHandle* target, IndexProgressHandle* source)
	{
		IndexProgressInfo value = Module1.GetIndexProgressInfoValue(source);
		GCHandle gchandle = (GCHandle)new IntPtr(*(long*)target);
		gchandle.Target = value;
		return target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static IndexProgressHandle* SetIndexProgressHandle(IndexProgressHandle* a, IndexProgressInfo t)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(long*)a);
		gchandle.Target = t;
		return a;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeIndexProgressHandle(IndexProgressHandle* a)
	{
		((GCHandle)(*(IntPtr*)a)).Free();
		*(long*)a = 0L;
	}

	internal unsafe static IndexProgressHandle* CreateIndexProgressHandle(IndexProgressHandle* a, IndexProgressInfo t)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(t);
		*(long*)a = handle.ToInt64();
		return a;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static IndexProgressHandle* CreateNullIndexProgressHandle(IndexProgressHandle* a)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(long*)a = handle.ToInt64();
		return a;
	}

	/// <summary>
	/// IIndexStatusHandler slots also have a Copy operation, like the stream slots.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static IIndexStatusHandler GetIndexStatusHandler(NativeHandle2* a)
	{
		IntPtr intptr = new IntPtr(*(long*)a);
		GCHandle gchandle = (GCHandle)intptr;
		return (IIndexStatusHandler)gchandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static IIndexStatusHandler GetIndexStatusHandlerValue(NativeHandle2* a)
	{
		IntPtr intptr = new IntPtr(*(long*)a);
		GCHandle gchandle = (GCHandle)intptr;
		return (IIndexStatusHandler)gchandle.Target;
	}

	internal unsafe static NativeHandle2* AssignIndexStatusHandle(NativeHandle2* target, NativeHandle2* source)
	{
		IIndexStatusHandler value = Module1.GetIndexStatusHandlerValue(source);
		GCHandle gchandle = (GCHandle)new IntPtr(*(long*)target);
		gchandle.Target = value;
		return target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeIndexStatusHandle(NativeHandle2* a)
	{
		((GCHandle)(*(IntPtr*)a)).Free();
		*(long*)a = 0L;
	}

	/// <summary>
	/// Allocates an independent second handle to the same handler, so each slot needs its own
	/// FreeIndexStatusHandle.
	/// </summary>
	internal unsafe static NativeHandle2* CopyIndexStatusHandle(NativeHandle2* target, NativeHandle2* source)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(long*)source);
		IntPtr copy = (IntPtr)GCHandle.Alloc(gchandle.Target);
		*(long*)target = copy.ToInt64();
		return target;
	}

	internal unsafe static NativeHandle2* CreateIndexStatusHandle(NativeHandle2* a, IIndexStatusHandler t)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(t);
		*(long*)a = handle.ToInt64();
		return a;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static NativeHandle2* CreateNullIndexStatusHandle(NativeHandle2* a)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(long*)a = handle.ToInt64();
		return a;
	}

	/// <summary>
	/// DataSource slots: Assign reads the source through GetDataSourceValue, which performs the
	/// same cast as this method.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static DataSource GetDataSource(NativeReference* a)
	{
		IntPtr intptr = new IntPtr(*(long*)a);
		GCHandle gchandle = (GCHandle)intptr;
		return (DataSource)gchandle.Target;
	}

	internal unsafe static NativeReference* AssignDataSourceHandle(NativeReference* target, NativeReference* source)
	{
		DataSource value = Module1.GetDataSourceValue(source);
		GCHandle gchandle = (GCHandle)new IntPtr(*(long*)target);
		gchandle.Target = value;
		return target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeDataSourceHandle(NativeReference* a)
	{
		((GCHandle)(*(IntPtr*)a)).Free();
		*(long*)a = 0L;
	}

	/// <summary>
	/// Allocates an independent second handle to the same DataSource, and each one must be freed
	/// separately.
	/// </summary>
	internal unsafe static NativeReference* CopyDataSourceHandle(NativeReference* target, NativeReference* source)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(long*)source);
		IntPtr copy = (IntPtr)GCHandle.Alloc(gchandle.Target);
		*(long*)target = copy.ToInt64();
		return target;
	}

	internal unsafe static NativeReference* CreateDataSourceHandle(NativeReference* a, DataSource t)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(t);
		*(long*)a = handle.ToInt64();
		return a;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static NativeReference* CreateNullDataSourceHandle(NativeReference* a)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(long*)a = handle.ToInt64();
		return a;
	}

	/// <summary>
	/// Sets the target of the existing handle to source, so the slot must already hold a live
	/// handle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ByteArrayHandle* SetByteArrayHandle(ByteArrayHandle* target, byte[] source)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(long*)target);
		gchandle.Target = source;
		return target;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static ByteArrayHandle* CreateNullByteArrayHandle(ByteArrayHandle* a)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(long*)a = handle.ToInt64();
		return a;
	}

	/// <summary>
	/// Performs the same lookup as GetStreamTarget.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Stream GetStreamTargetSafe(NativeHandle* a)
	{
		IntPtr intptr = new IntPtr(*(long*)a);
		GCHandle gchandle = (GCHandle)intptr;
		return (Stream)gchandle.Target;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static NativeHandle* CreateNullStreamHandle(NativeHandle* a)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(long*)a = handle.ToInt64();
		return a;
	}

	[SecuritySafeCritical]
	internal unsafe static DataSource GetDataSourceValue(NativeReference* a)
	{
		IntPtr intptr = new IntPtr(*(long*)a);
		GCHandle gchandle = (GCHandle)intptr;
		return (DataSource)gchandle.Target;
	}

	/// <summary>
	/// Destroys the job status contents, frees the 984-byte block when bit 0 of flags is set, and
	/// returns status either way.
	/// </summary>
	internal unsafe static void* DisposeCJobStatus(InternalApiIndexJob.CJobStatus* status, uint flags)
	{
		Module1.DestroyJobStatus(status);
		if ((flags & 1U) != 0U)
		{
			Module1.delete(status, 984UL);
		}
		return status;
	}

	/// <summary>
	/// Passes the UTF-16 char pointer to SetStringPropertyWideText unchanged.
	/// </summary>
	internal unsafe static void SetStringPropertyFromChars(DStringProperty* a, char* s)
	{
		Module1.SetStringPropertyWideText(a, s);
	}
}
