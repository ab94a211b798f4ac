/*
 * Typed DAO contract for ItemClass, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IItemClassDao : IBaseDao<ItemClass>
    {
    }
}
