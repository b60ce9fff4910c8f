/*
 * Static helpers for a native-style string, file and structure library. Most members forward to
 * other Module1 routines or to C runtime and Win32 calls, and read state straight from the first
 * bytes of the structures they get. Handles keep their object pointer in their first eight bytes,
 * string sets keep their item count in their first int, and the dts structures keep their own size
 * in their first int, which the sized copy helpers keep unchanged. Key/value data lives in string
 * sets as consecutive items: AddStringPair writes a key and then its value, and
 * TryGetStringSetValue reads the value back at the key's index plus one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// The handle's first eight bytes hold the stream pointer, so the handle is read as a pointer
	/// to that pointer.
	/// </summary>
	internal static unsafe DFileInputStream* GetFileStream(FileStreamHandle* a)
	{
		return *(DFileInputStream**)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsStreamNull(FileStreamHandle* a)
	{
		// A handle counts as null when its stored pointer field is zero. It is read as a long, so
		// the pointer is checked without being dereferenced.
		return (*(long*)a == 0L) ? true : false;
	}

	internal static unsafe DFileInputStream* GetFileStreamHandle(FileStreamHandle* a)
	{
		return *(DFileInputStream**)a;
	}

	internal static unsafe DMemoryInputStream* GetMemoryStream(MemoryStreamHandle* a)
	{
		return *(DMemoryInputStream**)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsMemoryStreamNull(MemoryStreamHandle* a)
	{
		return (*(long*)a == 0L) ? true : false;
	}

	internal static unsafe DMemoryInputStream* GetMemoryStreamHandle(MemoryStreamHandle* a)
	{
		return *(DMemoryInputStream**)a;
	}

	/// <summary>
	/// Forwards fCheckUnique unchanged, so any uniqueness rule is applied by
	/// AddStringSetPropertyItem.
	/// </summary>
	internal static unsafe int AddToStringSetProperty(DStringSetProperty* a, sbyte* s, int fCheckUnique)
	{
		return AddStringSetPropertyItem(a, s, fCheckUnique);
	}

	internal static unsafe int GetStringSetPropertyCount(DStringSetProperty* a)
	{
		// Treats the property as a string set, so its first int is the item count.
		return GetStringSetCount((DStringSet*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool _IsSpace(sbyte c)
	{
		// Counts the space character and codes 9 through 13 as whitespace; every other value,
		// including negative ones, is not.
		return (c != ' ' && (c < 9 || c > 13)) ? false : true;
	}

	/// <summary>
	/// Picks a growth size when a buffer is reallocated. With oldSize 0 or less, newSize is
	/// returned unchanged. Otherwise the result is at least double the old size. Any result above
	/// 512 is then rounded up to 1024 or 2048, or to at least 4096. Example: oldSize 300, newSize
	/// 310 gives 600, which becomes 1024. Example: oldSize 100, newSize 150 gives 200, which stays
	/// 200.
	/// </summary>
	internal static long CalcReallocSize(long oldSize, long newSize)
	{
		if (oldSize > 0L)
		{
			long doubledSize = oldSize * 2;
			newSize = ((newSize >= doubledSize) ? newSize : doubledSize);
			if (newSize > 512)
			{
				if (newSize < 1024)
				{
					newSize = 1024L;
				}
				else if (newSize < 2048)
				{
					newSize = 2048L;
				}
				else
				{
					newSize = ((newSize >= 4096) ? newSize : 4096L);
				}
			}
		}
		return newSize;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFdNull(FileDescriptorHandle* a)
	{
		return (*(long*)a == 0L) ? true : false;
	}

	internal static unsafe DInputStreamBase* GetInputStreamBase(FileDescriptorHandle* a)
	{
		return *(DInputStreamBase**)a;
	}

	internal static unsafe void CloseFd(FdHandle* a)
	{
		DestroyFdHandle(a);
	}

	internal static unsafe void CloseFj(FjHandle* a)
	{
		DestroyFjHandle(a);
	}

	internal static unsafe DString* AppendChar(DString* a, sbyte c)
	{
		AppendCharToDString(a, c);
		return a;
	}

	internal static unsafe void AppendStringSet(DStringSet* a, DStringSet* other)
	{
		eha(a, other);
	}

	internal static unsafe void LeaveCriticalSectionLock(DCriticalSection.Lock* a)
	{
		// The lock's first field holds the section pointer stored by EnterCriticalSectionLock, and
		// it is released through that pointer.
		LeaveCriticalSection(*(_RTL_CRITICAL_SECTION**)a);
	}

	/// <summary>
	/// Stores the section in the lock before entering it, so LeaveCriticalSectionLock can find it
	/// later. The section pointer is passed to EnterCriticalSection directly, so the Win32 critical
	/// section must sit at offset zero of DCriticalSection.
	/// </summary>
	internal static unsafe DCriticalSection.Lock* EnterCriticalSectionLock(DCriticalSection.Lock* a, DCriticalSection* section)
	{
		*(DCriticalSection**)a = section;
		EnterCriticalSection((_RTL_CRITICAL_SECTION*)section);
		return a;
	}

	internal static unsafe void ReportFileResult(DFile* a, uint code, sbyte* cmt, long val, [MarshalAs(UnmanagedType.U1)] bool bOK)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FileExists(sbyte* fn)
	{
		// uint.MaxValue is the Win32 invalid-attributes result, so a missing file or any failed
		// lookup reads as false.
		return (GetFileAttributesNarrow(fn) != uint.MaxValue) ? true : false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsReadOnlyFile(sbyte* fn)
	{
		// Gives false when the attributes cannot be read. Otherwise it tests the read-only bit
		// (value 1).
		uint attributes = GetFileAttributesNarrow(fn);
		if (attributes == uint.MaxValue)
		{
			return false;
		}
		return ((attributes & 1u) != 0) ? true : false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFileValid(DFile* a)
	{
		return true;
	}

	internal static unsafe void ClearDString(DString* s)
	{
		dwd(s);
		dwf(s);
	}

	internal static unsafe char* GetWStringBuffer(DWString* a)
	{
		return *(char**)a;
	}

	internal static unsafe dtsFileDate* CopyFileDate(dtsFileDate* a, dtsFileDate* other)
	{
		AssignFileDate(a, other);
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ContainsSubstring(DString* a, sbyte* substr)
	{
		// A match at any index from 0 upward counts as found; a negative index means no match.
		return (IndexOfSubstring(a, substr, 0L) >= 0L) ? true : false;
	}

	internal static unsafe HexNum* HexNumFromLong(HexNum* a, long v)
	{
		// Writes the value as base-16 text into the HexNum storage, treated as a 64-byte character
		// buffer.
		I64_to_A(v, (sbyte*)a, 64, 16);
		return a;
	}

	internal static unsafe sbyte* HexNumAsChars(HexNum* a)
	{
		return (sbyte*)a;
	}

	internal static unsafe long GetCurrentTime64(long* _Time)
	{
		return _time64(_Time);
	}

	internal static unsafe void AppendIntToDString(DString* a, int v)
	{
		gvp(a, v);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFileDateValid(dtsFileDate* a)
	{
		// True only when both dxr and dxs accept the date.
		return (dxr(a) && dxs(a)) ? true : false;
	}

	internal static unsafe int ConvertTimeToGmt(tm* _Tm, long* _Time)
	{
		return _gmtime64_s(_Tm, _Time);
	}

	internal static unsafe DUtf8MemoryInputStream* GetUtf8MemoryStream(Utf8Handle* a)
	{
		return *(DUtf8MemoryInputStream**)a;
	}

	internal static unsafe void ReleaseUtf8Stream(Utf8Handle* a)
	{
		DestroyUtf8Handle(a);
	}

	internal static unsafe void ReleaseMemoryStream(MemoryStreamHandle* a)
	{
		DestroyMemoryStreamHandle(a);
	}

	internal static unsafe void CloseFileStream(FileStreamHandle* a)
	{
		DestroyFileStreamHandle(a);
	}

	internal static unsafe void ReleaseFgStream(FgHandle* a)
	{
		DestroyFgHandle(a);
	}

	internal static unsafe void NoOpDataSource(DDataSourceBase* a)
	{
	}

	internal static unsafe void SetDStringProperty(DStringProperty* a, sbyte* s)
	{
		SetStringPropertyText(a, s);
	}

	internal static unsafe DStringProperty* SetDStringPropertyAndInit(DStringProperty* a, sbyte* other)
	{
		SetStringPropertyText(a, other);
		UpdateStringProperty(a);
		return a;
	}

	internal static unsafe sbyte* GetStringSetPropertyText(DStringSetProperty* a)
	{
		return eik((DStringSet*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool I32_to_A(int v, sbyte* buf, int bufSize, int radix)
	{
		*buf = 0;
		return (_itoa_s(v, buf, (ulong)bufSize, radix) == 0) ? true : false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool U32_to_A(uint v, sbyte* buf, int bufSize, int radix)
	{
		*buf = 0;
		return (_ultoa_s(v, buf, (ulong)bufSize, radix) == 0) ? true : false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool U64_to_A(ulong v, sbyte* buf, int bufSize, int radix)
	{
		*buf = 0;
		return (_ui64toa_s(v, buf, (ulong)bufSize, radix) == 0) ? true : false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool I64_to_A(long v, sbyte* buf, int bufSize, int radix)
	{
		*buf = 0;
		return (_i64toa_s(v, buf, (ulong)bufSize, radix) == 0) ? true : false;
	}

	internal static unsafe void wcsmove(char* dest, char* source, long cch)
	{
		// cch counts wide characters, so the byte count is twice cch. memmove allows dest and
		// source to overlap.
		memmove(dest, source, (ulong)(cch * 2));
	}

	internal static long CalcWideBufferSize(long wchars)
	{
		// Linear size estimate: 10 wide characters give 10 * 5 + 12 = 62.
		return wchars * 5 + 12;
	}

	internal static unsafe void ResetDString(DString* a)
	{
		ecq(a);
		ect(a);
	}

	internal static unsafe DString* AppendIntToDStringChain(DString* a, int i)
	{
		dqb(a, i);
		return a;
	}

	/// <summary>
	/// Writes the year with width 4 and the month and day with width 2, with sep between each pair
	/// of fields.
	/// </summary>
	internal static unsafe void AppendDateString(DString* a, int y, int m, int d, sbyte sep)
	{
		AppendPaddedInt(a, y, 4);
		AppendCharToDString(a, sep);
		AppendPaddedInt(a, m, 2);
		AppendCharToDString(a, sep);
		AppendPaddedInt(a, d, 2);
	}

	internal static unsafe void AppendTimeString(DString* a, int h, int m, int s)
	{
		AppendPaddedInt(a, h, 2);
		// Character 58 is the ASCII colon, so the result reads as hours:minutes:seconds.
		AppendCharToDString(a, 58);
		AppendPaddedInt(a, m, 2);
		AppendCharToDString(a, 58);
		AppendPaddedInt(a, s, 2);
	}

	internal static unsafe void ResetDWString(DWString* a)
	{
		ees(a);
		eer(a);
	}

	internal static unsafe DWString* AppendIntToDWStringChain(DWString* a, int i)
	{
		AppendIntToDWString(a, i);
		return a;
	}

	internal static unsafe void SetFilenameParts(DFilename* a, DString* path, DString* tail)
	{
		efl(a, tail);
		efu(a, path);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasPathSeparator(DFilename* a)
	{
		// Returns true if a backslash (92) or forward slash (47) appears anywhere in the name.
		if (!ContainsChar((DString*)a, (sbyte)92) && !ContainsChar((DString*)a, (sbyte)47))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// A leading backslash or slash gives 0 at once. Otherwise the result is 1 only when egf, efy
	/// and egc all return 0 for the string. The char* overload below applies the same checks to
	/// wide strings.
	/// </summary>
	internal static unsafe int IsBareFilename(sbyte* s)
	{
		sbyte first = *s;
		if ((first == 92 || first == 47) ? true : false)
		{
			return 0;
		}
		return (egf(s) == 0 && efy(s) == 0 && egc(s) == 0) ? 1 : 0;
	}

	internal static unsafe int IsBareFilename(char* s)
	{
		char first = *s;
		if (first == '\\' || first == '/')
		{
			return 0;
		}
		return (egf(s) == 0 && efy(s) == 0 && egc(s) == 0) ? 1 : 0;
	}

	internal static unsafe int GetTokenCount(TokenizedFilename* a)
	{
		return *(int*)a;
	}

	internal static unsafe sbyte* GetTokenAt(TokenizedFilename* a, int iPos)
	{
		// An index outside 0 to count minus 1 gives null, so callers can step past the end without
		// a fault.
		if (iPos >= 0 && iPos < *(int*)a)
		{
			return GetStringSetItem((DStringSet*)a, iPos);
		}
		return null;
	}

	internal static unsafe void ClearTokenizedFilename(TokenizedFilename* a)
	{
		ClearStringSet((DStringSet*)a);
	}

	internal static unsafe void AppendExtension(DWFilename* a, char* ext)
	{
		// Adds a dot only when ext does not already start with one (46), so both "txt" and ".txt"
		// end up as ".txt".
		if (*ext != 46)
		{
			AppendCharToDWString((DWString*)a, '.');
		}
		AppendToDWString((DWString*)a, ext);
	}

	/// <summary>
	/// Adds nothing unless both the key and the value are non-blank. This keeps the set in whole
	/// key/value pairs, which TryGetStringSetValue depends on.
	/// </summary>
	internal static unsafe void AddStringPair(DStringSet* a, sbyte* f, sbyte* v)
	{
		if (!strIsBlank(f) && !strIsBlank(v))
		{
			AddStringSetItem(a, f, -1L);
			AddStringSetItem(a, v, -1L);
		}
	}

	internal static unsafe void AddWStringSetPair(DWStringSet* a, sbyte* f, sbyte* v)
	{
		if (!strIsBlank(f) && !strIsBlank(v))
		{
			eoc(a, f);
			eoc(a, v);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetStringSetValue(DStringSet* a, sbyte* f, DString* v)
	{
		// Pairs are stored as key then value, so the value is the item right after the key. If the
		// key is the last item, there is no value and the result is false, and v is left
		// untouched.
		int keyIndex = FindStringSetKey(a, f);
		if (keyIndex < 0)
		{
			return false;
		}
		int valueIndex = keyIndex + 1;
		if (valueIndex >= *(int*)a)
		{
			return false;
		}
		AssignDString(v, GetStringSetItem(a, valueIndex));
		return true;
	}

	/// <summary>
	/// A blank item gives -1. Any other item is parsed with atoi, so non-numeric text gives 0.
	/// </summary>
	internal static unsafe int GetStringSetInt(DStringSet* a, int i)
	{
		sbyte* str = GetStringSetItem(a, i);
		if (strIsBlank(str))
		{
			return -1;
		}
		return atoi(str);
	}

	internal static unsafe int GetStringSetCount(DStringSet* a)
	{
		return *(int*)a;
	}

	/// <summary>
	/// Linear, case-insensitive search using Ascii_stricmp. Returns the first matching index, or -1
	/// when the set is empty or nothing matches.
	/// </summary>
	internal static unsafe int IndexOfStringSetItem(DStringSet* a, sbyte* s)
	{
		int index = 0;
		if (0 < *(int*)a)
		{
			while (true)
			{
				sbyte* item = GetStringSetItem(a, index);
				if (Ascii_stricmp(s, item) == 0)
				{
					break;
				}
				index++;
				if (index >= *(int*)a)
				{
					return -1;
				}
			}
			return index;
		}
		return -1;
	}

	/// <summary>
	/// Appends each item of other to a in order. The count is read again on every pass.
	/// </summary>
	internal static unsafe void AppendStringSetItems(DStringSet* a, DStringSet* other)
	{
		int index = 0;
		if (0 < *(int*)other)
		{
			do
			{
				AddStringSetItem(a, GetStringSetItem(other, index), -1L);
				index++;
			}
			while (index < *(int*)other);
		}
	}

	internal static unsafe sbyte* GetStringMapValue(DStringMap* a, int i)
	{
		// ekh returns a pointer to the entry slot, and the slot's first field is the string
		// pointer.
		return *(sbyte**)ekh((StringMapHandle*)a, i);
	}

	internal static unsafe DWStringSet* ChainAppendWStringSet(DWStringSet* a, DWStringSet* other)
	{
		ejg(a, other);
		return a;
	}

	internal static unsafe void AddWStringPair(DWStringSet* a, char* f, char* v)
	{
		if (!strIsBlank(f) && !strIsBlank(v))
		{
			AddWStringSetItem(a, f, -1L);
			AddWStringSetItem(a, v, -1L);
		}
	}

	/// <summary>
	/// Joins the items into dest. A zero delimiter becomes a space. Only items that contain the
	/// delimiter are wrapped in quote, and only when quote is non-zero. Example: items "a b" and
	/// "c", delimiter 0 and quote '"' give "a b" in quotes, then a space, then c.
	/// </summary>
	internal static unsafe void JoinWStringSet(DWStringSet* a, DWString* dest, [MarshalAs(UnmanagedType.U2)] char delimiter, [MarshalAs(UnmanagedType.U2)] char quote)
	{
		delimiter = ((delimiter == '\0') ? ' ' : delimiter);
		int index = 0;
		if (0 < *(int*)a)
		{
			do
			{
				// The delimiter goes before every item except the first, so there is no leading or
				// trailing delimiter.
				if (index > 0)
				{
					AppendCharToDWString(dest, delimiter);
				}
				int quoted;
				if (wcschr(GetWStringSetItem(a, index), delimiter) != null)
				{
					quoted = 1;
					if (quote != 0)
					{
						AppendCharToDWString(dest, quote);
					}
				}
				else
				{
					quoted = 0;
				}
				AppendToDWString(dest, GetWStringSetItem(a, index));
				if (quoted != 0 && quote != 0)
				{
					AppendCharToDWString(dest, quote);
				}
				index++;
			}
			while (index < *(int*)a);
		}
	}

	internal static unsafe int GetWStringSetCount(DWStringSet* a)
	{
		return *(int*)a;
	}

	/// <summary>
	/// Same search as IndexOfStringSetItem, but on wide strings using the case-insensitive
	/// _wcsicmp.
	/// </summary>
	internal static unsafe int IndexOfWStringSetItem(DWStringSet* a, char* s)
	{
		int index = 0;
		if (0 < *(int*)a)
		{
			while (true)
			{
				if (_wcsicmp(s, GetWStringSetItem(a, index)) == 0)
				{
					break;
				}
				index++;
				if (index >= *(int*)a)
				{
					return -1;
				}
			}
			return index;
		}
		return -1;
	}

	internal static unsafe void AppendWStringSetItems(DWStringSet* a, DWStringSet* other)
	{
		int index = 0;
		if (0 < *(int*)other)
		{
			do
			{
				AddWStringSetItem(a, GetWStringSetItem(other, index), -1L);
				index++;
			}
			while (index < *(int*)other);
		}
	}

	/// <summary>
	/// Computes num * scale / denom in 64-bit arithmetic, then truncates the result to int. A zero
	/// denominator returns 0 instead of dividing, and a zero num or scale also returns 0. Example:
	/// 3, 4, 100 gives 300 / 4 = 75.
	/// </summary>
	internal static int ScaleValue(int num, int denom, int scale)
	{
		if (denom != 0 && scale != 0 && num != 0)
		{
			return (int)((long)num * (long)scale / (long)denom);
		}
		return 0;
	}

	/// <summary>
	/// Same as ScaleValue, but num and denom are 64-bit; the result is still truncated to int.
	/// </summary>
	internal static int ScaleValue64(long num, long denom, int scale)
	{
		if (denom != 0L && scale != 0 && num != 0L)
		{
			return (int)((long)scale * num / denom);
		}
		return 0;
	}

	internal static unsafe void debugLogIgnore(sbyte* message)
	{
	}

	internal static unsafe void debugLogIgnore(char* message)
	{
	}

	internal static unsafe void debugLogIgnore(sbyte* message, long value)
	{
	}

	internal static unsafe void debugLogIgnore(char* message, long value)
	{
	}

	internal static unsafe void debugLogIgnore(sbyte* message, sbyte* value)
	{
	}

	internal static unsafe void debugLogIgnore(sbyte* message, sbyte* value, sbyte* value2)
	{
	}

	internal static unsafe void debugLogIgnore(sbyte* message, char* value)
	{
	}

	internal static unsafe void debugLogIgnore(sbyte* message, long value, long value2)
	{
	}

	internal static unsafe void debugLogIgnore(char* message, char* value, char* value2)
	{
	}

	internal static unsafe std.gp* IdentityGp(std.gp* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ha* IdentityHa(std.ha* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ha* IdentityHaWithAllocator(std.ha* a, std.ha* _Al)
	{
		return a;
	}

	internal static unsafe std._Fake_proxy_ptr_impl* IdentityProxyPtr(std._Fake_proxy_ptr_impl* a, std._Fake_allocator* _Parent, std._Container_base0* _Cont)
	{
		return a;
	}

	internal static unsafe ulong MaxAllocationSize(std.ha* allocator)
	{
		return ulong.MaxValue;
	}

	internal static unsafe std.ha* CastHbToHa(ChunkBlock* a)
	{
		return (std.ha*)a;
	}

	internal static unsafe std.ha* CastGxToHa(NativeBuffer32* a)
	{
		return (std.ha*)a;
	}

	internal static unsafe ulong* PickGreaterPointer(ulong* _Left, ulong* _Right)
	{
		// Compares the pointed-to values; on a tie the left pointer is returned. PickLesserPointer
		// below also returns the left pointer on a tie.
		return ((*_Left >= *_Right) ? _Left : _Right);
	}

	internal static unsafe ulong* PickLesserPointer(ulong* _Left, ulong* _Right)
	{
		return ((*_Right >= *_Left) ? _Left : _Right);
	}

	internal static unsafe ulong MaxSizeValue(NativeBuffer32* a)
	{
		return long.MaxValue;
	}

	internal static unsafe void* AllocateBytes(ulong _Bytes)
	{
		return AllocateRaw(_Bytes);
	}

	/// <summary>
	/// A request of 0 bytes gives null. Requests of 4096 bytes or more go to
	/// AllocateManuallyVectorAligned, and smaller ones go to AllocateRaw.
	/// </summary>
	internal static unsafe void* AllocateBytesChecked(ulong _Bytes)
	{
		if (_Bytes != 0)
		{
			if (_Bytes >= 4096)
			{
				return AllocateManuallyVectorAligned(_Bytes);
			}
			return AllocateRaw(_Bytes);
		}
		return null;
	}

	internal static ulong IdentityCount(ulong _Count)
	{
		return _Count;
	}

	/// <summary>
	/// Uses the same size rules as AllocateBytesChecked. _Count is used as a byte count, and _Al is
	/// not used.
	/// </summary>
	internal static unsafe sbyte* AllocateArray(std.ha* _Al, ulong _Count)
	{
		void* result;
		if (_Count != 0)
		{
			if (_Count >= 4096)
			{
				result = AllocateManuallyVectorAligned(_Count);
			}
			else
			{
				result = AllocateRaw(_Count);
			}
		}
		else
		{
			result = null;
		}
		return (sbyte*)result;
	}

	internal static unsafe sbyte* AllocateArrayFromPointer(std.ha* _Al, ulong* _Count)
	{
		return AllocateArray(_Al, *_Count);
	}

	/// <summary>
	/// Allocates one byte more than *_Capacity, then restores the caller's value. The extra byte is
	/// therefore not counted in the capacity the caller sees.
	/// </summary>
	internal static unsafe sbyte* AllocateArrayWithCapacity(std.ha* _Al, ulong* _Capacity)
	{
		*_Capacity = *_Capacity + 1;
		sbyte* result = AllocateArray(_Al, *_Capacity);
		*_Capacity = *_Capacity - 1;
		return result;
	}

	internal static unsafe void* PlacementNew(ulong _Size, void* _Where)
	{
		return _Where;
	}

	internal static unsafe sbyte** IdentityPtrPtr(sbyte** _Val)
	{
		return _Val;
	}

	internal static unsafe sbyte** IdentityPtrPtrArg(sbyte** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void AssignPointer(sbyte** _Obj, sbyte** _Val)
	{
		*_Obj = *_Val;
	}

	internal static unsafe sbyte* IdentityPointerSbyte(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void NoOpProxyPtr(std._Fake_proxy_ptr_impl* proxy)
	{
	}

	internal static unsafe void NoOpBxty(std.gy._Bxty* item)
	{
	}

	internal static unsafe void NoOpGy(std.gy* item)
	{
	}

	internal static unsafe void NoOpHb(ChunkBlock* item)
	{
	}

	internal static unsafe std.ha* ViewHbAsHa(ChunkBlock* a)
	{
		return (std.ha*)a;
	}

	internal static unsafe std.ha* ViewGxAsHa(NativeBuffer32* a)
	{
		return (std.ha*)a;
	}

	internal static long MaxLongValue()
	{
		return long.MaxValue;
	}

	internal static int MinusOne()
	{
		return -1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AreEqualInts(int _Left, int _Right)
	{
		return (_Left == _Right) ? true : false;
	}

	internal static unsafe DWString* AppendWideChar(DWString* a, sbyte c)
	{
		AppendCharToDWString(a, (char)(ushort)c);
		return a;
	}

	internal static int IsPathSeparatorWide([MarshalAs(UnmanagedType.U2)] char c)
	{
		int code = c;
		if (code == 92 || code == 47)
		{
			return 1;
		}
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool Ascii_IsAlpha(int c)
	{
		// Counts ASCII A-Z and a-z as letters, and also any negative value, so signed bytes above
		// 127 pass as letters.
		return ((c >= 65 && c <= 90) || (c >= 97 && c <= 122) || c < 0) ? true : false;
	}

	internal static unsafe int GetMaxFilenameLength(TCFilenameBuf* buffer)
	{
		return 4094;
	}

	internal static unsafe char* GetFilenameBuffer(TCFilenameBuf* a)
	{
		return *(char**)a;
	}

	internal static unsafe uint GetCurrentDirectory(uint nBufferLength, char* lpBuffer)
	{
		return GetCurrentDirectoryW(nBufferLength, lpBuffer);
	}

	internal static unsafe void ReleaseFilenameBuffer(TCFilenameBuf* a)
	{
		// Frees the buffer and then zeroes the stored pointer, so the struct no longer refers to
		// freed memory.
		FreeMemory(*(void**)a);
		*(long*)a = 0L;
	}

	internal static int IsPathSeparatorNarrow(sbyte c)
	{
		int code = c;
		if (code == 92 || code == 47)
		{
			return 1;
		}
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsUnicodeSpace(int ch)
	{
		if (ch == 160)
		{
			return true;
		}
		// The unsigned subtraction accepts 8192 through 8202 in one test; values below 8192 wrap
		// to large numbers and fail.
		if ((uint)(ch - 8192) <= 10u)
		{
			return true;
		}
		if (ch == 8287)
		{
			return true;
		}
		return (ch == 12288) ? true : false;
	}

	internal static unsafe DWString* AppendWideChar(DWString* a, [MarshalAs(UnmanagedType.U2)] char wc)
	{
		AppendCharToDWString(a, wc);
		return a;
	}

	internal static long _Min(long a, long b)
	{
		return (a <= b) ? a : b;
	}

	internal static unsafe DWString* AppendWideString(DWString* a, char* ws)
	{
		AppendToDWString(a, ws);
		return a;
	}

	internal static unsafe char* wcsstr(char* _String, char* _SubStr)
	{
		return FindWideSubstring(_String, _SubStr);
	}

	internal static unsafe long GetFsLength(FjHandle* a)
	{
		return *(long*)a;
	}

	internal static unsafe void ClearDStringContents(DString* a)
	{
		ecz(a, true);
	}

	internal static unsafe sbyte* GetNumImageBytes(NumImage* a)
	{
		return (sbyte*)a;
	}

	internal static unsafe DString* AppendChar(DString* a, byte c)
	{
		AppendCharToDString(a, (sbyte)c);
		return a;
	}

	internal static unsafe sbyte* strstr(sbyte* _String, sbyte* _SubString)
	{
		return FindSubstring(_String, _SubString);
	}

	internal static unsafe sbyte* strchr(sbyte* _String, int _Ch)
	{
		return FindChar(_String, _Ch);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool Ascii_IsSpace(int c)
	{
		return (c != 32 && (c < 9 || c > 13)) ? false : true;
	}

	internal static unsafe char* GetWideBufferPointer(DWString* a)
	{
		return *(char**)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool _IsSpace([MarshalAs(UnmanagedType.U2)] char c)
	{
		return (c != 32 && (c < 9 || c > 13)) ? false : true;
	}

	internal static sbyte AsciiToUpper(sbyte ch)
	{
		// Adding 159 and wrapping to sbyte maps 'a' (97) to 0 and 'z' (122) to 25, while every
		// other value lands outside 0-25 or goes negative. Example: 'c' (99) gives 2, so it
		// becomes 99 - 32 = 67, 'C'. Only a-z are changed.
		if ((uint)(sbyte)(ch + 159) <= 25u)
		{
			return (sbyte)(ch - 32);
		}
		return ch;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool Ascii_IsDigit(int c)
	{
		// The unsigned subtraction accepts exactly codes 48 through 57. Smaller values wrap to
		// large numbers and fail.
		return ((uint)(c - 48) <= 9u) ? true : false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool Ascii_IsXDigit(int c)
	{
		return ((uint)(c - 48) <= 9u || (c >= 97 && c <= 102) || (c >= 65 && c <= 70)) ? true : false;
	}

	internal static unsafe dtsFileSpec* CopyFileSpec(dtsFileSpec* a, dtsFileSpec* other)
	{
		// Raw copy of the full 1584-byte struct. Unlike the sized copies below, the size field is
		// copied as well.
		memmove(a, other, 1584uL);
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFileDateDifferent(dtsFileDate* a, dtsFileDate* other)
	{
		// The logical negation of AreFileDatesEqual.
		return (AreFileDatesEqual(a, other) ? false : true) ? true : false;
	}

	internal static unsafe dtsIndexJob* CopyIndexJob(dtsIndexJob* a, dtsIndexJob* other)
	{
		// The last argument is the default size used when a struct's size field is 0.
		CopyIndexJobSized(a, other, 2864);
		return a;
	}

	internal static unsafe dtsSearchJob* CopySearchJob(dtsSearchJob* a, dtsSearchJob* other)
	{
		CopySearchJobSized(a, other, 3384);
		return a;
	}

	/// <summary>
	/// The lower bound is applied before the upper one. If lowBound is above highBound, the result
	/// is highBound: val 5, low 10, high 3 becomes 10, then 3. ClampIntToRange below behaves the
	/// same way.
	/// </summary>
	internal static unsafe void ClampToRange(int* val, int lowBound, int highBound)
	{
		if (*val < lowBound)
		{
			*val = lowBound;
		}
		if (*val > highBound)
		{
			*val = highBound;
		}
	}

	internal static unsafe void CopyOptions(dtsOptions* a, dtsOptions* other)
	{
		CopyOptionsSized(a, other, 7000);
	}

	internal static unsafe void ClampIntToRange(int* val, int lowBound, int highBound)
	{
		if (*val < lowBound)
		{
			*val = lowBound;
		}
		if (*val > highBound)
		{
			*val = highBound;
		}
	}

	internal static unsafe void CopyOptions2(dtsOptions2* a, dtsOptions2* other)
	{
		CopyOptions2Sized(a, other, 1000);
	}

	internal static unsafe void InitRetrievedFileTable(dtsRetrievedFileTable* a)
	{
		eqb(a, 0);
	}

	internal static unsafe void CopySearchResultsItem(dtsSearchResultsItem* a, dtsSearchResultsItem* other)
	{
		CopySearchResultsItemSized(a, other, 264);
	}

	internal static unsafe int AreFileMapEntriesEqual(dtsFileMapEntry* a, dtsFileMapEntry* other)
	{
		// Only the first int of each entry is compared; the rest of the 32 bytes is ignored.
		return (*(int*)a == *(int*)other) ? 1 : 0;
	}

	[SpecialName]
	internal static unsafe dtsFileMapEntry* AssignFileMapEntry(dtsFileMapEntry* a, dtsFileMapEntry* other)
	{
		memmove(a, other, 32uL);
		return a;
	}

	internal static unsafe dtsFileMapEntry* CopyFileMapEntry(dtsFileMapEntry* a, dtsFileMapEntry* other)
	{
		memmove(a, other, 32uL);
		return a;
	}

	internal static unsafe void CopyExtractionOptions(dtsExtractionOptions* a, dtsExtractionOptions* other)
	{
		CopyExtractionOptionsSized(a, other, 96);
	}

	internal static unsafe void CopyOutputInfo(dtsOutputInfo* a, dtsOutputInfo* other)
	{
		CopyOutputInfoSized(a, other, 200);
	}

	internal static unsafe void CopySearchReportJob(dtsSearchReportJob* a, dtsSearchReportJob* other)
	{
		CopySearchReportJobSized(a, other, 224);
	}

	internal static unsafe void CopyCrashHandlerInfo(dtsCrashHandlerInfo* a, dtsCrashHandlerInfo* other)
	{
		CopyCrashHandlerInfoSized(a, other, 392);
	}

	internal static unsafe void CopyIndexInfo(dtsIndexInfo* a, dtsIndexInfo* other)
	{
		CopyIndexInfoSized(a, other, 464);
	}

	internal static unsafe void CopySearchProgressInfo(dtsSearchProgressInfo* a, dtsSearchProgressInfo* other)
	{
		CopySearchProgressInfoSized(a, other, 88);
	}

	internal static unsafe dtsUrlEncodeRequest* CopyUrlEncodeRequest(dtsUrlEncodeRequest* a, dtsUrlEncodeRequest* other)
	{
		CopyUrlEncodeRequestSized(a, other, 88);
		return a;
	}

	internal static unsafe dtsAutoUpdateSearchItemRequest* CopyAutoUpdateSearchItemRequest(dtsAutoUpdateSearchItemRequest* a, dtsAutoUpdateSearchItemRequest* other)
	{
		CopyAutoUpdateRequestSized(a, other, 56);
		return a;
	}

	internal static unsafe void CopyIcuStatus(dtsIcuStatus* a, dtsIcuStatus* other)
	{
		CopyIcuStatusSized(a, other, 20);
	}

	/// <summary>
	/// Copies only as many bytes as both structs claim to hold, with a size of 0 meaning
	/// defaultSize. The destination's own size field is then restored. Example: dest size 0, source
	/// size 2000 and default 2864 copy min(2864, 2000) = 2000 bytes, and dest's size field stays 0.
	/// The three sized copies below follow the same rules.
	/// </summary>
	internal static unsafe void CopyIndexJobSized(dtsIndexJob* dest, dtsIndexJob* source, int defaultSize)
	{
		int savedSize = *(int*)dest;
		int destSize = ((savedSize == 0) ? defaultSize : savedSize);
		int sourceSize = *(int*)source;
		long copySize = Math.Min((long)destSize, (long)((sourceSize != 0) ? sourceSize : defaultSize));
		// This copy also overwrites dest's size field with the source's, which is why the saved
		// value is written back next.
		memmove(dest, source, (ulong)copySize);
		*(int*)dest = savedSize;
	}

	internal static unsafe void CopySearchJobSized(dtsSearchJob* dest, dtsSearchJob* source, int defaultSize)
	{
		int savedSize = *(int*)dest;
		int destSize = ((savedSize == 0) ? defaultSize : savedSize);
		int sourceSize = *(int*)source;
		long copySize = Math.Min((long)destSize, (long)((sourceSize != 0) ? sourceSize : defaultSize));
		memmove(dest, source, (ulong)copySize);
		*(int*)dest = savedSize;
	}

	internal static unsafe void CopyOptionsSized(dtsOptions* dest, dtsOptions* source, int defaultSize)
	{
		int savedSize = *(int*)dest;
		int destSize = ((savedSize == 0) ? defaultSize : savedSize);
		int sourceSize = *(int*)source;
		long copySize = Math.Min((long)destSize, (long)((sourceSize != 0) ? sourceSize : defaultSize));
		memmove(dest, source, (ulong)copySize);
		*(int*)dest = savedSize;
	}

	internal static unsafe void CopyOptions2Sized(dtsOptions2* dest, dtsOptions2* source, int defaultSize)
	{
		int savedSize = *(int*)dest;
		int destSize = ((savedSize == 0) ? defaultSize : savedSize);
		int sourceSize = *(int*)source;
		long copySize = Math.Min((long)destSize, (long)((sourceSize != 0) ? sourceSize : defaultSize));
		memmove(dest, source, (ulong)copySize);
		*(int*)dest = savedSize;
	}
}
