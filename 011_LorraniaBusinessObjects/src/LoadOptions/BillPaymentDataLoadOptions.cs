/*
 * Extends BaseDataLoadOptions<BillPayment> with five independent bool flags, each false until set.
 * GeneralLedgerAccountTypeLoadWithPaymentMethod names PaymentMethod rather than BillPayment as its
 * anchor.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class BillPaymentDataLoadOptions : BaseDataLoadOptions<BillPayment>
    {
        public bool DivisionLoadWithBillPayment { get; set; }
        public bool PaymentMethodLoadWithBillPayment { get; set; }
        public bool GeneralLedgerAccountTypeLoadWithPaymentMethod { get; set; }
        public bool GeneralLedgerAccountLoadWithBillPayment { get; set; }
        public bool BillPaymentStatusLoadWithBillPayment { get; set; }
    }
}
