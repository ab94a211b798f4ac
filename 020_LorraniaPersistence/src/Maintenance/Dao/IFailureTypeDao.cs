/*
 * Typed DAO contract for FailureType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IFailureTypeDao : IBaseDao<FailureType>
    {
    }
}
