/*
 * Typed DAO contract for HREvaluation, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IHREvaluationDao : IBaseDao<HREvaluation>
    {
    }
}
