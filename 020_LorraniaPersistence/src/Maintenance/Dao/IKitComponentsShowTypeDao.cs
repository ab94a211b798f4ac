/*
 * Typed DAO contract for KitComponentsShowType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IKitComponentsShowTypeDao : IBaseDao<KitComponentsShowType>
    {
    }
}
