/*
 * Fixed text codes for purchase-order bid states, kept as strings rather than numbers.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class PurchaseOrderBidStatusCode
    {
        public const string Accepted = "001";
        public const string Draft = "002";
        public const string NoBid = "003";
        public const string Submitted = "004";
    }

}
