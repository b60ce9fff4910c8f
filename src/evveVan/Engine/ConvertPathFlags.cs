/*
 * Bit flags for a path conversion, where None (0) requests no option and bit 4 is unassigned.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum ConvertPathFlags
    {
        None = 0,
        dtsCpMakeVirtual = 1,
        dtsCpMakeLocal = 2,
        dtsCpMakeUNC = 8,
        dtsCpRefreshMappings = 0x10,
        dtsCpStoreInRegistry = 0x20,
        dtsCpReadFromRegistry = 0x40
    }
}
