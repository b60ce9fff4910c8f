/*
 * Answers an abort check: zero continues, while the two negative values cancel.
 */
namespace evveVan.Engine
{
    public enum AbortValue
    {
        Continue,
        Cancel = -1,
        CancelImmediately = -2
    }
}
