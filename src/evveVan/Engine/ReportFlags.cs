/*
 * Bit flags for building a report of hits, each member one bit from 1 through 0x100, combined with
 * bitwise OR.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum ReportFlags
    {
        dtsReportByParagraph = 1,
        dtsReportByWord = 2,
        dtsReportIncludeAll = 4,
        dtsReportWholeFile = 8,
        dtsReportByWordExact = 0x10,
        dtsReportGetFromCache = 0x20,
        dtsReportStoreInResults = 0x40,
        dtsReportLimitContiguousContext = 0x80,
        dtsReportIncludeFileStart = 0x100
    }
}
