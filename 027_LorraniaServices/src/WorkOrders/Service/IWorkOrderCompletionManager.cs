/*
 * Service contract for WorkOrderCompletion records, adding lookups by item, by work order, and by
 * item within a from–to date range.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderCompletionManager : IBaseManager<WorkOrderCompletion>
    {
        List<WorkOrderCompletion> FindByDatesAndItemId(int itemId, DateTime fromDate, DateTime toDate);
        List<WorkOrderCompletion> FindByItem(int itemId);
        List<WorkOrderCompletion> FindByWorkOrder(int workOrderId);
    }
}
