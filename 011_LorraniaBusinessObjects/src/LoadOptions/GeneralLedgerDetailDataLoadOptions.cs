/*
 * Adds sixteen bool flags to BaseDataLoadOptions<GeneralLedgerDetail>, all false until set.
 * Several name a second-level anchor, such as BillPaymentCheckLoadWithBillPaymentApply or
 * SupplierLoadWithPurchaseOrderReceiving. Nothing here links such a flag to the flag for its
 * anchor, so each must be set separately.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class GeneralLedgerDetailDataLoadOptions : BaseDataLoadOptions<GeneralLedgerDetail>
    {
        public bool BillPaymentApplyLoadWithGeneralLedgerDetail { get; set; }
        public bool BillPaymentCheckLoadWithBillPaymentApply { get; set; }
        public bool GeneralLedgerAccountLoadWithGeneralLedgerDetail { get; set; }
        public bool InvoiceLoadWithGeneralLedgerDetail { get; set; }
        public bool CustomerLoadWithInvoice { get; set; }
        public bool PurchaseOrderReceivingLoadWithGeneralLedgerDetail { get; set; }
        public bool SupplierLoadWithPurchaseOrderReceiving { get; set; }
        public bool CustomerPaymentLoadWithGeneralLedgerDetail { get; set; }
        /// <summary>
        /// This flag and CustomerLoadWithInvoice are separate switches that name the same target,
        /// Customer, reached through two different anchors.
        /// </summary>
        public bool CustomerLoadWithCustomerPayment { get; set; }
        public bool CustomerPaymentTypeLoadWithCustomerPayment { get; set; }
        public bool CustomerPaymentApplyLoadWithGeneralLedgerDetail { get; set; }
        public bool CustomerDepositLoadWithGeneralLedgerDetail { get; set; }
        public bool CustomerDepositLineLoadWithGeneralLedgerDetail { get; set; }
        public bool GeneralJournalEntryLoadWithGeneralLedgerDetail { get; set; }
        public bool GeneralJournalEntryLineLoadWithGeneralLedgerDetail { get; set; }
        public bool BillPaymentLoadWithGeneralLedgerDetail { get; set; }
    }
}
