/*
 * Typed DAO contract for ItemPackaging, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IItemPackagingDao : IBaseDao<ItemPackaging>
    {
    }
}
