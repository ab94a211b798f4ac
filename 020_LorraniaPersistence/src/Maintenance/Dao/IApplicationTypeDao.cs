/*
 * Typed DAO contract for ApplicationType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IApplicationTypeDao : IBaseDao<ApplicationType>
    {
    }
}
