/*
 * Provides a query for the maintenance schedules of one machine id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;
    
    public interface IMachineMaintenanceScheduleDao : IBaseDao<MachineMaintenanceSchedule>
    {
        List<MachineMaintenanceSchedule> FindByMachineId(int id);
    }
}
