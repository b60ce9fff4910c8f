// Stand-in for the evveVan engine's C API exports that the .NET API calls: memory, version, strings and
// int arrays handed out, index jobs, list index jobs and the word list builder (dtsWLB_*).
using System;
using System.Runtime.InteropServices;
using EngineStandIn;

internal unsafe partial class Module1
{
    internal static void* AllocateRaw(ulong size) => NativeMemory.AllocZeroed((nuint)Math.Max(size, 1UL));

    /// <summary>
    /// The size argument is ignored, because NativeMemory.Free needs only the pointer.
    /// </summary>
    internal static void delete(void* p, ulong size) => NativeMemory.Free(p);

    /// <summary>
    /// This stub always reports version 7.2 build 8856, whereas the real export fills in the
    /// version of the engine that is actually loaded.
    /// </summary>
    internal static void dtssVersionEx(dtsVersionInfo* v)
    {
        v->majorVersion = 7;
        v->minorVersion = 2;
        v->build = 8856;
    }

    internal static int dtssStringGetLength(long h) => Native.Get<EngineString>(h)?.Utf8.Length ?? 0;

    internal static int dtssStringGetText(long h, sbyte* buf, int bufSize)
    {
        return Native.CopyBytes(Native.Get<EngineString>(h)?.Utf8 ?? Array.Empty<byte>(), buf, bufSize);
    }

    internal static void dtssStringDelete(long h) => Native.FreeHandle(h);

    internal static int dtssIntArrayGetLength(long h) => Native.Get<int[]>(h)?.Length ?? 0;

    internal static int dtssIntArrayGetItems(long h, int* buf, int max)
    {
        int[] items = Native.Get<int[]>(h);
        if (items == null || buf == null || max <= 0)
            return 0;
        int n = Math.Min(items.Length, max);
        Marshal.Copy(items, 0, (IntPtr)buf, n);
        return n;
    }

    internal static void dtssIntArrayDelete(long h) => Native.FreeHandle(h);

    internal static void dtssDoIndexJob(dtsIndexJob* job, short* result) => Indexer.Run(job, result);

    internal static void dtssListIndex(dtsListIndexJob* job, short* result) => Lister.Run(job, result);

    internal static long dtsWLB_Alloc() => Native.NewHandle(new WordListBuilderImpl());

    internal static void dtsWLB_Free(long h)
    {
        Native.Get<WordListBuilderImpl>(h)?.Dispose();
        Native.FreeHandle(h);
    }

    internal static int dtsWLB_OpenIndex(long h, sbyte* path) =>
        Native.Get<WordListBuilderImpl>(h)?.Open(Native.Str(path)) == true ? 1 : 0;

    internal static int dtsWLB_GetLastError(long h) => Native.Get<WordListBuilderImpl>(h)?.LastError ?? 0;

    internal static void dtsWLB_SetFlags(long h, int flags)
    {
        WordListBuilderImpl b = Native.Get<WordListBuilderImpl>(h);
        if (b != null)
            b.Flags = flags;
    }

    internal static void dtsWLB_SetSearchFilter(long h, void* filterHandle)
    {
        WordListBuilderImpl b = Native.Get<WordListBuilderImpl>(h);
        if (b != null)
            b.Filter = Native.Get<SearchFilterImpl>((long)filterHandle);
    }

    internal static void dtsWLB_ListFields(long h, int maxCount) => Native.Get<WordListBuilderImpl>(h)?.ListFields(maxCount);

    internal static bool dtsWLB_Sort(long h, int flags) => Native.Get<WordListBuilderImpl>(h)?.Sort(flags) ?? false;

    internal static int dtsWLB_GetCount(long h) => Native.Get<WordListBuilderImpl>(h)?.Items.Count ?? 0;

    internal static void dtsWLB_GetWord2(long h, int n, sbyte* buf, int bufSize, int* count, int* docCount)
    {
        WordListItem item = Native.Get<WordListBuilderImpl>(h)?.Get(n);
        Native.CopyTo(item?.Word, buf, bufSize);
        if (count != null)
            *count = (int)Math.Min(item?.Count ?? 0, int.MaxValue);
        if (docCount != null)
            *docCount = item?.DocCount ?? 0;
    }

    internal static void dtsWLB_GetField(long h, int n, sbyte* buf, int bufSize) =>
        Native.CopyTo(Native.Get<WordListBuilderImpl>(h)?.Get(n)?.Field, buf, bufSize);
}
