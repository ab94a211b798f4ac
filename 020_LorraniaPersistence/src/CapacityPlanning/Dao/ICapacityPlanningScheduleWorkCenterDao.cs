/*
 * Typed DAO contract for CapacityPlanningScheduleWorkCenter, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.CapacityPlanning.Dao
{
    public interface ICapacityPlanningScheduleWorkCenterDao : IBaseDao<CapacityPlanningScheduleWorkCenter>
    {
    }
}
