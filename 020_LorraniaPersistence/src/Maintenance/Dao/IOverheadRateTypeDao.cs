/*
 * Typed DAO contract for OverheadRateType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IOverheadRateTypeDao : IBaseDao<OverheadRateType>
    {
    }
}
