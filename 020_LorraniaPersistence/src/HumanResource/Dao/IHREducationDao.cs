/*
 * Typed DAO contract for HREducation, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IHREducationDao : IBaseDao<HREducation>
    {
    }
}
