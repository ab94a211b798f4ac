/*
 * Data access for ItemInventoryTransactionType rows comes entirely from the generic BaseDao; the
 * class adds only an empty constructor.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ItemInventoryTransactionTypeDao : BaseDao<ItemInventoryTransactionType>, IItemInventoryTransactionTypeDao
    {
        public ItemInventoryTransactionTypeDao()
        {
        }       
    }
}
