/*
 * Typed DAO contract for ItemType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IItemTypeDao : IBaseDao<ItemType>
    {
    }
}
