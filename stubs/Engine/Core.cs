// Stand-in for the evveVan engine: the shared core of the stand-in (strings and handles at the C API
// boundary, the job's report callback, text extraction and word breaking, file enumeration).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Lucene.Net.Analysis.Miscellaneous;

namespace EngineStandIn
{
    internal static unsafe class Native
    {
        public const int dtsnCheckForAbort = 1001,
            dtsnSearchBegin = 2001, dtsnSearchDone = 2002, dtsnSearchWhere = 2003, dtsnSearchFound = 2004,
            dtsnIndexBegin = 3001, dtsnIndexDone = 3002, dtsnIndexCreate = 3003, dtsnIndexCheckingFiles = 3004,
            dtsnIndexStartingFile = 3007, dtsnIndexFileDone = 3009,
            dtsnIndexFileOpenFail = 3010, dtsnIndexFileBinary = 3011, dtsnIndexMergeProgress = 3012,
            dtsnIndexCompressProgress = 3013, dtsnIndexDeletedFileRemoved = 3021,
            dtsnIndexListedFileRemoved = 3022, dtsnIndexVerifyProgress = 4001;

        public const int dtsErAccIndex = 1, dtsErAccDirectory = 7, dtsErAccFile = 9,
            dtsErTimeout = 13, dtsErCreateFailed = 14, dtsErFileNotFound = 16,
            dtsErDataSourceException = 19, dtsErBadRequest = 0x74, dtsErSearchRequestEmpty = 0x75,
            dtsErSearchLimitReached = 120, dtsErRequestTooLong = 0x87, dtsErWrFile = 0x8F, dtsErIxCorrupt = 0xA2,
            dtsErOperationCancelled = 178, dtsErNotContainer = 0xDF;

        public static string Str(sbyte* p) => p == null ? null : Marshal.PtrToStringUTF8((IntPtr)p);

        public static List<string> StrList(sbyte* p)
        {
            var list = new List<string>();
            if (p == null)
                return list;
            while (*p != 0)
            {
                int n = 0;
                while (p[n] != 0)
                    n++;
                list.Add(Encoding.UTF8.GetString((byte*)p, n));
                p += n + 1;
            }
            return list;
        }

        public static long NewHandle(object o) => GCHandle.ToIntPtr(GCHandle.Alloc(o)).ToInt64();

        public static T Get<T>(long handle) where T : class =>
            handle == 0 ? null : GCHandle.FromIntPtr((IntPtr)handle).Target as T;

        public static void FreeHandle(long handle)
        {
            if (handle != 0)
                GCHandle.FromIntPtr((IntPtr)handle).Free();
        }

        public static long NewString(string s) => NewHandle(new EngineString(s));

        public static long NewIntArray(int[] items) => NewHandle(items ?? Array.Empty<int>());

        public static void CopyTo(string s, sbyte* buf, int bufSize) =>
            CopyBytes(Encoding.UTF8.GetBytes(s ?? ""), buf, bufSize);

        // Copies UTF-8 bytes, cut to fit on a character boundary, 0-terminated; returns the bytes copied.
        internal static int CopyBytes(byte[] bytes, sbyte* buf, int bufSize)
        {
            if (buf == null || bufSize <= 0)
                return 0;
            int n = Math.Min(bytes.Length, bufSize - 1);
            while (n > 0 && n < bytes.Length && (bytes[n] & 0xC0) == 0x80)
                n--;
            Marshal.Copy(bytes, 0, (IntPtr)buf, n);
            buf[n] = 0;
            return n;
        }
    }

    // A dtssString: a string that the engine hands out whole.
    internal sealed class EngineString
    {
        public readonly byte[] Utf8;
        public EngineString(string s) { Utf8 = Encoding.UTF8.GetBytes(s ?? ""); }
    }

    // Native memory for strings/ints handed to the API; freed by Clear()/Dispose().
    internal sealed unsafe class Utf8Arena : IDisposable
    {
        private readonly List<IntPtr> blocks = new List<IntPtr>();

        private byte* Alloc(int size)
        {
            var p = (byte*)NativeMemory.AllocZeroed((nuint)Math.Max(size, 1));
            blocks.Add((IntPtr)p);
            return p;
        }

        public sbyte* Add(string s)
        {
            if (s == null)
                return null;
            byte[] b = Encoding.UTF8.GetBytes(s);
            byte* p = Alloc(b.Length + 1);
            Marshal.Copy(b, 0, (IntPtr)p, b.Length);
            return (sbyte*)p;
        }

