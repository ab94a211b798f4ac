/*
 * Gives MachineMaintenanceScheduleRequestStatus a manager type; its only members come from
 * IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineMaintenanceScheduleRequestStatusManager : IBaseManager<MachineMaintenanceScheduleRequestStatus>
    {
    }
}
