/*
 * Extends IBaseManager for MachineMaintenanceScheduleWorkOrder with a lookup and two deletes keyed
 * by schedule id, a multi-filter search, and a single-result lookup for a report.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;
using System.Collections.ObjectModel;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineMaintenanceScheduleWorkOrderManager : IBaseManager<MachineMaintenanceScheduleWorkOrder>
    {
        List<MachineMaintenanceScheduleWorkOrder> FindByMachineMaintenanceScheduleId(Int32 id);
        void DeleteByMachineMaintenanceScheduleId(int id);
        /// <summary>
        /// Takes the same key as DeleteByMachineMaintenanceScheduleId plus an isLock flag, and also
        /// returns nothing.
        /// </summary>
        void DeleteByMachineMaintenanceScheduleIdAndLock(int id, bool isLock);

        /// <summary>
        /// Statuses come as an ObservableCollection, so several can be passed at once. The other
        /// filters are whole objects, and the two dates are DateTime? and may be null.
        /// </summary>
        List<MachineMaintenanceScheduleWorkOrder> FindByCondition(Division division, WorkCenter workCenter, 
            Machine machine, MachineMaintenanceSchedule machineMaintenanceSchedule, Site site, User employee, 
            ObservableCollection<MachineMaintenanceScheduleWorkOrderStatus> machineMaintenanceScheduleWorkOrderStatusList,
            MachineMaintenancePriority machineMaintenancePriority,
            DateTime? fromDate, DateTime? toDate);

        MachineMaintenanceScheduleWorkOrder FindForMachineMaintenanceSingleWorkOrderReport(Int32 id);
    }
}
