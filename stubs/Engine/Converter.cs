// Stand-in for the evveVan engine: file conversion (dtssConvertFile2) to HTML, text, RTF or XML with hits
// marked, type detection, and extraction of the entries of a zip file.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace EngineStandIn
{
    internal static unsafe class Converter
    {
        const int JustDetectType = 0x80, ExtractAttachments = 2;

        public static void Convert(dtsFileConvertJob2* job, Reporter r)
        {
            string file = Native.Str(job->inputFile), text = null;
            byte[] data = null;
            int type = 0;
            if (file != null)
            {
                if (!File.Exists(file))
                {
                    r.Error(Native.dtsErFileNotFound, "File not found", file);
                    return;
                }
                try { data = File.ReadAllBytes(file); }
                catch (Exception ex) { r.Error(Native.dtsErAccFile, ex.Message, file); return; }
            }
            else if (job->inputText != null)
                data = Encoding.UTF8.GetBytes(Native.Str(job->inputText));
            else if (job->inputBytes != null)
                data = new ReadOnlySpan<byte>(job->inputBytes, (int)job->inputByteCount).ToArray();
            else if (job->inputDocId > 0)
            {
                StoredDoc doc = ReadDoc(Native.Str(job->indexRetrievedFrom), job->inputDocId, job->indexCache, r);
                if (doc == null) return;
                text = doc.Text ?? "";
                type = doc.TypeId;
            }
            else
            {
                r.Error(Native.dtsErAccFile, "No input to convert");
                return;
            }
            if (job->inputTypeId > 0) type = job->inputTypeId;
            else if (data != null) type = DocText.DetectType(data, file);
            job->detectedTypeId = type;
            if ((job->flags & JustDetectType) != 0) return;

            bool zip = data != null && type == DocText.it_ZIP;
            try
            {
                if ((job->extractionFlags & ExtractAttachments) != 0)
                {
                    if (zip) ExtractEntries(data, job, r);
                    else r.Error(Native.dtsErNotContainer, "The input is not a container", file);
                }
                text ??= zip ? ZipText(data) : Extract(data, file);
            }
            catch (InvalidDataException ex)
            {
                r.Error(Native.dtsErAccFile, ex.Message, file);
                return;
            }
            Output(Format(text, job), Native.Str(job->outputFile), job->outputToString != 0, job->outputStringMaxSize,
                &job->outputString, job->outputFormat == DocText.it_Ansi ? Encoding.Latin1 : new UTF8Encoding(false), r);
        }

        static StoredDoc ReadDoc(string indexPath, int docId, long cacheHandle, Reporter r)
        {
            StoredDoc doc = null;
            if (!IndexCacheImpl.Use(cacheHandle, indexPath, store => doc = store.GetDoc(docId)))
                r.Error(Native.dtsErAccIndex, "Unable to open the index", indexPath);
            else if (doc == null)
                r.Error(Native.dtsErFileNotFound, "No document with this id in the index", docId.ToString(), indexPath);
            return doc;
        }

        static string Extract(byte[] data, string name) =>
            DocText.Extract(data, name, out string text, out _, out _) ? text : "";

        static IEnumerable<ZipArchiveEntry> FileEntries(ZipArchive zip)
        {
            foreach (ZipArchiveEntry e in zip.Entries)
                if (e.Name.Length > 0) yield return e;
        }

        static byte[] ReadEntry(ZipArchiveEntry e)
        {
            using Stream s = e.Open();
            var ms = new MemoryStream();
            s.CopyTo(ms);
            return ms.ToArray();
        }

        // Each entry's name on a line, then its text.
        static string ZipText(byte[] data)
        {
            var sb = new StringBuilder();
            using var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read);
            foreach (ZipArchiveEntry e in FileEntries(zip))
            {
                sb.Append(e.FullName).Append('\n');
                string text = Extract(ReadEntry(e), e.Name);
                sb.Append(text);
                if (text.Length > 0 && !text.EndsWith('\n')) sb.Append('\n');
            }
            return sb.ToString();
        }

        static void ExtractEntries(byte[] data, dtsFileConvertJob2* job, Reporter r)
        {
            string folder = Path.GetFullPath(Native.Str(job->extractionOutputLocation) ?? ".");
            string prefix = Native.Str(job->extractionFilenamePrefix) ?? "", listFile = Native.Str(job->extractionOutputFileListName);
            try { Directory.CreateDirectory(folder); }
            catch (Exception ex) { r.Error(Native.dtsErCreateFailed, ex.Message, folder); return; }
            var written = new List<string>();
            using (var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                foreach (ZipArchiveEntry e in FileEntries(zip))
                {
                    string path = Path.Combine(folder, prefix + e.Name);
                    try
                    {
                        e.ExtractToFile(path, true);
                        written.Add(path);
                    }
                    catch (IOException ex) { r.Error(Native.dtsErWrFile, ex.Message, path); }
                    catch (UnauthorizedAccessException ex) { r.Error(Native.dtsErWrFile, ex.Message, path); }
                }
            if (!string.IsNullOrEmpty(listFile))
                Output(string.Concat(written.ConvertAll(p => p + "\n")), listFile, false, 0, null, new UTF8Encoding(false), r);
        }

        static string Format(string text, dtsFileConvertJob2* job)
        {
            List<Word> words = DocText.Tokenize(text);
            var hits = new List<int>();
            for (int i = 0; job->hits != null && i < job->hitCount; i++) hits.Add(job->hits[i]);
            int[] clean = HitMarker.Clean(hits, words.Count);
            string before = Native.Str(job->beforeHit) ?? "", after = Native.Str(job->afterHit) ?? "";
            string header = Native.Str(job->header), footer = Native.Str(job->footer);
            var sb = new StringBuilder();
            switch (job->outputFormat)
            {
                case DocText.it_HTML:
                case DocText.it_UnformattedHTML:
                    if (job->outputFormat == DocText.it_HTML)
                    {
                        sb.Append(Native.Str(job->docTypeTag)).Append("<html><head>");
                        string baseHRef = Native.Str(job->baseHRef);
                        if (!string.IsNullOrEmpty(baseHRef)) sb.Append("<base href=\"").Append(HtmlEscape(baseHRef)).Append("\">");
                        sb.Append(Native.Str(job->htmlHead)).Append("</head><body>");
                    }
                    else
                        sb.Append("<html><body>");
                    sb.Append(header);
                    HitMarker.Append(sb, text, 0, text.Length, words, clean, before, after, s => LineBreaks(HtmlEscape(s), "<br>"));
                    sb.Append(footer).Append("</body></html>");
                    break;
                case DocText.it_RTF:
                    sb.Append(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0 ").Append(header);
                    HitMarker.Append(sb, text, 0, text.Length, words, clean, before, after, RtfEscape);
                    sb.Append(footer).Append('}');
                    break;
                case DocText.it_XML:
                    sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?><document>").Append(header);
                    HitMarker.Append(sb, text, 0, text.Length, words, clean, before, after, HtmlEscape);
                    sb.Append(footer).Append("</document>");
                    break;
                default:
                    sb.Append(header);
                    HitMarker.Append(sb, text, 0, text.Length, words, clean, before, after, s => s);
                    sb.Append(footer);
                    break;
            }
            return sb.ToString();
        }

        public static string HtmlEscape(string s) =>
            s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");

        static string LineBreaks(string s, string with) =>
            s.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", with);

        // \ { } escaped, line breaks as \par, characters beyond ASCII as \uN?.
        static string RtfEscape(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in LineBreaks(s, "\n"))
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append("\\par ");
                else if (c > 127) sb.Append("\\u").Append((short)c).Append('?');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        // To the string handle *outString when toString (cut to maxSize chars when > 0), else to file (when set).
        public static void Output(string s, string file, bool toString, int maxSize, long* outString, Encoding enc, Reporter r)
        {
            if (toString)
                *outString = Native.NewString(maxSize > 0 && s.Length > maxSize ? s.Substring(0, maxSize) : s);
            else if (!string.IsNullOrEmpty(file))
                try { File.WriteAllText(file, s, enc); }
                catch (Exception ex) { r.Error(Native.dtsErWrFile, ex.Message, file); }
        }
    }
}
