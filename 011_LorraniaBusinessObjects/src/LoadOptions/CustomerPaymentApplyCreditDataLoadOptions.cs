/*
 * Adds one bool flag, false until set, to BaseDataLoadOptions<CustomerPaymentApplyCredit>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CustomerPaymentApplyCreditDataLoadOptions : BaseDataLoadOptions<CustomerPaymentApplyCredit>
    {
        public bool CreditCustomerPaymentLoadWithCustomerPaymentApplyCredit { get; set; }
    }
}
