/*
 * Manager contract for WorkOrderNestStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderNestStatusManager : IBaseManager<WorkOrderNestStatus>
    {
    }
}
