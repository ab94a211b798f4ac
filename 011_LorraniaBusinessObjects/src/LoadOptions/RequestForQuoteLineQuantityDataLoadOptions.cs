/*
 * Extends BaseDataLoadOptions<RequestForQuoteLineQuantity> with two bool flags. Their names
 * mention RequestForQuoteLine, but they are declared on this quantity class.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class RequestForQuoteLineQuantityDataLoadOptions : BaseDataLoadOptions<RequestForQuoteLineQuantity>
    {
        public bool PriceTypeLoadWithRequestForQuoteLine { get; set; }
        public bool UnitOfMeasureSetLoadWithRequestForQuoteLine { get; set; }
    }
}
