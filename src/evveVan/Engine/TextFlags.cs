/*
 * Bit flags for text processing, such as skipping numbers, recognizing dates, breaking CJK text
 * and hiding revisions.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum TextFlags
    {
        dtsoTfSkipNumericValues = 1,
        dtsoTfSkipXFirstAndLast = 2,
        /// <summary>
        /// Date recognition is bit 4, and the DMY (8) and YMD (0x10) presumptions are separate bits
        /// from it.
        /// </summary>
        dtsoTfRecognizeDates = 4,
        dtsoTfRecognizeDatesPresumeDMY = 8,
        dtsoTfRecognizeDatesPresumeYMD = 0x10,
        dtsoTfAutoBreakCJK = 0x20,
        dtsoTfXmlAsText = 0x100,
        dtsoTfDatabasesAsText = 0x200,
        dtsoTfHideRevisions = 0x800,
        dtsoTfHtmlSkipNav = 0x1000,
        dtsoTfHtmlIgnoreNoIndex = 0x2000,
        dtsoTfUseEmailDateAsFileDate = 0x4000,
        dtsoTfUseIcu = 0x8000,
        dtsoTfMimeFollowContentDispositionForText = 0x40000
    }
}
