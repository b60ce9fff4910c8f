/*
 * Bit flags that choose what an index listing contains and how it is formatted, combined with
 * bitwise OR.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum ListIndexFlags
    {
        dtsListIndexWords = 1,
        dtsListIndexFiles = 2,
        dtsListIndexFields = 4,
        dtsListIndexIncludeCount = 8,
        dtsListIndexReturnString = 0x10,
        dtsListIndexIncludeField = 0x100,
        dtsListTabDelimit = 0x200,
        dtsListIndexIncludeDocId = 0x400,
        dtsListIndexIncludeDocCount = 0x800,
        dtsListIndexIncludeDocInfoAsXml = 0x1000,
        dtsListIndexSkipNoiseWords = 0x2000,
        dtsListIndexFieldValues = 0x4000,
        /// <summary>
        /// The three reserved bits take the top of the range, 0x10000000 to 0x40000000, and are
        /// declared highest first.
        /// </summary>
        dtsListIndexReserved3 = 0x10000000,
        dtsListIndexReserved2 = 0x20000000,
        dtsListIndexReserved1 = 0x40000000
    }
}
