/*
 * Invoice mode is 0 and packing-slip mode is 1; one member has the enum's own name.
 */
namespace CysaVio.Enums
{
    public enum InvoiceMode
    {
        InvoiceMode = 0,
        PackingSlipMode = 1
    }
}
