/*
 * Provides FixedAsset reads keyed by machine id: a full list, and a single record returned by
 * FindDefaultActiveRepairCost.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IFixedAssetDao : IBaseDao<FixedAsset>
    {
        List<FixedAsset> FindByMachineId(int machineid);

        FixedAsset FindDefaultActiveRepairCost(int machineId);
    }
}
