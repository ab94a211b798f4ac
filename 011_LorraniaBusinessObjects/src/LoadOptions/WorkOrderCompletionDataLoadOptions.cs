/*
 * Flags choosing whether the item, the item's inventory, the user and the work order load along
 * with each WorkOrderCompletion record.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	public class WorkOrderCompletionDataLoadOptions : BaseDataLoadOptions<WorkOrderCompletion>
	{
		public bool ItemLoadWithWorkOrderCompletion { get; set; }
        public bool ItemInventoryLoadWithItem { get; set; }
		public bool UserLoadWithWorkOrderCompletion { get; set; }
		public bool WorkOrderLoadWithWorkOrderCompletion { get; set; }
	}
}
