/*
 * Typed DAO contract for MachineMaintenanceScheduleRequestStatus, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IMachineMaintenanceScheduleRequestStatusDao : IBaseDao<MachineMaintenanceScheduleRequestStatus>
    {
    }
}
