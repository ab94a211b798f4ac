/*
 * Adds no flags; WorkOrderNestStatus loading relies only on the inherited BaseDataLoadOptions
 * members.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	
	public class WorkOrderNestStatusDataLoadOptions : BaseDataLoadOptions<WorkOrderNestStatus>
	{
	}
}
