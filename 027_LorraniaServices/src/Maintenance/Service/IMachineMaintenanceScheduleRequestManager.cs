/*
 * Extends IBaseManager for MachineMaintenanceScheduleRequest with a multi-filter search and a
 * single-result lookup by schedule work order id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineMaintenanceScheduleRequestManager : IBaseManager<MachineMaintenanceScheduleRequest>
    {
        /// <summary>
        /// The filters are passed as whole Division, WorkCenter, Machine and User objects plus a
        /// status. The two dates are DateTime?, so either bound may be null.
        /// </summary>
        List<MachineMaintenanceScheduleRequest> FindByCondition(Division division, WorkCenter workCenter, Machine machine,
                                                                User requester, MachineMaintenanceScheduleRequestStatus machineMaintenanceScheduleRequestStatus,
                                                                DateTime? fromDate, DateTime? toDate);

        MachineMaintenanceScheduleRequest FindFirstByMachineMaintenanceScheduleWorkOrderId(Int32 id);
    }
}
