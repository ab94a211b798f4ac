/*
 * Extends BaseDataLoadOptions<CustomerDepositLine> with three bool flags, each false until set and
 * independent of the others.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CustomerDepositLineDataLoadOptions : BaseDataLoadOptions<CustomerDepositLine>
    {
        public bool CustomerLoadWithCustomerDepositLine { get; set; }
        public bool FromAccountLoadWithCustomerDepositLine { get; set; }
        public bool PaymentMethodLoadWithCustomerDepositLine { get; set; }
    }
}
