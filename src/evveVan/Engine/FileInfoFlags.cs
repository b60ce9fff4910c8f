/*
 * Bit flags describing problems found with a file, where the zero member means no bit is set.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum FileInfoFlags
    {
        /// <summary>
        /// Because this is 0, HasFlag(fiDocumentOK) is true for any value, so an OK result is
        /// recognized only by equality with zero.
        /// </summary>
        fiDocumentOK,
        fiEncrypted = 1,
        fiEmpty = 2,
        fiContainer = 4,
        fiBinary = 8,
        fiCorrupt = 0x10,
        fiPartiallyEncrypted = 0x20,
        fiPartiallyCorrupt = 0x40,
        fiOutOfMemory = 0x80,
        fiOpenFailed = 0x100,
        fiFilteredBinary = 0x200,
        fiImageOnly = 0x400
    }
}
