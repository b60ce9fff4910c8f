/*
 * Bit flags for extracting embedded images and attachments, each a single bit, with 0x20 left
 * unassigned.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum ExtractionOptionsFlags
    {
        dtsExoExtractImages = 1,
        dtsExoExtractAttachments = 2,
        dtsExoDoNotConvertAttachments = 4,
        dtsExoLimitExtensions = 8,
        dtsExoMarkAsInternetZone = 0x10,
        dtsExoUseSimpleFilenames = 0x40
    }
}
