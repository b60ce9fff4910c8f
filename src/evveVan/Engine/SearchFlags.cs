/*
 * Bit flags that modify a search: match expansion, synonym sources, hit details, search type and
 * scoring, combined with bitwise OR.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum SearchFlags
    {
        dtsSearchFuzzy = 1,
        dtsSearchPhonic = 2,
        dtsSearchStemming = 4,
        dtsSearchNatural = 8,
        dtsSearchSynonyms = 0x10,
        dtsSearchUserSynonyms = 0x20,
        dtsSearchWordNetSynonyms = 0x40,
        dtsSearchWordNetRelated = 0x80,
        /// <summary>
        /// 240 is 0x10|0x20|0x40|0x80, the four synonym bits above, so it turns on every synonym
        /// source at once.
        /// </summary>
        dtsSearchAllSynonyms = 240,
        dtsSearchWantHitsByWord = 0x100,
        /// <summary>
        /// This shares 0x100 with dtsSearchWantHitsByWord, so no value can tell the two apart and
        /// ToString may show either name.
        /// </summary>
        dtsWlbListFields = 0x100,
        dtsSearchWantHitsArray = 0x800,
        dtsSearchDelayDocInfo = 0x1000,
        dtsSearchExternalSynonyms = 0x2000,
        dtsSearchRegularExpression = 0x4000,
        dtsSearchWantHitDetails = 0x8000,
        dtsSearchAutoTermWeight = 0x10000,
        dtsSearchTypeAllWords = 0x20000,
        dtsSearchTypeAnyWords = 0x40000,
        dtsSearchSelectMostRecent = 0x80000,
        dtsSearchPositionalScoring = 0x100000,
        dtsSearchApplyLanguageAnalyzer = 0x200000,
        dtsSearchLanguageAnalyzerSynonyms = 0x400000,
        dtsSearchFastSearchFilterOnly = 0x800000,
        dtsSearchWantHitsByWordOrdinals = 0x1000000,
        dtsSearchRequireAccents = 0x2000000,
        dtsSearchHyphenSignificant = 0x8000000,
        dtsSearchWantHitDetailsSynonymOf = 0x10000000,
        /// <summary>
        /// Declared last, but it sits at 0x4000000, between the require-accents and hyphen bits.
        /// </summary>
        dtsSearchReserved3 = 0x4000000
    }
}
