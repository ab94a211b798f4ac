/*
 * Extends IBaseManager for MachineMaintenanceScheduleWorkOrderActivity with one list lookup keyed
 * by a schedule work order id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineMaintenanceScheduleWorkOrderActivityManager : IBaseManager<MachineMaintenanceScheduleWorkOrderActivity>
    {
        List<MachineMaintenanceScheduleWorkOrderActivity> FindByMachineMaintenanceScheduleWorkOrderId(Int32 machineMaintenanceScheduleWorkOrderId);
    }
}
