/*
 * String codes "001" to "010" naming the kinds of locked file, from sales orders and invoices
 * through payments, deposits, journal entries and purchase RFQs.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class LockedFileTypeCode
    {
        public const string SalesOrderCode = "001";
        public const string InvoiceCode = "002";
        public const string PurchaseOrderCode = "003";
        public const string PurchaseOrderReceivingCode = "004";
        public const string PickListCode = "005";
        public const string CustomerPaymentCode = "006";
        public const string CustomerDepositCode = "007";
        public const string GeneralJournalEntryCode = "008";
        public const string BillPaymentCode = "009";
        public const string PurchaseRFQCode = "010";
    }
}
