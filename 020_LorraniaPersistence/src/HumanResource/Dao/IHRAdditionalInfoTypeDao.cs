/*
 * Typed DAO contract for HRAdditionalInfoType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IHRAdditionalInfoTypeDao : IBaseDao<HRAdditionalInfoType>
    {
    }
}
