/*
 * Three switches, all false by default, choose whether the user, payroll cycle and pay period come
 * with a TimeCard.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class TimeCardDataLoadOptions : BaseDataLoadOptions<TimeCard>
	{
		public bool TimeCardLoadWithUser { get; set; }
		
		public bool TimeCardWithPayrollCycle { get; set; }
		
		public bool TimeCardWithPayPeriod { get; set; }
		
		
		public TimeCardDataLoadOptions()
	    {
	    }
	}
}
