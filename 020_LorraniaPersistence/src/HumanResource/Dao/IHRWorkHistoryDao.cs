/*
 * Typed DAO contract for HRWorkHistory, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IHRWorkHistoryDao : IBaseDao<HRWorkHistory>
    {
    }
}
