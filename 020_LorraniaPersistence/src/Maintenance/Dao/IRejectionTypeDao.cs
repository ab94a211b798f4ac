/*
 * Typed DAO contract for RejectionType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IRejectionTypeDao : IBaseDao<RejectionType>
    {
    }
}
