/*
 * Output format codes with no Flags attribute; the values are fixed and not sequential.
 */
namespace evveVan.Engine
{
    public enum OutputFormats
    {
        itHTML = 0xE2,
        itAnsi = 0xCA,
        itRTF = 0xD4,
        itUTF8 = 0xEE,
        itXML = 0xEA,
        itUnformattedHTML = 0x100,
        it_ContentAsXml = 0x6C
    }
}
