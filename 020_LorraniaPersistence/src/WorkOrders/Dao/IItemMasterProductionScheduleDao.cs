/*
 * Declares the data access contract for ItemMasterProductionSchedule, inheriting IBaseDao
 * unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.WorkOrders.Dao
{
    public interface IItemMasterProductionScheduleDao : IBaseDao<ItemMasterProductionSchedule>
    {
    }
}
