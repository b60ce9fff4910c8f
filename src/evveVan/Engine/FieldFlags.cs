/*
 * Bit flags that choose which fields, document properties, hashes and hidden HTML parts are shown
 * or skipped. Every member except one is a single bit, and members combine with bitwise OR.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum FieldFlags
    {
        dtsoFfSkipFilenameField = 1,
        dtsoFfSkipDocumentProperties = 2,
        dtsoFfHtmlShowLinks = 4,
        dtsoFfHtmlShowImgSrc = 8,
        dtsoFfHtmlShowComments = 0x10,
        dtsoFfHtmlShowScripts = 0x20,
        dtsoFfHtmlShowStylesheets = 0x40,
        dtsoFfHtmlShowMetatags = 0x80,
        dtsoFfHtmlShowNoframesContent = 0x100,
        /// <summary>
        /// 0x1FC is the OR of the seven bits above it, 4 through 0x100
        /// (4+8+0x10+0x20+0x40+0x80+0x100 = 508). Assigning it sets all seven, and HasFlag on it is
        /// true only when all seven are present.
        /// </summary>
        dtsoFfHtmlShowHiddenContent = 0x1FC,
        dtsoFfHtmlNoHeaderFields = 0x200,
        dtsoFfOfficeSkipHiddenContent = 0x400,
        dtsoFfXmlHideFieldNames = 0x800,
        dtsoFfShowNtfsProperties = 0x1000,
        dtsoFfXmlSkipAttributes = 0x2000,
        dtsoFfSkipFilenameFieldPath = 0x4000,
        dtsoFfPdfSkipAttachments = 0x8000,
        dtsoFfHtmlSkipInputValues = 0x10000,
        dtsoFfHtmlSkipImageAlt = 0x20000,
        dtsoFfIncludeFileTypeField = 0x40000,
        dtsoFfIncludeFileTypeIdField = 0x80000,
        dtsoFfSkipDataSourceFields = 0x100000,
        dtsoFfSkipEmailHeaders = 0x200000,
        dtsoFfIndexArchiveFileLists = 0x400000,
        dtsoFfIncludeDocumentPropertiesCaption = 0x800000,
        dtsoFfShowImageProperties = 0x1000000,
        dtsoFfSkipEmailProperties = 0x2000000,
        dtsoFfPdfShowLinks = 0x4000000,
        dtsoFfGenerateMd5Hash = 0x8000000,
        dtsoFfGenerateSha256Hash = 0x10000000,
        dtsoFfHtmlIndexHeadersAsFields = 0x20000000,
        /// <summary>
        /// Bit 30 is the last positive bit of int, the default underlying type, so one more
        /// single-bit member would need a negative value or a wider underlying type.
        /// </summary>
        dtsoFfNormalizeEmailAddresses = 0x40000000
    }
}
