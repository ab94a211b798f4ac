/*
 * Gives MachineMaintenanceCycleType a manager type; every member is inherited from IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineMaintenanceCycleTypeManager : IBaseManager<MachineMaintenanceCycleType>
    {
    }
}
