/*
 * Service contract for WorkOrderIssuing records, looked up by work order ID alone or with a
 * release ID.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderIssuingManager : IBaseManager<WorkOrderIssuing>
    {
        List<WorkOrderIssuing> FindByWorkOrderId(int id);

        List<WorkOrderIssuing> FindByWorkOrderIdAndWorkOrderReleaseId(int workOrderId, int workOrderReleaseId);

    }
}
