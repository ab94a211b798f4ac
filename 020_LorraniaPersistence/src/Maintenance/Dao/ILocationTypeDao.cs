/*
 * Typed DAO contract for LocationType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ILocationTypeDao : IBaseDao<LocationType>
    {
    }
}
