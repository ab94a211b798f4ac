/*
 * Flags choosing whether the schedule and the machine load together with each ScheduleResource
 * record.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	public class ScheduleResourceDataLoadOptions : BaseDataLoadOptions<ScheduleResource>
	{
		public bool ScheduleResource_Schedule { get; set; }
		public bool ScheduleResource_Machine { get; set; }
	}
}
