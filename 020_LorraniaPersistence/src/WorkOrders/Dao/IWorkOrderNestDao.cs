/*
 * Extends IBaseDao<WorkOrderNest> with a criteria search and two parameterless list queries, for
 * open nests and clocked-in nests.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	using Lorrania.Persistence.WorkOrdersParameters;
	
	public interface IWorkOrderNestDao : IBaseDao<WorkOrderNest>
	{
		List<WorkOrderNest> FindByCriteria(WorkOrderNestMainSearchCriteria criteria);
		List<WorkOrderNest> FindOpen();
		List<WorkOrderNest> FindClockedIn();

	}
}
