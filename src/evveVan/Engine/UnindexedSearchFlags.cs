/*
 * Bit flags for searching without an index: case sensitivity, skipping binary files and accent
 * sensitivity.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum UnindexedSearchFlags
    {
        dtsUSearchCaseSensitive = 1,
        dtsUSearchSkipBinaryFiles = 2,
        dtsUSearchAccentSensitive = 4
    }
}
