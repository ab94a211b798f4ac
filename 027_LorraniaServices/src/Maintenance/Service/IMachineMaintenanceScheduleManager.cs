/*
 * Extends IBaseManager for MachineMaintenanceSchedule with one list lookup keyed by machine id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineMaintenanceScheduleManager : IBaseManager<MachineMaintenanceSchedule>
    {
        List<MachineMaintenanceSchedule> FindByMachineId(Int32 id);
    }
}
