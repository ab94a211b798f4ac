/*
 * Four switches, each false by default, choose which related supplier aging, party, receiving and
 * ledger account records load together with applied bill payments.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class BillPaymentApplyDataLoadOptions : BaseDataLoadOptions<BillPaymentApply>
    {
        public bool SupplierAgingLoadWithBillPaymentApply { get; set; }
        public bool PartyLoadWithSupplierAging { get; set; }
        public bool PurchaseOrderReceivingLoadWithSupplierAging { get; set; }
        public bool GeneralLedgerAccountLoadWithBillPaymentApply { get; set; }
        public bool ExpenseAccountLoadWithBillPaymentApply { get; set; }
        public bool DiscountAccountLoadWithBillPaymentApply { get; set; }
    }
}
