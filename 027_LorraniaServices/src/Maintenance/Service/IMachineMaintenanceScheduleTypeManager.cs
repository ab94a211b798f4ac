/*
 * Manager contract for MachineMaintenanceScheduleType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineMaintenanceScheduleTypeManager : IBaseManager<MachineMaintenanceScheduleType>
    {
    }
}
