/*
 * Typed DAO contract for ShipVia, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IShipViaDao : IBaseDao<ShipVia>
    {
    }
}
