/*
 * Extends BaseDataLoadOptions<BillPaymentApplyCredit> with one settable bool flag, which stays
 * false until a caller sets it.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class BillPaymentApplyCreditDataLoadOptions : BaseDataLoadOptions<BillPaymentApplyCredit>
    {
        public bool CreditSupplierAgingLoadWithBillPaymentApplyCredit { get; set; }
    }
}
