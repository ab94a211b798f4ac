/*
 * Extends IBaseManager for MachineUsageReading with one list lookup keyed by machine id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineUsageReadingManager : IBaseManager<MachineUsageReading>
    {
        List<MachineUsageReading> FindByMachineId(Int32 machineId);
    }
}
