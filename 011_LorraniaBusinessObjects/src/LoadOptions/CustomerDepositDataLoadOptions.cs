/*
 * Three switches, all false by default, cover the cash-back account, the deposit-to account and
 * the status of a CustomerDeposit; each is set on its own.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class CustomerDepositDataLoadOptions : BaseDataLoadOptions<CustomerDeposit>
	{
		public bool CashBackAccountLoadWithCustomerDeposit { get; set; }
		
		public bool DepositToAccountLoadWithCustomerDeposit { get; set; }
		
		public bool CustomerDepositStatusLoadWithCustomerDeposit { get; set; }
		
	
		public CustomerDepositDataLoadOptions()
	    {
	    }
	}
}
