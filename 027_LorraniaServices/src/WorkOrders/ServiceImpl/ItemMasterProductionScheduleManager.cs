/*
 * Binds ItemMasterProductionSchedule records to the DAO from DaoFactory, and all of its operations
 * come from BaseManager.
 */
using Lorrania.Services.WorkOrders.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Persistence;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class ItemMasterProductionScheduleManager : BaseManager<ItemMasterProductionSchedule>, IItemMasterProductionScheduleManager
    {
        public ItemMasterProductionScheduleManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IItemMasterProductionScheduleDao>();
        }
    }
}
