/*
 * Typed DAO contract for MachineMaintenanceScheduleWorkOrderStatus, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IMachineMaintenanceScheduleWorkOrderStatusDao : IBaseDao<MachineMaintenanceScheduleWorkOrderStatus>
    {
    }
}
