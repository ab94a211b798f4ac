/*
 * Gives CapacityPlanningScheduleOpenWorkOrder a manager type, adding nothing beyond the inherited
 * IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.CapacityPlanning.Service
{
    public interface ICapacityPlanningScheduleOpenWorkOrderManager : IBaseManager<CapacityPlanningScheduleOpenWorkOrder>
    {
    }
}
