/*
 * Extends IBaseManager for MachineMaintenanceRequiredItem with list lookups by schedule, schedule
 * work order or schedule request id, and a delete keyed by schedule id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineMaintenanceRequiredItemManager : IBaseManager<MachineMaintenanceRequiredItem>
    {
        List<MachineMaintenanceRequiredItem> FindByMachineMaintenanceScheduleId(Int32 id);
        /// <summary>
        /// Returns nothing, so callers get no count or status back.
        /// </summary>
        void DeleteByMachineMaintenanceScheduleId(Int32 id);

        List<MachineMaintenanceRequiredItem> FindByMachineMaintenanceScheduleWorkOrderId(Int32 id);

        List<MachineMaintenanceRequiredItem> FindByMachineMaintenanceScheduleRequestId(Int32 id);

    }
}
