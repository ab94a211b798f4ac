/*
 * Manager contract for WorkOrderTypeOfHour entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderTypeOfHourManager : IBaseManager<WorkOrderTypeOfHour>
    {
    }
}
