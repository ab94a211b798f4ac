/*
 * Typed DAO contract for CycleType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ICycleTypeDao : IBaseDao<CycleType>
    {
    }
}
