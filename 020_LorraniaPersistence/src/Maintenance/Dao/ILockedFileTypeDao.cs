/*
 * Typed DAO contract for LockedFileType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ILockedFileTypeDao : IBaseDao<LockedFileType>
    {
    }
}
