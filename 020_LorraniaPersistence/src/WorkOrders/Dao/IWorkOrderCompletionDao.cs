/*
 * Extends IBaseDao<WorkOrderCompletion> with completion lists by item, by item within a from/to
 * date range, and by work order.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System;
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	
	public interface IWorkOrderCompletionDao : IBaseDao<WorkOrderCompletion>
	{
		List<WorkOrderCompletion> FindByDatesAndItemId(int itemId, DateTime fromDate, DateTime toDate);
		List<WorkOrderCompletion> FindByItem(int itemId);
		List<WorkOrderCompletion> FindByWorkOrder(int workOrderId);
	}
}
