/*
 * Gives CapacityPlanningScheduleItemInventory a manager type that declares no members of its own.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.CapacityPlanning.Service
{
    public interface ICapacityPlanningScheduleItemInventoryManager : IBaseManager<CapacityPlanningScheduleItemInventory>
    {
    }
}
