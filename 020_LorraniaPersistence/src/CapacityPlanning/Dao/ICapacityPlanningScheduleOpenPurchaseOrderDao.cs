/*
 * Typed DAO contract for CapacityPlanningScheduleOpenPurchaseOrder, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.CapacityPlanning.Dao
{
    public interface ICapacityPlanningScheduleOpenPurchaseOrderDao : IBaseDao<CapacityPlanningScheduleOpenPurchaseOrder>
    {
    }
}
