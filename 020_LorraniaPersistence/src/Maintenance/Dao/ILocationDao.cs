/*
 * Typed DAO contract for Location, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ILocationDao : IBaseDao<Location>
    {
    }
}
