/*
 * Flags choosing whether the item, machine, work order nest and nest status load together with
 * each WorkOrderProgram record.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	
	public class WorkOrderProgramDataLoadOptions : BaseDataLoadOptions<WorkOrderProgram>
	{
		public bool ItemLoadWithWorkOrderProgram { get; set; }
		public bool MachineLoadWithWorkOrderProgram { get; set; }
		public bool WorkOrderNestLoadWithWorkOrderProgram { get; set; }
		public bool WorkOrderNestStatusLoadWithWorkOrderProgram { get; set; }
	}
}
