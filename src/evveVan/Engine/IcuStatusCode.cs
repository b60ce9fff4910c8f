/*
 * ICU load state: 0 not loaded, 1 loaded OK, 7 linked, and 2 through 6 distinct failure causes.
 */
namespace evveVan.Engine
{
    public enum IcuStatusCode
    {
        icuNotLoaded,
        icuLoadedOK,
        icuConfigXmlNotFound = 2,
        icuLibraryNotFound = 3,
        icuDataFolderError = 4,
        icuInterfaceNotFound = 5,
        icuInitError = 6,
        icuLinked = 7
    }
}
