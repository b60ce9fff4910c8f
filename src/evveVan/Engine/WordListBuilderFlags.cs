/*
 * Two bit flags for building a word list, combinable with bitwise OR.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum WordListBuilderFlags
    {
        dtsWordListEnableFieldValuesCache = 1,
        dtsWordListPadTopOfList = 2
    }
}
