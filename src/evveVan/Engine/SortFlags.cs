/*
 * Bit flags that combine a sort key, a direction and comparison options.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum SortFlags
    {
        dtsSortUndefined,
        dtsSortNone = 1,
        dtsSortAscending = 2,
        /// <summary>
        /// Descending is 0, the same value as dtsSortUndefined, so it means the ascending bit is
        /// absent, and HasFlag(dtsSortDescending) is always true.
        /// </summary>
        dtsSortDescending = 0,
        dtsSortByName = 4,
        dtsSortByDate = 8,
        dtsSortByHits = 0x10,
        dtsSortBySize = 0x20,
        dtsSortByField = 0x40,
        /// <summary>
        /// Same value as dtsSortByField, so the two names are interchangeable in any value.
        /// </summary>
        dtsSortByUserField = 0x40,
        dtsSortByIndex = 0x80,
        dtsSortByType = 0x100,
        dtsSortByTitle = 0x200,
        dtsSortByLocation = 0x400,
        dtsSortByTime = 0x800,
        dtsSortBySortKey = 0x1000,
        dtsSortCaseInsensitive = 0x10000,
        dtsSortNumeric = 0x20000,
        dtsSortPdfUseTitleAsName = 0x40000,
        dtsSortHtmlUseTitleAsName = 0x80000,
        dtsSortFloatNumeric = 0x100000,
        dtsSortCleanText = 0x200000,
        dtsSortByHitCount = 0x400000,
        dtsSortByRelevanceScore = 0x800000,
        dtsSortByFullName = 0x1000000,
        dtsSortByWord = 0x2000000,
        dtsSortByDocCount = 0x4000000
    }
}
