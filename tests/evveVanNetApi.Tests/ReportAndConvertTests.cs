/*
 * Covers the output side of the engine: SearchReportJob, which writes a search's hits in
 * surrounding context, and FileConverter, which turns input into HTML, RTF or XML with hits
 * marked, detects file types and extracts archive entries. The report fact reuses one job while
 * changing its item selection and output target, then compares the file output byte for byte with
 * the string output. The conversion fact feeds the same text through a file, a string, a byte
 * array and a stream and expects identical HTML each time. The last fact builds a zip with
 * System.IO.Compression and checks extraction and the error for a missing input.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using evveVan.Engine;
using Xunit;

namespace evveVanNetApi.Tests
{
    /// <summary>
    /// Each fact makes its own TestFolder; the facts share nothing.
    /// </summary>
    public class ReportAndConvertTests
    {
        [Fact]
        public void ReportsHitsInContext()
        {
            using TestFolder t = new TestFolder();
            // target has five words before it and five after, so with three words of context only
            // three four five and six seven eight should surround it.
            t.Write("docs/a.txt", "one two three four five target six seven eight nine ten");
            t.Write("docs/b.txt", "target at the start, and the target again");
            // c.txt has no hit, so it never appears among the results or in the report.
            t.Write("docs/c.txt", "no hit here");
            t.Index("ix", "docs");
            using SearchJob search = t.Search("ix", "target");
            using SearchReportJob report = search.Results.NewSearchReportJob();
            report.OutputToString = true;
            report.WordsOfContext = 3;
            report.BeforeHit = "[";
            report.AfterHit = "]";
            // Nothing is selected yet, so Execute writes an empty report string.
            report.Execute();
            Assert.Equal("", report.OutputString);

            // SelectAll picks every result document, which here means a.txt and b.txt.
            report.SelectAll();
            Assert.True(report.Execute(), TestFolder.ErrorsOf(report.Errors));
            string all = report.OutputString;
            Assert.Contains(t.PathOf("docs/a.txt"), all);
            Assert.Contains(t.PathOf("docs/b.txt"), all);
            Assert.Contains("three four five [target] six seven eight", all);
            // Shows the context is exactly three words: a fourth word before the hit, two, must
            // not appear.
            Assert.DoesNotContain("two three four five [target]", all);
            Assert.DoesNotContain("c.txt", all);

            report.ClearSelections();
            // SelectItems(0, 0) selects only the first result, whichever file the search ranked
            // first.
            report.SelectItems(0, 0);
            report.Execute();
            Assert.True(search.Results.GetNthDoc(0));
            string first = report.OutputString;
            Assert.Contains(search.Results.CurrentItem.Filename, first);
            // The second result's file name must be absent from the report; if there is no second
            // result, the check looks for ? instead.
            Assert.DoesNotContain(search.Results.GetNthDoc(1) ? search.Results.CurrentItem.Filename : "?", first);

            report.OutputToString = false;
            report.OutputFile = t.PathOf("report.txt");
            report.Execute();
            // The file output must equal the UTF-8 bytes of the string output, with no byte order
            // mark or other extra bytes.
            Assert.Equal(Encoding.UTF8.GetBytes(first), File.ReadAllBytes(t.PathOf("report.txt")));
        }

        [Fact]
        public void ConvertsWithHitsMarked()
        {
            using TestFolder t = new TestFolder();
            // The angle brackets on the second line show that the HTML output escapes text
            // characters.
            string text = "first line with a hit\nsecond <line> hit";
            t.Write("docs/a.txt", text);
            t.Index("ix", "docs");
            using SearchJob search = t.Search("ix", "hit", SearchFlags.dtsSearchWantHitsArray);
            Assert.True(search.Results.GetNthDoc(0));
            int[] hits = search.Results.CurrentItem.Hits;

            // Each caller sets only the input property; every other setting, including the hits
            // from the search, stays the same, so outputs can be compared directly.
            string Convert(Action<FileConverter> input)
            {
                using FileConverter converter = new FileConverter();
                input(converter);
                converter.OutputFormat = OutputFormats.itHTML;
                converter.OutputToString = true;
                converter.Hits = hits;
                converter.BeforeHit = "<b>";
                converter.AfterHit = "</b>";
                converter.Header = "HEAD";
                converter.Footer = "FOOT";
                Assert.True(converter.Execute(), TestFolder.ErrorsOf(converter.Errors));
                return converter.OutputString;
            }
            string html = Convert(c => c.InputFile = t.PathOf("docs/a.txt"));
            Assert.Contains("<html>", html);
            Assert.Contains("a <b>hit</b>", html);
            // The text's < and > become &lt; and &gt;, while the BeforeHit and AfterHit tags are
            // inserted as raw markup.
            Assert.Contains("&lt;line&gt; <b>hit</b>", html);
            // Header must come before the first marked hit, and that hit before Footer.
            Assert.True(html.IndexOf("HEAD") < html.IndexOf("<b>hit</b>") && html.IndexOf("<b>hit</b>") < html.IndexOf("FOOT"));
            // The same text given as a string, as UTF-8 bytes and as a stream must each produce
            // HTML identical to the file input.
            Assert.Equal(html, Convert(c => c.InputText = text));
            Assert.Equal(html, Convert(c => c.InputBytes = Encoding.UTF8.GetBytes(text)));
            Assert.Equal(html, Convert(c => c.InputStream = new MemoryStream(Encoding.UTF8.GetBytes(text))));
            // These RTF and XML runs set no Hits, so only the order of header, text and footer is
            // checked.
            foreach (OutputFormats format in new[] { OutputFormats.itRTF, OutputFormats.itXML })
            {
                using FileConverter converter = new FileConverter { InputText = text, OutputFormat = format, OutputToString = true, Header = "HEAD", Footer = "FOOT" };
                Assert.True(converter.Execute());
                // (?s) lets . cross line breaks, and the final . requires at least one character
                // after FOOT.
                Assert.Matches("(?s)HEAD.*hit.*FOOT.", converter.OutputString);
            }
        }

        [Fact]
        public void DetectsTypesExtractsZipEntriesAndReportsMissingInput()
        {
            using TestFolder t = new TestFolder();
            using (FileConverter converter = new FileConverter())
            {
                converter.InputFile = t.Write("page.html", "<html><body>hello</body></html>");
                // dtsConvertJustDetectType makes Execute set DetectedTypeId; no output target is
                // set here.
                converter.Flags = ConvertFlags.dtsConvertJustDetectType;
                Assert.True(converter.Execute());
                Assert.Equal(TypeId.it_HTML, converter.DetectedTypeId);
                converter.InputFile = t.Write("plain.txt", "just text");
                converter.Execute();
                // Plain text may be reported as either Ansi or UTF-8, so both are accepted.
                Assert.Contains(converter.DetectedTypeId, new[] { TypeId.it_Ansi, TypeId.it_Utf8 });
            }
            // Disposing the archive at the end of this block writes two.zip completely before the
            // converter opens it.
            using (ZipArchive zip = ZipFile.Open(t.PathOf("two.zip"), ZipArchiveMode.Create))
            {
                using (StreamWriter w = new StreamWriter(zip.CreateEntry("x.txt").Open())) w.Write("ex");
                using (StreamWriter w = new StreamWriter(zip.CreateEntry("y.txt").Open())) w.Write("why");
            }
            using (FileConverter converter = new FileConverter())
            {
                converter.InputFile = t.PathOf("two.zip");
                converter.OutputFormat = OutputFormats.itUTF8;
                converter.OutputToString = true;
                // With dtsExoExtractAttachments, each entry is written under OutputLocation and
                // its path is listed in OutputFileListName, one line per entry in archive order.
                converter.ExtractionOptions.Flags = ExtractionOptionsFlags.dtsExoExtractAttachments;
                converter.ExtractionOptions.OutputLocation = t.PathOf("out");
                converter.ExtractionOptions.OutputFileListName = t.PathOf("list.txt");
                Assert.True(converter.Execute(), TestFolder.ErrorsOf(converter.Errors));
                Assert.Equal(TypeId.it_ZIP, converter.DetectedTypeId);
                Assert.Equal("why", File.ReadAllText(t.PathOf("out/y.txt")));
                Assert.Equal(new[] { t.PathOf("out/x.txt"), t.PathOf("out/y.txt") }, File.ReadAllLines(t.PathOf("list.txt")));
            }
            using (FileConverter converter = new FileConverter())
            {
                // This path is never written, so Execute returns false and records
                // dtsErFileNotFound.
                converter.InputFile = t.PathOf("missing.txt");
                converter.OutputToString = true;
                Assert.False(converter.Execute());
                Assert.True(converter.Errors.HasErrorCode(ErrorCodes.dtsErFileNotFound));
            }
        }
    }
}
