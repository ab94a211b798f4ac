/*
 * Provides a query for the usage readings of one machine id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IMachineUsageReadingDao : IBaseDao<MachineUsageReading>
    {
        List<MachineUsageReading> FindByMachineId(int machineId);
    }
}
