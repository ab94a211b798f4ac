/*
 * Manager contract for WorkOrderTotal entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderTotalManager : IBaseManager<WorkOrderTotal>
    {
    }
}
