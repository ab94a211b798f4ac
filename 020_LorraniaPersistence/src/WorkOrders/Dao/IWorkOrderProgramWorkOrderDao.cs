/*
 * Extends IBaseDao<WorkOrderProgramWorkOrder> with link lists by program id or nest id.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System;
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	
	public interface IWorkOrderProgramWorkOrderDao : IBaseDao<WorkOrderProgramWorkOrder>
	{
		List<WorkOrderProgramWorkOrder> FindByWorkOrderProgramId(int workOrderProgramId);
        List<WorkOrderProgramWorkOrder> FindByWorkOrderNestId(int workOrderNestId);

        /// <summary>
        /// The bulk delete's declared result type is Exception.
        /// </summary>
        Exception DeleteMultipleWorkOrderProgramWorkOrder(List<WorkOrderProgramWorkOrder>result);
		
	}
}
