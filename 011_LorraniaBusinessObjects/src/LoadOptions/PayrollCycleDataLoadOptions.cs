/*
 * Declares no switches beyond the base options for PayrollCycle.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class PayrollCycleDataLoadOptions : BaseDataLoadOptions<PayrollCycle>
	{
		public PayrollCycleDataLoadOptions()
	    {
	    }
	}
}
