/*
 * Declares maintenance schedule work order access: queries and deletes keyed by schedule id, a
 * search with many filters, and a single-record lookup for the single work order report.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Lorrania.BusinessObjects;

    public interface IMachineMaintenanceScheduleWorkOrderDao : IBaseDao<MachineMaintenanceScheduleWorkOrder>
    {
        List<MachineMaintenanceScheduleWorkOrder> FindByMachineMaintenanceScheduleId(int id);

        void DeleteByMachineMaintenanceScheduleId(int id);

        /// <summary>
        /// This takes the same key as DeleteByMachineMaintenanceScheduleId plus an isLock flag, and
        /// the implementation decides what the flag selects.
        /// </summary>
        void DeleteByMachineMaintenanceScheduleIdAndLock(int id, bool isLock);

        /// <summary>
        /// Statuses arrive as an ObservableCollection, so several can be passed at once. The other
        /// filters are whole objects or nullable dates, as in the request search.
        /// </summary>
        List<MachineMaintenanceScheduleWorkOrder> FindByCondition(
            Division division,
            WorkCenter workCenter,
            Machine machine,
            MachineMaintenanceSchedule machineMaintenanceSchedule,
            Site site,
            User employee,
            ObservableCollection<MachineMaintenanceScheduleWorkOrderStatus> machineMaintenanceScheduleWorkOrderStatusList,
            MachineMaintenancePriority machineMaintenancePriority,
            DateTime? fromDate,
            DateTime? toDate);

        MachineMaintenanceScheduleWorkOrder FindForMachineMaintenanceSingleWorkOrderReport(int id);
    }
}
