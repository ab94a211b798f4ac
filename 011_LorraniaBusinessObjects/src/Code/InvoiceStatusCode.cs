/*
 * String codes for invoice status, where "001" stands for all statuses alongside the unconfirmed,
 * confirmed and posted ones.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class InvoiceStatusCode
    {
        public const string All = "001";
        //未确认
        public const string Unconfirmed = "002";
        //已确认
        public const string Confirmed = "003";
        //已看过帐
        public const string Posted = "004";
    }
}
