/*
 * Gives DropShipment a manager type, adding nothing beyond the inherited
 * IBaseManager<DropShipment>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IDropShipmentManager : IBaseManager<DropShipment>
    {
    }
}
