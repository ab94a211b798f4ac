/*
 * Pairs one RFQ line with one quantity record so that both travel together as a single object.
 */
namespace Lorrania.BusinessObjects
{
    public class RequestForQuoteLineRequestForQuoteLineQuantity
    {
        public RequestForQuoteLine RequestForQuoteLine { get; set; }
        public RequestForQuoteLineQuantity RequestForQuoteLineQuantity { get; set; }
    }
}
