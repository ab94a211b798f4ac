/*
 * Fixed text codes for receiving states; All is a code of its own, alongside the real states.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class PurchaseOrderReceivingStatusCode
    {
        public const string All = "001";
        public const string Open = "002";
        public const string Confirmed = "003";
        public const string Posted = "004";
    }
}
