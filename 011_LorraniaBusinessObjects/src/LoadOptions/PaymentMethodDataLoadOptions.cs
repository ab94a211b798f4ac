/*
 * Adds one bool flag to BaseDataLoadOptions<PaymentMethod>, false until a caller sets it.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PaymentMethodDataLoadOptions : BaseDataLoadOptions<PaymentMethod>
    {
        public bool GeneralLedgerAccountTypeLoadWithPaymentMethod { get; set; }
    }
}
