/*
 * Bit flags that choose which configuration checks run, with each check owning one bit so that
 * checks combine with bitwise OR.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum CheckConfigurationFlags
    {
        /// <summary>
        /// 0xF is 1|2|4|8, which turns on the alphabet, character map, stemming and ICU checks and
        /// leaves WordNet and every later check off.
        /// </summary>
        dtsCcfCheckDefault = 0xF,
        dtsCcfCheckAlphabetFile = 1,
        dtsCcfCheckCmapFiles = 2,
        dtsCcfCheckStemmingRules = 4,
        dtsCcfCheckICU = 8,
        dtsCcfCheckWordNet = 0x10,
        dtsCcfCheckUserThesaurus = 0x20,
        dtsCcfCheckFileTypeTableFile = 0x40,
        dtsCcfCheckTextFieldsFile = 0x80,
        dtsCcfCheckSegmentationRulesFile = 0x100,
        dtsCcfCheckNoiseWordsFile = 0x200,
        dtsCcfCheckPdfCryptoParser = 0x400,
        dtsCcfCheckRarParser = 0x800,
        dtsCcfReserved1 = 0x10000
    }
}
