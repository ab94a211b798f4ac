/*
 * Provides a query for the activities of one maintenance schedule work order id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IMachineMaintenanceScheduleWorkOrderActivityDao :
        IBaseDao<MachineMaintenanceScheduleWorkOrderActivity>
    {
        List<MachineMaintenanceScheduleWorkOrderActivity> FindByMachineMaintenanceScheduleWorkOrderId(
            int machineMaintenanceScheduleWorkOrderId);
    }
}
