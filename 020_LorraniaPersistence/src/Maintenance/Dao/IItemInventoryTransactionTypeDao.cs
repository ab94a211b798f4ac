/*
 * Typed DAO contract for ItemInventoryTransactionType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IItemInventoryTransactionTypeDao : IBaseDao<ItemInventoryTransactionType>
    {
    }
}
