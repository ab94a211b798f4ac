/*
 * Extends IBaseDao<WorkOrderJob> with job lists keyed by sales order line id, sales order line lot
 * id, or work order id.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	
	public interface IWorkOrderJobDao : IBaseDao<WorkOrderJob>
	{
		List<WorkOrderJob> FindBySalesOrderLineId(int id);
		List<WorkOrderJob> FindBySalesOrderLineLotId(int id);
		List<WorkOrderJob> FindByWorkOrderId(int id);
	}
}
