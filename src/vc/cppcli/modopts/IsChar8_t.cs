/*
 * Empty class with only a parameterless constructor; it holds no state.
 */
namespace vc.cppcli.modopts
{
internal class IsChar8_t
{
    public IsChar8_t()
    {
    }
}
}