        public sbyte* AddList(IEnumerable<string> items)
        {
            var ms = new MemoryStream();
            foreach (string s in items ?? Enumerable.Empty<string>())
            {
                byte[] b = Encoding.UTF8.GetBytes(s ?? "");
                ms.Write(b, 0, b.Length);
                ms.WriteByte(0);
            }
            ms.WriteByte(0);
            byte[] all = ms.ToArray();
            byte* p = Alloc(all.Length);
            Marshal.Copy(all, 0, (IntPtr)p, all.Length);
            return (sbyte*)p;
        }

        public int* AddInts(int[] items)
        {
            if (items == null)
                return null;
            var p = (int*)Alloc(items.Length * sizeof(int));
            Marshal.Copy(items, 0, (IntPtr)p, items.Length);
            return p;
        }

        public void Clear()
        {
            foreach (IntPtr p in blocks)
                NativeMemory.Free((void*)p);
            blocks.Clear();
        }

        public void Dispose() => Clear();
    }

    // The job's report callback.
    internal sealed unsafe class Reporter
    {
        private readonly dtsReportCallback cb;

        public Reporter(dtsReportCallback cb) { this.cb = cb; }

        public int ErrorCount { get; private set; }

        public void Error(int code, string message, string arg1 = null, string arg2 = null)
        {
            ErrorCount++;
            using var a = new Utf8Arena();
            var m = new dtsMessage { command = Module1.dtsnJobError, errorCode = code, text = a.Add(message), arg1 = a.Add(arg1), arg2 = a.Add(arg2) };
            Call(&m);
        }

        public int CheckForAbort()
        {
            int v = Send(Native.dtsnCheckForAbort, null, null);
            return v == -1 || v == -2 ? v : 0;
        }

        public int Send(int command, string text, void* info)
        {
            using var a = new Utf8Arena();
            var m = new dtsMessage { command = command, text = a.Add(text), info = info };
            return Call(&m);
        }

        private int Call(dtsMessage* m) => cb.pReportCallBack == null ? 0 : cb.pReportCallBack(cb.pReportData, m);
    }

    internal struct Word { public int Start; public int Length; }

    internal static class DocText
    {
        public const int it_Ansi = 0xCA, it_Binary = 0xCC, it_RTF = 0xD4, it_ZIP = 0xDF, it_HTML = 0xE2, it_XML = 0xEA, it_Utf8 = 0xEE,
            it_UnformattedHTML = 0x100;

        private static readonly UTF8Encoding StrictUtf8 = new UTF8Encoding(false, true);
        private static readonly string[] HtmlExtensions = { ".htm", ".html", ".xhtml", ".shtml" };
        private const RegexOptions Rx = RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant;

        public static int DetectType(byte[] data, string name)
        {
            data ??= Array.Empty<byte>();
            if (data.Length >= 4 && data[0] == 'P' && data[1] == 'K' && data[2] == 3 && data[3] == 4)
                return it_ZIP;
            int n = Math.Min(data.Length, 8192), control = 0;
            for (int i = 0; i < n; i++)
            {
                byte b = data[i];
                if (b == 0)
                    return it_Binary;
                if (b < 32 && b != '\t' && b != '\n' && b != '\r' && b != '\f' && b != 0x0B && b != 0x1A)
                    control++;
            }
            if (control * 10 > n)
                return it_Binary;
            bool bom, utf8;
            string text = Decode(data, out bom, out utf8);
            string head = text.Substring(0, Math.Min(text.Length, 1024)).TrimStart().ToLowerInvariant();
            string ext = Path.GetExtension(name ?? "").ToLowerInvariant();
            if (HtmlExtensions.Contains(ext) || head.StartsWith("<!doctype html") || head.Contains("<html"))
                return it_HTML;
            if (ext == ".xml" || head.StartsWith("<?xml"))
                return it_XML;
            return utf8 && (bom || data.Any(b => b >= 0x80)) ? it_Utf8 : it_Ansi;
        }

        private static string Decode(byte[] data, out bool bom, out bool utf8)
        {
            bom = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF;
            int skip = bom ? 3 : 0;
            try
            {
                utf8 = true;
                return StrictUtf8.GetString(data, skip, data.Length - skip);
            }
            catch (DecoderFallbackException)
            {
                utf8 = false;
                return Encoding.Latin1.GetString(data);
            }
        }

        public static bool Extract(byte[] data, string name, out string text, out string title, out int typeId)
        {
            text = title = null;
            typeId = DetectType(data, name);
            if (typeId == it_Binary || typeId == it_ZIP)
                return false;
            text = Decode(data ?? Array.Empty<byte>(), out _, out _);
            if (typeId == it_HTML)
                text = Html(text, out title);
            else if (typeId == it_XML)
                text = Xml(text);
            return true;
        }

