/*
 * Typed DAO contract for Region, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IRegionDao : IBaseDao<Region>
    {
    }
}
