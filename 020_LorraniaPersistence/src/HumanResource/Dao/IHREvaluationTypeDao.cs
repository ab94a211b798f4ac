/*
 * Typed DAO contract for HREvaluationType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IHREvaluationTypeDao : IBaseDao<HREvaluationType>
    {
    }
}