        private static string Html(string s, out string title)
        {
            Match m = Regex.Match(s, @"<title\b[^>]*>(.*?)</title\s*>", Rx);
            title = m.Success ? Tidy(WebUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]*>", ""))).Replace('\n', ' ') : null;
            s = Regex.Replace(s, @"<!--.*?-->|<(script|style)\b[^>]*>.*?</\1\s*>", " ", Rx);
            s = Regex.Replace(s, @"</?(?:br|p|div|li|tr|td|th|h[1-6]|title|table|ul|ol|dl|dt|dd|blockquote|pre|hr|section|article|header|footer|nav|head|body|html)\b[^>]*>", "\n", Rx);
            s = Regex.Replace(s, "<[^>]*>", "", Rx);
            return Tidy(WebUtility.HtmlDecode(s));
        }

        private static string Xml(string s)
        {
            s = Regex.Replace(s, @"<!\[CDATA\[(.*?)\]\]>", m => WebUtility.HtmlEncode(m.Groups[1].Value), Rx);
            s = Regex.Replace(s, @"<\?.*?\?>|<!--.*?-->|<!DOCTYPE[^>]*>", " ", Rx);
            s = Regex.Replace(s, "<[^>]*>", " ", Rx);
            return Tidy(WebUtility.HtmlDecode(s));
        }

        private static string Tidy(string s)
        {
            s = Regex.Replace(s, "[ \t\r\f\v\u00A0]+", " ");
            s = Regex.Replace(s, @" ?\n\s*", "\n");
            return s.Trim();
        }

        public static List<Word> Tokenize(string text)
        {
            var list = new List<Word>();
            int i = 0, n = text?.Length ?? 0;
            while (i < n)
            {
                while (i < n && !char.IsLetterOrDigit(text[i]))
                    i++;
                int start = i;
                while (i < n && char.IsLetterOrDigit(text[i]))
                    i++;
                if (i > start)
                    list.Add(new Word { Start = start, Length = i - start });
            }
            return list;
        }

        public static string Fold(string word, bool caseSensitive, bool accentSensitive)
        {
            if (word == null)
                return null;
            if (!caseSensitive)
                word = word.ToLowerInvariant();
            if (!accentSensitive && word.Any(c => c >= 128))
            {
                char[] src = word.ToCharArray(), dst = new char[src.Length * 4];
                int len = ASCIIFoldingFilter.FoldToASCII(src, 0, dst, 0, src.Length);
                word = new string(dst, 0, len);
            }
            return word;
        }

        public static bool WildcardMatch(string pattern, string s)
        {
            int p = 0, i = 0, star = -1, mark = 0;
            while (i < s.Length)
            {
                if (p < pattern.Length && (pattern[p] == '?' || pattern[p] == s[i]))
                {
                    p++;
                    i++;
                }
                else if (p < pattern.Length && pattern[p] == '*')
                {
                    star = p++;
                    mark = i;
                }
                else if (star >= 0)
                {
                    p = star + 1;
                    i = ++mark;
                }
                else
                    return false;
            }
            while (p < pattern.Length && pattern[p] == '*')
                p++;
            return p == pattern.Length;
        }

        public static List<string> EnumerateFiles(IList<string> folders, IList<string> include, IList<string> exclude, Reporter r)
        {
            var result = new List<string>();
            var seen = new HashSet<string>();
            var inc = (include ?? new List<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim().ToLowerInvariant()).ToList();
            var exc = (exclude ?? new List<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim().ToLowerInvariant()).ToList();
            foreach (string entry in folders ?? new List<string>())
            {
                string folder = entry?.Trim();
                if (string.IsNullOrEmpty(folder))
                    continue;
                bool sub = folder.EndsWith("<+>");
                if (sub)
                    folder = folder.Substring(0, folder.Length - 3).TrimEnd();
                IEnumerable<string> files;
                if (File.Exists(folder))
                    files = new[] { folder };
                else if (Directory.Exists(folder))
                    files = Directory.EnumerateFiles(folder, "*", new EnumerationOptions { RecurseSubdirectories = sub, IgnoreInaccessible = true, AttributesToSkip = 0 })
                        .OrderBy(f => f, StringComparer.Ordinal);
                else
                {
                    r?.Error(Native.dtsErAccDirectory, "Cannot access folder " + folder, folder);
                    continue;
                }
                foreach (string f in files)
                {
                    string name = Path.GetFileName(f).ToLowerInvariant();
                    if ((inc.Count == 0 || inc.Any(x => WildcardMatch(x, name))) && !exc.Any(x => WildcardMatch(x, name)))
                    {
                        string full = Path.GetFullPath(f);
                        if (seen.Add(full))
                            result.Add(full);
                    }
                }
            }
            return result;
        }
    }
}
