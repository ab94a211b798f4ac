/*
 * Manager contract for WorkOrderStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderStatusManager : IBaseManager<WorkOrderStatus>
    {
    }
}
