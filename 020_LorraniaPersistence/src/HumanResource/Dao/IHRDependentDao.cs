/*
 * Typed DAO contract for HRDependent, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IHRDependentDao : IBaseDao<HRDependent>
    {
    }
}
