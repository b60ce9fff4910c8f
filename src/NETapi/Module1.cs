/*
 * Declares the shared static state and the unmanaged entry points that the rest of the program
 * uses to reach native code. The entry points cover Win32 file, time, registry, thread, module and
 * critical-section calls; C runtime string, number, time and environment routines; C++ allocation,
 * stream and exception hooks; and several dts-prefixed families that pass untyped void* handles
 * and job structs. Every method is extern with no managed body, so each call crosses into native
 * code with raw pointers and sizes. Callers therefore own buffer sizing, terminators, pinning of
 * managed memory and the release of native objects they get back. Every field carries
 * FixedAddressValueType so native code can hold its address, and each starts at its zero value
 * until assigned.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using CrtImplementationDetails;

/// <summary>
/// All members are static, so every thread and caller shares one copy of each field. Nothing
/// attached to the class synchronizes access, so concurrent updates to the counters or flags need
/// Interlocked or a lock at the call site.
/// </summary>
class Module1
{
    /// <summary>
    /// FixedAddressValueType makes the runtime keep this static's address unchanged for its
    /// lifetime. A pointer to ThreadIndex taken once, such as one stored by native code, stays
    /// valid across garbage collections. It starts at 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int ThreadIndex;

    /// <summary>
    /// PrimaryProgress, SecondaryProgress, TertiaryProgress and QuaternaryProgress all get the
    /// fixed-address treatment. Each can be handed to native code by address and updated in place
    /// without the pointer going stale. Until assigned, each holds the zero value of the Progress
    /// type.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress PrimaryProgress;

    /// <summary>
    /// This is a separate fixed-address record from PrimaryProgress, so a pointer to one never
    /// aliases the other.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress SecondaryProgress;

    /// <summary>
    /// ThreadCount starts at 0. Because its address is fixed, native code can read it through a
    /// pointer while managed code changes it. Reading it and then updating it is two separate
    /// steps, so an increment from several threads needs Interlocked.Increment.
    /// </summary>
    [FixedAddressValueType]
    internal static int ThreadCount;

    /// <summary>
    /// IsInitialized starts false and stays false until a caller sets it. Code that gates one-time
    /// setup on this flag must test and set it under a lock. Otherwise two threads can both see
    /// false and both run the setup.
    /// </summary>
    [FixedAddressValueType]
    internal static bool IsInitialized;

    /// <summary>
    /// This third fixed-address progress record follows the same rules as PrimaryProgress.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress TertiaryProgress;

    /// <summary>
    /// This fourth fixed-address progress record follows the same rules as PrimaryProgress.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress QuaternaryProgress;

    /// <summary>
    /// The type delegate*&lt;void&gt;* is a pointer to a slot that holds a parameterless unmanaged
    /// function pointer, not a function pointer itself. Getting the function takes one dereference,
    /// and calling it is a second step. The field starts null.
    /// </summary>
    [FixedAddressValueType]
    unsafe internal static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// ProcessHeap is an untyped pointer stored at a fixed address. It starts null, so it must be
    /// assigned before anything dereferences it.
    /// </summary>
    [FixedAddressValueType]
    unsafe internal static void* ProcessHeap;

    /// <summary>
    /// ProcessHeapFlags is an int kept beside ProcessHeap at a fixed address, and it starts at 0.
    /// </summary>
    [FixedAddressValueType]
    unsafe internal static int ProcessHeapFlags;

    /// <summary>
    /// This unsigned 64-bit counter starts at 0. C# arithmetic on it is unchecked by default, so
    /// subtracting past zero wraps to a value near 18446744073709551615 instead of going negative.
    /// </summary>
    [FixedAddressValueType]
    unsafe internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// This field has the same delegate*&lt;void&gt;* type as __onexitend_app_domain. Subtracting
    /// one such pointer from another gives a count of slots, not bytes, because C# pointer
    /// arithmetic scales by the pointee size. With 8-byte slots, addresses 4096 and 4120 are 3
    /// slots apart.
    /// </summary>
    [FixedAddressValueType]
    unsafe internal static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// DecodePointer reverses EncodePointer within the same process, and a value must be decoded
    /// before it is called. The reliability contract promises the call neither corrupts state nor
    /// fails inside a constrained execution region. SuppressUnmanagedCodeSecurity skips the
    /// security stack walk on each call.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint="DecodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// EncodePointer mixes the pointer with a per-process secret. The stored result cannot be
    /// called directly and must pass through DecodePointer in the same process first.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint="EncodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* EncodePointer(void* _Ptr);

    /// <summary>
    /// This entry is marked as implemented in unmanaged code, and PreserveSig keeps the signature
    /// exactly as declared. It has no DllImport. In C++, the std.nothrow_t tag selects the
    /// allocation form that reports failure by returning null instead of throwing, so callers test
    /// the returned pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* AllocateMemoryNoThrow(ulong p0, std.nothrow_t* p1);

    /// <summary>
    /// Each DllImport here uses Cdecl, so the caller removes the arguments from the stack.
    /// SetLastError=true makes the marshaler save the thread's Win32 last-error value right after
    /// the call, where Marshal.GetLastWin32Error can read it. __std_exception_destroy takes a
    /// pointer to a standard exception's __std_exception_data block.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void __std_exception_destroy(__std_exception_data* p0);

    /// <summary>
    /// __std_exception_copy takes two __std_exception_data pointers of the same type. The compiler
    /// cannot catch them being swapped, so argument order is the only guard.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void __std_exception_copy(__std_exception_data* p0,
        __std_exception_data* p1);

    /// <summary>
    /// _CxxThrowException raises a C++ exception from an object pointer and its _s__ThrowInfo
    /// metadata. It does not return normally, so code placed after the call runs only through
    /// exception handling.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// memmove copies p2 bytes from p1 to p0, handles overlapping ranges, and returns p0. Shifting
    /// a 10-byte buffer left by 2 (destination buf, source buf + 2, count 8) is therefore valid.
    /// The count is in bytes, so UTF-16 text needs its length multiplied by 2.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* memmove(void* p0, void* p1, ulong p2);

    /// <summary>
    /// AllocateRaw takes a byte count and returns an untyped pointer. Like the other
    /// Unmanaged/PreserveSig entries, it has no DllImport, and its signature does not show how it
    /// reports a failed allocation.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* AllocateRaw(ulong p0);

    /// <summary>
    /// FreeSized takes the pointer together with a byte count. The count is a ulong, so a negative
    /// int cast to it becomes a huge value rather than an error.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void FreeSized(void* p0, ulong p1);

    /// <summary>
    /// This delete takes a size; a single-argument delete is declared further down. C# chooses
    /// between them by argument count, so dropping the size silently selects the other entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void delete(void* p0, ulong p1);

    /// <summary>
    /// FreeMemory takes only the pointer, unlike FreeSized and the two-argument delete.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void FreeMemory(void* p0);

    /// <summary>
    /// The __Cxx entries are C++ exception-runtime hooks that traffic in untyped pointers and int
    /// results. Because every pointer parameter is void*, the compiler cannot catch arguments
    /// passed in the wrong order.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int __CxxQueryExceptionSize();

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int __CxxDetectRethrow(void* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// __CxxExceptionFilter takes three void* arguments and an int, so argument position is the
    /// only thing telling the pointers apart.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// AllocateMemory takes only a byte count, while AllocateMemoryNoThrow also takes the nothrow
    /// tag. Both return an untyped pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* AllocateMemory(ulong p0);

    /// <summary>
    /// LeaveCriticalSection must be called by the thread that owns the section, once for each
    /// EnterCriticalSection that thread made. The section is recursive, so a thread that entered
    /// twice must leave twice before another thread can enter.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// EnterCriticalSection blocks until the section is free, or returns at once if the calling
    /// thread already owns it. The _RTL_CRITICAL_SECTION must keep one address from
    /// InitializeCriticalSection through DeleteCriticalSection. It therefore has to live in
    /// unmanaged or fixed-address memory, not inside a movable managed object.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// CreateDirectoryW returns nonzero on success, or 0 with the reason saved as the last error.
    /// It creates only the final path component, so a folder two levels deep needs its parent
    /// created first. A directory that already exists fails with ERROR_ALREADY_EXISTS, and a null
    /// security-attributes pointer selects the defaults.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int CreateDirectoryW(char* p0, _SECURITY_ATTRIBUTES* p1);

    /// <summary>
    /// _wstat64 fills a _stat64 for a wide path. It returns 0 on success, or -1 with errno set, so
    /// its failure reason lives in errno rather than in the Win32 last error.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int _wstat64(char* p0, _stat64* p1);

    /// <summary>
    /// RemoveDirectoryW succeeds only on an empty directory, so nested trees are emptied
    /// depth-first before each level is removed. It returns nonzero on success.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int RemoveDirectoryW(char* p0);

    /// <summary>
    /// DeleteFileW fails on a file with the read-only attribute set, so that bit must be cleared
    /// with SetFileAttributesW before the delete. It returns nonzero on success.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int DeleteFileW(char* p0);

    /// <summary>
    /// SetFilePointerEx takes the distance as a _LARGE_INTEGER by value and writes the new position
    /// to p2 when p2 is not null. p3 selects the origin: 0 for the start, 1 for the current
    /// position, 2 for the end. A distance of 0 with method 2 moves to the end and reports the file
    /// size in p2.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int SetFilePointerEx(void* p0, _LARGE_INTEGER p1,
        _LARGE_INTEGER* p2, uint p3);

    /// <summary>
    /// CopyFileW copies p0 to p1 and returns nonzero on success. A nonzero p2 makes it fail when
    /// the destination already exists instead of overwriting it.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int CopyFileW(char* p0, char* p1, int p2);

    /// <summary>
    /// SetFileAttributesW replaces the whole attribute set with p1. Clearing one bit therefore
    /// means reading the current value with GetFileAttributesW, masking, and writing back: 0x21
    /// with read-only (0x1) cleared becomes 0x20.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int SetFileAttributesW(char* p0, uint p1);

    /// <summary>
    /// GetFileAttributesW returns the attribute bits, or 0xFFFFFFFF (INVALID_FILE_ATTRIBUTES) when
    /// the path cannot be queried. Since that failure value has every bit set, it must be tested
    /// before checking a single bit such as 0x10 for a directory.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern uint GetFileAttributesW(char* p0);

    /// <summary>
    /// CreateFileW returns INVALID_HANDLE_VALUE, the pointer value -1, on failure, not null, so a
    /// null check misses failures. p1 is the access mask, p2 the share mode, p4 the creation
    /// disposition, p5 the flags and attributes, and p6 an optional template handle. Each returned
    /// handle is released by exactly one CloseHandle.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* CreateFileW(char* p0, uint p1, uint p2,
        _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    /// <summary>
    /// wcsncmp compares at most p2 UTF-16 units by value and stops early at a terminator, so it is
    /// case-sensitive. With a count of 3, "abcX" and "abcY" compare equal (0).
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int wcsncmp(char* p0, char* p1, ulong p2);

    /// <summary>
    /// SetEndOfFile moves the end of file to the handle's current position, so SetFilePointerEx
    /// must set that position first. Positioning at 100 and calling it leaves a 100-byte file,
    /// whether that shrinks the file or grows it.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int SetEndOfFile(void* p0);

    /// <summary>
    /// CloseHandle returns nonzero on success. After a successful close the same numeric value can
    /// be handed out by a later open, so the old copy must not be used again.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int CloseHandle(void* p0);

    /// <summary>
    /// ReadFile reads up to p2 bytes into p1 and stores the count read in p3; p4 is null for
    /// synchronous handles. On a synchronous handle, a nonzero return with a count of 0 means end
    /// of file. Read loops therefore stop on a zero count rather than waiting for a failure.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int ReadFile(void* p0, void* p1, uint p2, uint* p3,
        _OVERLAPPED* p4);

    /// <summary>
    /// Sleep suspends the calling thread for at least p0 milliseconds. Sleep(0) gives the rest of
    /// the time slice to another ready thread.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void Sleep(uint p0);

    /// <summary>
    /// WriteFile writes p2 bytes from p1 and stores the count written in p3. A nonzero return means
    /// success, and comparing the count with p2 confirms the whole buffer went out.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int WriteFile(void* p0, void* p1, uint p2, uint* p3,
        _OVERLAPPED* p4);

    /// <summary>
    /// GetFileTime fills the creation, last-access and last-write times through p1, p2 and p3, and
    /// any of the three may be null to skip that value. Each FILETIME counts 100-nanosecond units,
    /// so one second is 10,000,000.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int GetFileTime(void* p0, _FILETIME* p1,
        _FILETIME* p2, _FILETIME* p3);

    /// <summary>
    /// GetFileInformationByHandle fills a _BY_HANDLE_FILE_INFORMATION for an open handle. The file
    /// size comes split into high and low 32-bit halves, so size = high * 4294967296 + low.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int GetFileInformationByHandle(void* p0,
        _BY_HANDLE_FILE_INFORMATION* p1);

    /// <summary>
    /// SetFileTime takes the creation, access and write times in that order, and a null pointer
    /// leaves that time unchanged. The handle must have been opened with write-attribute access.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int SetFileTime(void* p0,
        _FILETIME* p1, _FILETIME* p2, _FILETIME* p3);

    /// <summary>
    /// The last-error value is per thread and is overwritten by later calls that set it, so it must
    /// be read immediately after the failing call. With SetLastError=true on these imports,
    /// Marshal.GetLastWin32Error returns the value the marshaler saved at that point.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern uint GetLastError();

    /// <summary>
    /// clock returns ticks since process start, or -1 if unavailable. Ticks are in units of
    /// CLOCKS_PER_SEC, which is 1000 in the Windows C runtime, so two readings 2500 ticks apart are
    /// 2.5 seconds.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int clock();

    /// <summary>
    /// GetCurrentProcessId identifies the calling process only while that process lives. The system
    /// can reuse the number afterwards.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern uint GetCurrentProcessId();

    /// <summary>
    /// FlushFileBuffers pushes buffered writes for the handle to the device and returns nonzero on
    /// success. The handle needs write access.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int FlushFileBuffers(void* p0);

    /// <summary>
    /// strftime writes at most p1 bytes, including the terminator, and returns the count without
    /// it, or 0 if the result does not fit. The format "%Y-%m-%d" needs 11 bytes, so a 10-byte
    /// buffer yields 0 and leaves unusable contents.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern ulong strftime(sbyte* p0, ulong p1, sbyte* p2, tm* p3);

    /// <summary>
    /// _time64 returns seconds since the Unix epoch as a 64-bit value. It also stores that value
    /// through p0 when p0 is not null.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern long _time64(long* p0);

    /// <summary>
    /// _localtime64_s takes the destination tm first and a pointer to the time value second, and
    /// applies daylight saving. It returns 0 on success or an errno code; on an invalid time it
    /// sets the tm fields to -1.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int _localtime64_s(tm* p0, long* p1);

    /// <summary>
    /// _gmtime64_s uses the same argument order and return rule as _localtime64_s but produces UTC.
    /// In the result, tm_year counts years since 1900 and tm_mon counts months from 0, so January
    /// is 0.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int _gmtime64_s(tm* p0, long* p1);

    /// <summary>
    /// _mkgmtime64 turns a UTC tm back into seconds, normalizing out-of-range fields in p0 as it
    /// goes. For example, tm_mday 32 with tm_mon 0 becomes day 1 of tm_mon 1. It returns -1 on
    /// error.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern long _mkgmtime64(tm* p0);

    /// <summary>
    /// atol stops at the first character that cannot continue a number and reports no errors.
    /// "42abc" gives 42 and "abc" gives 0, so a real 0 cannot be told apart from bad input; strtol
    /// offers an end pointer instead. The return is int because long is 32 bits on Windows.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int atol(sbyte* p0);

    /// <summary>
    /// GetDateFormatW formats p2 (null means the current local date) with format p3 (null means the
    /// locale default) into p4. With p5 equal to 0 it writes nothing and returns the needed size in
    /// characters, terminator included. Otherwise it returns the characters written including the
    /// terminator, or 0 on failure.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int GetDateFormatW(uint p0, uint p1,
        _SYSTEMTIME* p2, char* p3, char* p4, int p5);

    /// <summary>
    /// FileTimeToSystemTime splits a FILETIME into fields without any time zone adjustment, so a
    /// UTC file time stays UTC. It returns nonzero on success.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int FileTimeToSystemTime(_FILETIME* p0, _SYSTEMTIME* p1);

    /// <summary>
    /// SystemTimeToFileTime is the inverse, and it validates the fields: an impossible value such
    /// as wMonth 13 makes it return 0.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int SystemTimeToFileTime(_SYSTEMTIME* p0, _FILETIME* p1);

    /// <summary>
    /// SystemTimeToTzSpecificLocalTime converts the UTC time in p1 to local time in p2 for time
    /// zone p0, or for the active zone when p0 is null. Showing a file time locally therefore takes
    /// FileTimeToSystemTime first and this call second.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int SystemTimeToTzSpecificLocalTime(_TIME_ZONE_INFORMATION* p0,
        _SYSTEMTIME* p1, _SYSTEMTIME* p2);

    /// <summary>
    /// strncmp compares at most p2 bytes by value, so a count of 0 gives 0 for any inputs.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int strncmp(sbyte* p0, sbyte* p1, ulong p2);

    /// <summary>
    /// StreamWrite takes a std.gp pointer, a byte buffer and a 64-bit count, and returns a std.gp
    /// pointer; StreamRead and StreamReadText use std.go in the same shape. The count is in bytes
    /// because the buffer is sbyte*.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern std.gp* StreamWrite(std.gp* p0, sbyte* p1, long p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern std.go* StreamRead(std.go* p0, sbyte* p1, long p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern std.go* StreamReadText(std.go* p0, sbyte* p1);

    /// <summary>
    /// StreamBufferPutChars takes a std.gt pointer, a byte buffer and a count. It returns a long,
    /// not a stream pointer as StreamWrite does.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern long StreamBufferPutChars(std.gt* p0, sbyte* p1, long p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern sbyte StreamFillChar(std.gu* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern std.gt* StreamBuffer(std.gu* p0);

    /// <summary>
    /// The bool parameter is marshaled as U1, a single byte matching a C++ bool. Without that
    /// MarshalAs, a C# bool crosses as a 4-byte value of a different size from what the native side
    /// reads.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void StreamSetState(std.gu* p0, int p1,
        [MarshalAs(UnmanagedType.U1)] bool p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern std.gp* StreamFlush(std.gp* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void StreamFinishOutput(std.gp* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern std.gp* StreamTie(std.gu* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void ThrowStdError(sbyte* p0);

    /// <summary>
    /// _invoke_watson is the C runtime's invalid-parameter report. It takes expression, function
    /// and file strings, a line number and a reserved value, and it ends the process instead of
    /// returning.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void _invoke_watson(char* p0, char* p1, char* p2,
        uint p3, ulong p4);

    /// <summary>
    /// IsExceptionPending returns a one-byte bool (U1), so only the low byte of the native result
    /// is read.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static extern bool IsExceptionPending();

    /// <summary>
    /// Two StreamWidth overloads share the name: this one takes a long after the std.ios_base
    /// pointer, and the later one takes only the pointer. C# resolves them by argument count, so
    /// removing the second argument switches to the other entry.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern long StreamWidth(std.ios_base* p0, long p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int StreamBufferPutChar(std.gt* p0, sbyte p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int StreamFlags(std.ios_base* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern long StreamWidth(std.ios_base* p0);

    /// <summary>
    /// getenv_s writes the value of variable p3 into p1, whose capacity is p2, and stores the
    /// needed size, terminator included, in p0. An unset variable returns 0 with that size set to
    /// 0, and a buffer that is too small returns ERANGE. Calling first with a null buffer and size
    /// 0 gives the size to allocate.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int getenv_s(ulong* p0, sbyte* p1, ulong p2, sbyte* p3);

    /// <summary>
    /// _wcsicmp compares wide strings ignoring case and returns a value below, equal to or above 0;
    /// "ABC" and "abc" give 0.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int _wcsicmp(char* p0, char* p1);

    /// <summary>
    /// GetShortPathNameA is the ANSI form, so p0 and p1 are byte strings in the active code page,
    /// unlike the UTF-16 W calls here. It returns the length without the terminator on success, the
    /// needed size with the terminator when p2 is too small, and 0 on failure.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern uint GetShortPathNameA(sbyte* p0, sbyte* p1, uint p2);

    /// <summary>
    /// isalpha requires EOF or a value from 0 to 255. An sbyte above 127 arrives negative (byte
    /// 0xE9 is -23), so it must go through byte first, passing 233.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int isalpha(int p0);

    /// <summary>
    /// GetTempPathW writes a path ending in a backslash. It returns the length without the
    /// terminator when p1 is big enough, and the needed length with the terminator when it is not.
    /// A result greater than p0 therefore means retrying with a larger buffer, and 0 means failure.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern uint GetTempPathW(uint p0, char* p1);

    /// <summary>
    /// GetCurrentDirectoryW follows GetTempPathW's size rules: a return greater than p0 is the
    /// buffer size needed, terminator included.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern uint GetCurrentDirectoryW(uint p0, char* p1);

    /// <summary>
    /// wcschr returns the address of the first p1 in p0, or null if it is absent. The char is
    /// marshaled as U2 to match a 2-byte wchar_t, and searching for '\0' returns the terminator's
    /// address.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern char* wcschr(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern char* FindWideSubstring(char* p0, char* p1);

    /// <summary>
    /// _wcsupr_s converts in place, and p1 is the buffer size in characters including the
    /// terminator. If no terminator lies within p1, it fails with EINVAL instead of converting part
    /// of the string. _wcslwr_s and the byte forms _strlwr_s and _strupr_s follow the same size
    /// rule.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int _wcsupr_s(char* p0, ulong p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int _wcslwr_s(char* p0, ulong p1);

    /// <summary>
    /// MultiByteToWideChar converts p3 bytes of p2 from code page p0 into p4. A p3 of -1 includes
    /// the terminator, so "abc" yields 4 characters, and a p5 of 0 returns the needed count without
    /// writing anything. It returns 0 on failure, with the reason in the last error.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int MultiByteToWideChar(uint p0, uint p1,
        sbyte* p2, int p3, char* p4, int p5);

    /// <summary>
    /// _wcsnicmp combines the case folding of _wcsicmp with the length cap of wcsncmp.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int _wcsnicmp(char* p0, char* p1, ulong p2);

    /// <summary>
    /// SysAllocStringLen allocates a BSTR of p1 characters plus a terminator and copies p1
    /// characters from p0, leaving them uninitialized when p0 is null. It returns null when memory
    /// runs out. The result is released with SysFreeString, not with the allocation routines
    /// declared here.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern char* SysAllocStringLen(char* p0, uint p1);

    /// <summary>
    /// atoi parses like atol and has the same lack of error reporting: " -7x" gives -7.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int atoi(sbyte* p0);

    /// <summary>
    /// StreamIsGood and StreamHasFailed both return one-byte bools (U1). They take std.ios_base
    /// pointers, the same type that StreamFlags and StreamWidth take.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static extern bool StreamIsGood(std.ios_base* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static extern bool StreamHasFailed(std.ios_base* p0);

    /// <summary>
    /// strtol parses p0 in base p2 and stores the address of the first unparsed character through
    /// p1. Base 0 reads the prefix, so "0x1A" gives 26, "017" gives 15 and "17" gives 17. An
    /// out-of-range value returns the 32-bit limit with errno set to ERANGE, and an end pointer
    /// equal to p0 means no digits were read.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int strtol(sbyte* p0, sbyte** p1, int p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern sbyte* FindSubstring(sbyte* p0, sbyte* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern sbyte* FindChar(sbyte* p0, int p1);

    /// <summary>
    /// _strlwr_s changes bytes according to the C runtime locale. p1 is the buffer size in bytes,
    /// terminator included.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int _strlwr_s(sbyte* p0, ulong p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int _strupr_s(sbyte* p0, ulong p1);

    /// <summary>
    /// strnlen counts bytes up to the first terminator but never more than p1. "abc" with a limit
    /// of 10 gives 3, while an 8-byte buffer with no terminator and a limit of 8 gives 8.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern ulong strnlen(sbyte* p0, ulong p1);

    /// <summary>
    /// WideCharToMultiByte converts p3 UTF-16 units from p2 into the p5 bytes at p4 for code page
    /// p0. A p3 of -1 includes the terminator, and a p5 of 0 returns the size needed without
    /// writing. For UTF-8 (65001), p6 and p7 must be null or the call fails. A character such as
    /// 'é' takes 2 UTF-8 bytes.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int WideCharToMultiByte(uint p0, uint p1, char* p2,
        int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    /// <summary>
    /// _stricmp is the byte-string form of _wcsicmp, and _strnicmp the byte-string form of
    /// _wcsnicmp.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int _stricmp(sbyte* p0, sbyte* p1);

    /// <summary>
    /// dtssUtf8Decode2 takes the char buffer and its long count first and the sbyte buffer and
    /// count second; dtssUtf8Encode2 takes them in the opposite order. Both end with a long* and
    /// return a long, so calling one where the other was meant still compiles.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern long dtssUtf8Decode2(char* p0, long p1, sbyte* p2,
        long p3, long* p4);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern long dtssUtf8Encode2(sbyte* p0, long p1,
        char* p2, long p3, long* p4);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int _strnicmp(sbyte* p0, sbyte* p1, ulong p2);

    /// <summary>
    /// _i64toa_s writes p0 in radix p3 (2 to 36) into p1, and p2 is the buffer size including the
    /// terminator. Base 10 needs 21 bytes for the most negative value, since "-9223372036854775808"
    /// is 20 characters, and base 2 needs 65. It returns 0 on success, or an errno code if the
    /// buffer is too small.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int _i64toa_s(long p0, sbyte* p1, ulong p2, int p3);

    /// <summary>
    /// _ui64toa_s needs at most 21 bytes in base 10, because 18446744073709551615 has 20 digits.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int _ui64toa_s(ulong p0, sbyte* p1, ulong p2, int p3);

    /// <summary>
    /// _ultoa_s takes a 32-bit unsigned value; 4294967295 needs 11 bytes in base 10 and 33 in base
    /// 2.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int _ultoa_s(uint p0, sbyte* p1, ulong p2, int p3);

    /// <summary>
    /// _itoa_s writes a minus sign only in base 10 and treats the value as unsigned in any other
    /// radix. In base 10, -2147483648 needs 12 bytes.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int _itoa_s(int p0, sbyte* p1, ulong p2, int p3);

    /// <summary>
    /// strrchr returns the last occurrence, or null if there is none. In "a\b\c.txt", searching for
    /// '\' points at "\c.txt", so one byte past that result is the file name.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern sbyte* strrchr(sbyte* p0, int p1);

    /// <summary>
    /// isspace follows isalpha's argument range rule. In the default locale, space, tab, newline,
    /// vertical tab, form feed and carriage return count as whitespace.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int isspace(int p0);

    /// <summary>
    /// dtsSF_Free takes a void*. The dtsSF_, dtsSR_, dtsWLB_, dtsJO_ and dtsIndexCache_ handles are
    /// all untyped, so passing one family's pointer to another family's function compiles without
    /// complaint.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSF_Free(void* p0);

    /// <summary>
    /// ResumeThread returns the suspend count from before the call, or 0xFFFFFFFF on failure, and
    /// the thread runs once the count reaches 0. A thread created suspended returns 1 and starts;
    /// one suspended twice needs two calls.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern uint ResumeThread(void* p0);

    /// <summary>
    /// SetThreadPriority returns nonzero on success. Calling it on a suspended thread before
    /// ResumeThread sets the priority before that thread runs any code.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int SetThreadPriority(void* p0, int p1);

    /// <summary>
    /// _endthreadex ends the calling thread with exit code p0 and does not return. It applies to
    /// threads started by _beginthreadex, and any code after the call never runs.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void _endthreadex(uint p0);

    /// <summary>
    /// dtssListIndex, dtssConvertFile2, dtssDoIndexJob, dtssDoSearchJob and dtssMapHitsInFile each
    /// take a pointer to a job struct plus a separate short*. Both pointers are handed to native
    /// code, so managed structs passed this way must stay pinned or on the stack for the whole
    /// call.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssListIndex(dtsListIndexJob* p0, short* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssConvertPath2(dtsConvertPathRequest* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSR_MakeReport(void* p0,
        dtsSearchReportJob* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* dtsSR_UrlEncodeItem2(void* p0, int p1, int p2, int p3);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssConvertFile2(dtsFileConvertJob2* p0,
        short* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssDoIndexJob(dtsIndexJob* p0, short* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssVerifyIndex(dtsIndexVerifyJob* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssMergeIndexes(dtsIndexMergeJob* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssDoSearchJob(dtsSearchJob* p0, short* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtsSF_AddIndex(void* p0, sbyte* p1);

    /// <summary>
    /// dtsSF_Alloc takes no arguments and returns an untyped pointer of the kind the other dtsSF_
    /// functions take first. dtsSF_Copy and dtsSF_Read also return such pointers.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* dtsSF_Alloc();

    /// <summary>
    /// dtssIntArrayGetLength returns an int for a handle. dtssIntArrayGetItems takes the
    /// destination int* followed by an int, while dtssIntArrayGetItemRange takes two ints before
    /// the destination, so the two readers order their arguments differently.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtssIntArrayGetLength(void* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtssIntArrayGetItems(void* p0, int* p1, int p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssIntArrayDelete(void* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* dtsSR_GetSelections(void* p0);

    /// <summary>
    /// dtsSR_GetDocInfoStrings writes into a caller byte buffer with an int capacity and returns an
    /// int. dtsSR_GetDocInfo fills a dtsSearchResultsItem struct instead. Both take a handle and an
    /// int first.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtsSR_GetDocInfoStrings(void* p0, int p1,
        sbyte* p2, int p3);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtsSR_GetDocInfo(void* p0, int p1,
        dtsSearchResultsItem* p2);

    /// <summary>
    /// dtssStringGetLength and dtssStringGetText take the same untyped handle. GetText writes into
    /// a caller buffer whose capacity is passed as an int, so that buffer must exist before the
    /// call.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtssStringGetLength(void* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtssStringGetText(void* p0, sbyte* p1, int p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssStringDelete(void* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* dtsSR_MakePdfWebHighlightFile(void* p0,
        int p1, sbyte* p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* dtsSR_Copy(void* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSR_GetCounts(void* p0, int* p1, int* p2, int* p3);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtsSR_GetSearchFlags(void* p0, int* p1, int* p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSR_GetSearchRequest(void* p0, sbyte* p1, int p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSR_Free(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void delete(void* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSR_Sort(void* p0, int p1, sbyte* p2);

    /// <summary>
    /// dtsSR_Alloc takes two ints and returns an untyped pointer. dtsSR_Copy, dtsSR_GetSelections
    /// and dtsSR_SerializeAsXml also return void*, so only the function name records what each
    /// pointer is.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* dtsSR_Alloc(int p0, int p1);

    /// <summary>
    /// dtssGetOptions2 takes a dtsOptions2 pointer, a byte buffer, its int capacity and an int*,
    /// while dtssSetOptions2 takes the struct and a short*. dtssGetOptions and dtssSetOptions use
    /// the different dtsOptions struct, so the two struct types are not interchangeable.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssGetOptions2(dtsOptions2* p0, sbyte* p1, int p2, int* p3);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssSetOptions2(dtsOptions2* p0, short* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssSetOptions(dtsOptions* p0, short* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssGetOptions(dtsOptions* p0, short* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsIndexCache_Free(void* p0);

    /// <summary>
    /// dtsIndexCache_Alloc takes two ints and returns the untyped pointer that the other
    /// dtsIndexCache_ calls take first. Options go in and status comes out through the
    /// dtsIndexCacheOptions and dtsIndexCacheStatus structs.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* dtsIndexCache_Alloc(int p0, int p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* dtsIndexCache_GetOpenIndexes(void* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtsIndexCache_CloseIndex(void* p0, sbyte* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsIndexCache_SetOptions(void* p0,
        dtsIndexCacheOptions* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsIndexCache_GetStatus(void* p0,
        dtsIndexCacheStatus* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssGetIndexInfo(sbyte* p0, dtsIndexInfo* p1,
        short* p2);

    /// <summary>
    /// DeleteCriticalSection may be called only when no thread owns or waits on the section.
    /// Afterwards the structure must be initialized again before any further EnterCriticalSection.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// InitializeCriticalSection must run once before the first EnterCriticalSection on the
    /// structure. Initializing a section that is in use corrupts it.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// dtssCheckConfiguration returns a one-byte bool (U1) and also takes a dtsErrorInfo pointer.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static extern bool dtssCheckConfiguration(int p0, dtsErrorInfo* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* dtsSF_GetIndexPath(void* p0, int p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtssIntArrayGetItemRange(void* p0, int p1,
        int p2, int* p3);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* dtsSF_GetItems(void* p0, int p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtsSF_Write(void* p0, sbyte* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* dtsSF_Read(sbyte* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtsSF_Equals(void* p0, void* p1);

    /// <summary>
    /// dtsSF_Or, dtsSF_AndNot and dtsSF_And take two handles and return nothing. Any combined
    /// result therefore cannot come back as a new handle.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSF_Or(void* p0, void* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSF_AndNot(void* p0, void* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSF_And(void* p0, void* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSF_SelectItemsBySearch(void* p0, int p1,
        dtsSearchJob* p2, int p3);

    /// <summary>
    /// dtsSF_SetSelections takes a uint* plus a uint and an int, while dtsSF_SelectItems takes two
    /// uint values directly in place of the pointer.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSF_SetSelections(void* p0, int p1, uint* p2,
        uint p3, int p4);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSF_SelectItems(void* p0, int p1, uint p2,
        uint p3, int p4);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSF_SelectNone(void* p0, int p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSF_SelectAll(void* p0, int p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* dtsSF_Copy(void* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtsSF_GetIndexCount(void* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSR_UnionWith(void* p0, void* p1);

    /// <summary>
    /// dtsSR_IntersectionOf takes three handles and dtsSR_UnionWith takes two, and neither returns
    /// a value.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSR_IntersectionOf(void* p0, void* p1, void* p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssMapHitsInFile(dtsMapHitsJob* p0,
        dtsSearchResultsItem* p1, short* p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSR_MakePdfHighlightFile(void* p0, int p1,
        sbyte* p2, sbyte* p3);

    /// <summary>
    /// dtsSR_UrlEncodeItem writes into a caller byte buffer with an int capacity and returns an
    /// int. dtsSR_UrlEncodeItem2 takes no buffer and returns an untyped pointer, so the two are not
    /// interchangeable.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtsSR_UrlEncodeItem(void* p0, int p1, sbyte* p2, int p3);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtsSR_UrlDecodeItem(void* p0, sbyte* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* dtsSR_SerializeAsXml(void* p0, int p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSR_SerializeFromXml(void* p0, sbyte* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsSR_SetSortKey(void* p0, int p1, sbyte* p2);

    /// <summary>
    /// dtsSR_AddItems takes a byte buffer, an int and an int*. dtsSR_AddItem takes the buffer, two
    /// ints and an int*. Both return an int.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtsSR_AddItems(void* p0, sbyte* p1, int p2, int* p3);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtsSR_AddItem(void* p0, sbyte* p1, int p2, int p3, int* p4);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssDebugLogEx(sbyte* p0, int p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssInstallCrashDiagnostics(dtsCrashHandlerInfo* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssVersionEx(dtsVersionInfo* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtssAddToLog(sbyte* p0);

    /// <summary>
    /// dtsJO_Create takes a dtsOptions pointer and returns an untyped pointer, the kind
    /// dtsJO_GetOptions and dtsJO_Free take first.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* dtsJO_Create(dtsOptions* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsJO_GetOptions(void* p0, dtsOptions* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsJO_Free(void* p0);

    /// <summary>
    /// __ExceptionPtrDestroy and __ExceptionPtrCopy take untyped pointers. The copy takes two of
    /// the same type, so nothing checks their order.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void __ExceptionPtrDestroy(void* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void __ExceptionPtrCopy(void* p0, void* p1);

    /// <summary>
    /// RegCloseKey releases a key opened by RegOpenKeyExW. The registry calls return their error
    /// code directly, 0 for success, rather than a nonzero BOOL with the code in the last error.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int RegCloseKey(HKEY__* p0);

    /// <summary>
    /// RegQueryValueExW requires p2 to be null. p5 holds the buffer size in bytes on input and the
    /// data size on output. A buffer that is too small returns ERROR_MORE_DATA (234) with the
    /// needed size in p5. A 10-character string with its terminator is 22 bytes, and stored string
    /// data may lack a terminator.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2,
        uint* p3, byte* p4, uint* p5);

    /// <summary>
    /// RegOpenKeyExW opens subkey p1 under p0 with access mask p3 and stores the new key through
    /// p4. Each successful open is paired with one RegCloseKey.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2,
        uint p3, HKEY__** p4);

    /// <summary>
    /// GetModuleHandleW returns an already loaded module without adding a reference, or the
    /// executable's module for a null name, and null if the module is not loaded. Its result must
    /// not be passed to FreeLibrary.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern HINSTANCE__* GetModuleHandleW(char* p0);

    /// <summary>
    /// FreeLibrary removes one reference added by LoadLibraryW, and the module unloads when the
    /// count reaches 0. Two LoadLibraryW calls therefore need two FreeLibrary calls.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int FreeLibrary(HINSTANCE__* p0);

    /// <summary>
    /// LoadLibraryW returns null on failure, with the reason in the last error. For a module that
    /// is already loaded, it returns the same handle and increments its reference count.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern HINSTANCE__* LoadLibraryW(char* p0);

    /// <summary>
    /// OutputDebugStringW sends a terminated wide string to an attached debugger and has no visible
    /// effect when none is attached.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void OutputDebugStringW(char* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsWLB_SetFlags(void* p0, int p1);

    /// <summary>
    /// dtsWLB_GetField and dtsWLB_GetWord2 copy text into a caller byte buffer sized by an int.
    /// GetWord2 also reports two ints through pointers.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsWLB_GetField(void* p0, int p1, sbyte* p2, int p3);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsWLB_GetWord2(void* p0, int p1, sbyte* p2,
        int p3, int* p4, int* p5);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsWLB_Free(void* p0);

    /// <summary>
    /// dtsWLB_Sort returns a one-byte bool (U1).
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static extern bool dtsWLB_Sort(void* p0, int p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsWLB_ListFields(void* p0, int p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsWLB_SetSearchFilter(void* p0, void* p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsWLB_ListFieldValues(void* p0, sbyte* p1,
        sbyte* p2, int p3);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsWLB_ListMatchingWords(void* p0,
        sbyte* p1, int p2, int p3, int p4);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtsWLB_GetCount(void* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsWLB_ListWords(void* p0, sbyte* p1, int p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void dtsWLB_CloseIndex(void* p0);

    /// <summary>
    /// dtsWLB_GetLastError takes a handle argument, unlike the Win32 GetLastError declared above,
    /// so the two are different calls and cannot stand in for each other.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtsWLB_GetLastError(void* p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int dtsWLB_OpenIndex(void* p0, sbyte* p1);

    /// <summary>
    /// dtsWLB_Alloc takes no arguments and returns the untyped pointer that dtsWLB_OpenIndex, the
    /// listing calls and dtsWLB_Free take first.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* dtsWLB_Alloc();

    /// <summary>
    /// __FrameUnwindFilter takes _EXCEPTION_POINTERS, the structured-exception record and context
    /// pair, and returns an int.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// __current_exception_context and __current_exception return void**, the addresses of pointer
    /// slots, so getting the pointer itself takes one dereference.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void** __current_exception_context();

    /// <summary>
    /// terminate calls the installed terminate handler, which by default calls abort, and it does
    /// not return.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void terminate();

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void** __current_exception();

    /// <summary>
    /// _getFiberPtrId is marked unmanaged with PreserveSig and has no DllImport, like the
    /// allocation entries, and it returns an untyped pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* _getFiberPtrId();

    /// <summary>
    /// _cexit runs the C runtime's termination work, such as atexit handlers and stream flushing,
    /// without ending the process, so execution continues after it returns.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void _cexit();

    /// <summary>
    /// abort ends the process abnormally, without running atexit handlers or flushing C runtime
    /// streams.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void abort();

    /// <summary>
    /// __security_init_cookie sets the value that stack-protected functions check when they return.
    /// It must run before any such function is entered, because a frame set up with the old cookie
    /// fails its check if it returns after the change.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void __security_init_cookie();

}
