/*
 * String codes "001" to "004" for receiving line status (all, open, confirmed, posted), numbered
 * like the invoice status codes.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class PurchaseOrderReceivingLineStatusCode
    {
        public const string All = "001";
        public const string Open = "002";
        public const string Confirmed = "003";
        public const string Posted = "004";
    }
}
