/*
 * Load-options settings for WorkOrderProgramCollection: three boolean flags, each false by
 * default, named for the user, program and type-of-hour entities to load alongside it.
 */
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class WorkOrderProgramCollectionDataLoadOptions : BaseDataLoadOptions<WorkOrderProgramCollection>
	{
		public bool UserLoadWithWorkOrderProgramCollection { get; set; }
		public bool WorkOrderProgramLoadWithWorkOrderProgramCollection { get; set; }
		public bool WorkOrderTypeOfHourLoadWithWorkOrderProgramCollection { get; set; }
	}
}
