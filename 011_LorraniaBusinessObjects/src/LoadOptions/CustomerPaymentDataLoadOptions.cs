/*
 * Adds five independent bool flags to BaseDataLoadOptions<CustomerPayment>, all false until a
 * caller sets them.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CustomerPaymentDataLoadOptions : BaseDataLoadOptions<CustomerPayment>
    {
        public bool CustomerLoadWithCustomerPayment { get; set; }
        public bool CustomerPaymentTypeLoadWithCustomerPayment { get; set; }
        public bool PaymentMethodLoadWithCustomerPayment { get; set; }
        public bool GeneralLedgerAccountLoadWithCustomerPayment { get; set; }
        public bool CustomerPaymentStatusLoadWithCustomerPayment { get; set; }
    }
}
