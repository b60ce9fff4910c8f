/*
 * Bit flags for the Unicode filter, written partly in decimal. 16 is 0x10 and 32 is 0x20, so all
 * eight members are distinct bits.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum UnicodeFilterFlags
    {
        dtsoUfExtractAsHtml = 1,
        dtsoUfOverlapBlocks = 2,
        dtsoUfAutoWordBreakByLength = 4,
        dtsoUfAutoWordBreakByCase = 8,
        dtsoUfAutoWordBreakOnDigit = 16,
        dtsoUfAutoWordBreakOverlapWords = 32,
        dtsoUfFilterFailedDocs = 0x40,
        dtsoUfFilterAllDocs = 0x80
    }
}
