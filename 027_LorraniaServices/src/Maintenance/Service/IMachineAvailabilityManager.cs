/*
 * Gives MachineAvailability a manager type; its members all come from
 * IBaseManager<MachineAvailability>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineAvailabilityManager : IBaseManager<MachineAvailability>
    {
    }
}
