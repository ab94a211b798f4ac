/*
 * Adds four bool flags to BaseDataLoadOptions<CustomerPaymentApply>, each false until set.
 * InvoiceLoadWithCustomerAging is named against CustomerAging, and nothing here ties it to
 * CustomerAgingLoadWithCustomerPaymentApply.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CustomerPaymentApplyDataLoadOptions : BaseDataLoadOptions<CustomerPaymentApply>
    {
        public bool CustomerAgingLoadWithCustomerPaymentApply { get; set; }
        public bool CustomerPaymentLoadWithCustomerPaymentApply { get; set; }
        public bool InvoiceLoadWithCustomerAging { get; set; }
        public bool GeneralLedgerAccountLoadWithCustomerPaymentApply { get; set; }
    }
}
