/*
 * Extends IBaseDao<WorkOrderProgramCollection> with collection lists keyed by work order program
 * id or work order nest id.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	
	public interface IWorkOrderProgramCollectionDao : IBaseDao<WorkOrderProgramCollection>
	{
		List<WorkOrderProgramCollection> FindByWorkOrderProgramId(int id);
		List<WorkOrderProgramCollection> FindByWorkOrderNestId(int id);

	}
}
