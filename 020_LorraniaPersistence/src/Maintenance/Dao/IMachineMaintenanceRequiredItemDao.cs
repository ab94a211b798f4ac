/*
 * Provides required item lookups by schedule id, schedule work order id or schedule request id,
 * plus a delete by schedule id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IMachineMaintenanceRequiredItemDao :
        IBaseDao<MachineMaintenanceRequiredItem>
    {
        List<MachineMaintenanceRequiredItem> FindByMachineMaintenanceScheduleId(int id);

        /// <summary>
        /// Takes a schedule id and returns nothing, so callers get no count of the rows removed.
        /// </summary>
        void DeleteByMachineMaintenanceScheduleId(int id);

        List<MachineMaintenanceRequiredItem> FindByMachineMaintenanceScheduleWorkOrderId(int id);

        List<MachineMaintenanceRequiredItem> FindByMachineMaintenanceScheduleRequestId(int id);
    }
}
