/*
 * Typed DAO contract for CapacityPlanningScheduleItemInventory, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.CapacityPlanning.Dao
{
    public interface ICapacityPlanningScheduleItemInventoryDao : IBaseDao<CapacityPlanningScheduleItemInventory>
    {
    }
}
