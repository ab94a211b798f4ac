/*
 * Provides a multi-filter search for maintenance schedule requests, and a lookup of the first
 * request for a schedule work order id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System;
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IMachineMaintenanceScheduleRequestDao :
        IBaseDao<MachineMaintenanceScheduleRequest>
    {
        /// <summary>
        /// Filters are passed as whole Division, WorkCenter, Machine and User objects plus a
        /// status, not as ids. Only fromDate and toDate are nullable.
        /// </summary>
        List<MachineMaintenanceScheduleRequest> FindByCondition(
            Division division,
            WorkCenter workCenter,
            Machine machine,
            User requester,
            MachineMaintenanceScheduleRequestStatus machineMaintenanceScheduleRequestStatus,
            DateTime? fromDate,
            DateTime? toDate);

        MachineMaintenanceScheduleRequest FindFirstByMachineMaintenanceScheduleWorkOrderId(int id);
    }
}
