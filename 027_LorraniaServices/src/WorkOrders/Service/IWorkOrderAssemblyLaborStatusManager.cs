/*
 * Manager contract for WorkOrderAssemblyLaborStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderAssemblyLaborStatusManager : IBaseManager<WorkOrderAssemblyLaborStatus>
    {
    }
}
