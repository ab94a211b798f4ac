/*
 * Typed DAO contract for ActivityLogType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IActivityLogTypeDao : IBaseDao<ActivityLogType>
    {
    }
}
