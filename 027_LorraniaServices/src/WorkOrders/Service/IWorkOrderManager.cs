/*
 * Service contract for WorkOrder records: lookups by ID, number, item, a user's clock-ins and
 * search criteria, plus operations that release, unrelease and calculate a work order by ID.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.WorkOrdersParameters;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderManager : IBaseManager<WorkOrder>
    {
        List<WorkOrder> FindClockedIntoWO(int userID);
        /// <summary>
        /// The date bounds are nullable, so either end of the created or due range can be left
        /// open.
        /// </summary>
        List<WorkOrder> FindReleasedWorkOrder(int divisionID, String workorderNumber, DateTime? createdStart, DateTime? createdEnd, DateTime? dueStart, DateTime? dueEnd);
        void ReleaseWorkOrder(int id);
        void UnreleaseWorkOrder(int id);
        void CalculateWorkOrder(int id);
        List<WorkOrder> FindByCriteria(WorkOrderMainSearchCriteria criteria, int divisionId);
        WorkOrder FindByWorkOrderNumber(string woNumber);
        WorkOrder FindByWorkOrderId(int workOrderId);
        List<WorkOrder> FindbyItem(int itemId);
    }
}
