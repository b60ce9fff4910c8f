/*
 * Bit flags that control index creation and update, each member a single bit, combined with
 * bitwise OR.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum IndexingFlags
    {
        dtsAlwaysAdd = 1,
        dtsCheckDiskSpace = 2,
        dtsIndexCreateCaseSensitive = 4,
        dtsIndexCreateAccentSensitive = 8,
        dtsIndexCreateRelativePaths = 0x10,
        dtsIndexResumeUpdate = 0x20,
        dtsIndexCacheText = 0x40,
        dtsIndexCacheOriginalFile = 0x80,
        dtsIndexCreateVersion6 = 0x100,
        dtsIndexCacheTextWithoutFields = 0x200,
        dtsIndexKeepExistingDocIds = 0x400,
        dtsIndexTokenizeEnumerableFields = 0x800,
        dtsIndexLowerCaseEnumerableFields = 0x1000,
        dtsIndexEnableAutoEnumerableFields = 0x2000,
        /// <summary>
        /// Case sensitivity, accent sensitivity and optional accent sensitivity are three separate
        /// bits: 4, 8 and 0x4000.
        /// </summary>
        dtsIndexCreateOptionalAccentSensitive = 0x4000,
        dtsIndexCreatePreserveExistingSettings = 0x8000,
        /// <summary>
        /// Bits 0x20000 and 0x40000 are unassigned, so the next member jumps to 0x80000.
        /// </summary>
        dtsIndexMultithread = 0x10000,
        dtsIndexSkipSymbolicLinks = 0x80000
    }
}
