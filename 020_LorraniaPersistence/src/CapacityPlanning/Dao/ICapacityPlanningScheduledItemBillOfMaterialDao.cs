/*
 * Typed DAO contract for CapacityPlanningScheduledItemBillOfMaterial, adding no members to
 * IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.CapacityPlanning.Dao
{
    public interface ICapacityPlanningScheduledItemBillOfMaterialDao : IBaseDao<CapacityPlanningScheduledItemBillOfMaterial>
    {
    }
}
