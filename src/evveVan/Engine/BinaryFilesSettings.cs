/*
 * Selects one binary-file handling mode, numbered from 1, so the default value zero names no
 * member.
 */
namespace evveVan.Engine
{
    public enum BinaryFilesSettings
    {
        dtsoFilterBinary = 1,
        dtsoIndexBinary,
        dtsoIndexSkipBinary,
        dtsoFilterBinaryUnicode,
        dtsoIndexBinaryNoContent
    }
}
