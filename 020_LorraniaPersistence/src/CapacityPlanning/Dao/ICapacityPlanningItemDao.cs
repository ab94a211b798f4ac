/*
 * Typed DAO contract for CapacityPlanningItem, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.CapacityPlanning.Dao
{
    public interface ICapacityPlanningItemDao : IBaseDao<CapacityPlanningItem>
    {
    }
}
