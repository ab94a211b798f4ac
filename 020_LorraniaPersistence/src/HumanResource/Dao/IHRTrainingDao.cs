/*
 * Typed DAO contract for HRTraining, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IHRTrainingDao : IBaseDao<HRTraining>
    {
    }
}
