/*
 * Service contract for WorkOrderJob records, adding lookups by sales order line, sales order line
 * lot, and work order.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderJobManager : IBaseManager<WorkOrderJob>
    {
        List<WorkOrderJob> FindBySalesOrderLineId(int id);
        List<WorkOrderJob> FindBySalesOrderLineLotId(int id);
        List<WorkOrderJob> FindByWorkOrderId(int id);
    }
}
