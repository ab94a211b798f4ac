/*
 * Declares the data access contract for ItemMPSType, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.WorkOrders.Dao
{
    public interface IItemMPSTypeDao : IBaseDao<ItemMPSType>
    {
    }
}
