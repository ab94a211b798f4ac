/*
 * Typed DAO contract for ItemNumber, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IItemNumberDao : IBaseDao<ItemNumber>
    {
    }
}
