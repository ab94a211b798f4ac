/*
 * Typed DAO contract for HRAdditionalInfo, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IHRAdditionalInfoDao : IBaseDao<HRAdditionalInfo>
    {
    }
}
