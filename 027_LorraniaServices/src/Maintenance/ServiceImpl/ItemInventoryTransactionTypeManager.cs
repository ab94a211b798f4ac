/*
 * Connects item inventory transaction types to their DAO from the shared factory. It defines only
 * a constructor, so callers rely on BaseManager for everything else.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ItemInventoryTransactionTypeManager : BaseManager<ItemInventoryTransactionType>, IItemInventoryTransactionTypeManager
    {
        #region Constructors

        public ItemInventoryTransactionTypeManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IItemInventoryTransactionTypeDao>();
        }
        
        #endregion
    }
}
