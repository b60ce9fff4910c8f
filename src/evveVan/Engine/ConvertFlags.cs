/*
 * Bit flags that steer a conversion call, each member a single bit, combined with bitwise OR.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum ConvertFlags
    {
        /// <summary>
        /// Input-is-HTML (1) and input-is-not-HTML (8) are independent bits, so the enum itself
        /// allows both or neither to be set.
        /// </summary>
        dtsConvertInputIsHtml = 1,
        dtsConvertSkipHiddenHits = 2,
        dtsConvertRemoveScripts = 4,
        dtsConvertInputIsNotHtml = 8,
        dtsConvertExtractOnly = 0x20,
        dtsConvertXmlToXml = 0x40,
        dtsConvertJustDetectType = 0x80,
        dtsConvertUseStyles = 0x100,
        dtsConvertGetFromCache = 0x2000,
        dtsConvertInlineContainer = 0x4000,
        dtsConvertAutoUpdateSearch = 0x20000,
        dtsConvertIncludeBOM = 0x40000,
        dtsConvertMultiHighlight = 0x80000,
        dtsConvertAllowCustomHtmlTags = 0x800000
    }
}
