/*
 * Manager contract for MachineMaintenanceScheduleWorkOrderStatus entities, adding no members to
 * IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineMaintenanceScheduleWorkOrderStatusManager : IBaseManager<MachineMaintenanceScheduleWorkOrderStatus>
    {
    }
}
