/*
 * Data access for DropShipment records, adding no members beyond BaseDao<DropShipment>.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class DropShipmentDao : BaseDao<DropShipment>, IDropShipmentDao
    {
    }
}
