/*
 * Gives MachineMaintenancePriority a manager type that declares no members of its own.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineMaintenancePriorityManager : IBaseManager<MachineMaintenancePriority>
    {
    }
}
