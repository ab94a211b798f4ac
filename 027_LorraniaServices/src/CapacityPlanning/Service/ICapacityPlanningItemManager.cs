/*
 * Gives CapacityPlanningItem a manager type, adding no members beyond
 * IBaseManager<CapacityPlanningItem>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.CapacityPlanning.Service
{
    public interface ICapacityPlanningItemManager : IBaseManager<CapacityPlanningItem>
    {
    }
}
