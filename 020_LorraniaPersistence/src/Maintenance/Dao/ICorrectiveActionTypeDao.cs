/*
 * Typed DAO contract for CorrectiveActionType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ICorrectiveActionTypeDao : IBaseDao<CorrectiveActionType>
    {
    }
}
