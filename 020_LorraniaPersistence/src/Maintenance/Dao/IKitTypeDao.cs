/*
 * Typed DAO contract for KitType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IKitTypeDao : IBaseDao<KitType>
    {
    }
}
