/*
 * Manager contract for WorkOrderAssemblyBOMStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderAssemblyBOMStatusManager : IBaseManager<WorkOrderAssemblyBOMStatus>
    {
    }
}
