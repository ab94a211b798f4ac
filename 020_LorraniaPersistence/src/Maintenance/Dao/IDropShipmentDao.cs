/*
 * Typed DAO contract for DropShipment, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IDropShipmentDao : IBaseDao<DropShipment>
    {
    }
}
