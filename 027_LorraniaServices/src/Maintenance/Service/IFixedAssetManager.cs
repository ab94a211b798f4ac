/*
 * Extends IBaseManager for FixedAsset with a list lookup by machine id and a single-result lookup
 * that is also keyed by machine id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;


namespace Lorrania.Services.Maintenance.Service
{
    public interface IFixedAssetManager : IBaseManager<FixedAsset>
    {
        List<FixedAsset> FindByMachineId(Int32 machineid);
        FixedAsset FindDefaultActiveRepairCost(Int32 machineId);
    }
}
