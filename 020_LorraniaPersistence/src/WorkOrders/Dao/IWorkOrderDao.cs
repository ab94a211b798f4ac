/*
 * Extends IBaseDao<WorkOrder> with lookups by number, id, item, user clock-in and search criteria.
 * It also declares void release, unrelease and calculate calls that each take only a work order
 * id.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System;
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	using Lorrania.Persistence.WorkOrdersParameters;


	public interface IWorkOrderDao : IBaseDao<WorkOrder>
	{
		List<WorkOrder> FindClockedIntoWO(int userID);
		/// <summary>
		/// divisionID is required, while the created and due date bounds are all nullable.
		/// </summary>
		List<WorkOrder> FindReleasedWorkOrder(int divisionID, string workorderNumber, DateTime? createdStart, DateTime? createdEnd, DateTime? dueStart, DateTime? dueEnd);
		void ReleaseWorkOrder(int id);
		void UnreleaseWorkOrder(int id);
		void CalculateWorkOrder(int id);
		List<WorkOrder> FindByCriteria(WorkOrderMainSearchCriteria criteria, int divisionId);
		WorkOrder FindByWorkOrderNumber(string woNumber);
        WorkOrder FindByWorkOrderId(int workOrderId);
		List<WorkOrder> FindbyItem(int itemId);
	}
}
