/*
 * Picks one hyphen treatment, numbered 1 to 4, so zero has no name.
 */
namespace evveVan.Engine
{
    public enum HyphenSettings
    {
        dtsoHyphenAsIgnore = 1,
        dtsoHyphenAsHyphen,
        dtsoHyphenAsSpace,
        dtsoHyphenAll
    }
}
