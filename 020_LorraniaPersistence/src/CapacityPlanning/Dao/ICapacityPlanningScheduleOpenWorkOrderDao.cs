/*
 * Typed DAO contract for CapacityPlanningScheduleOpenWorkOrder, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.CapacityPlanning.Dao
{
    public interface ICapacityPlanningScheduleOpenWorkOrderDao : IBaseDao<CapacityPlanningScheduleOpenWorkOrder>
    {
    }
}
