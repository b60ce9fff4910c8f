/*
 * Miscellaneous bit flags: JSON config files use 0x80 and the reserved member uses 0x40000000.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum OtherFlags
    {
        dtsFlagUseJsonConfigFiles = 0x80,
        dtsFlagReserved = 0x40000000
    }
}
