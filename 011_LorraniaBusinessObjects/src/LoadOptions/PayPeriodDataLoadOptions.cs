/*
 * One switch, false unless set, covers the payroll cycle of a PayPeriod.
 */
using Lorrania.BusinessObjects;


namespace Lorrania.BusinessObjects.LoadOptions
{
	public class PayPeriodDataLoadOptions : BaseDataLoadOptions<PayPeriod>
	{
		public bool PayPeriod_PayrollCycle { get; set; }
	
		public PayPeriodDataLoadOptions()
	    {
	    }
	}
}
