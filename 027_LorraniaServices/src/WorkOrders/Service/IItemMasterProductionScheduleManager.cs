/*
 * Manager contract for ItemMasterProductionSchedule entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IItemMasterProductionScheduleManager : IBaseManager<ItemMasterProductionSchedule>
    {
    }
}
