/*
 * Typed DAO contract for HREmergencyInfo, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IHREmergencyInfoDao : IBaseDao<HREmergencyInfo>
    {
    }
}
