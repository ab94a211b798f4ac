/*
 * Gives CapacityPlanningScheduleWorkCenter a manager type; its only members are the inherited
 * IBaseManager members.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.CapacityPlanning.Service
{
    public interface ICapacityPlanningScheduleWorkCenterManager : IBaseManager<CapacityPlanningScheduleWorkCenter>
    {
    }
}
