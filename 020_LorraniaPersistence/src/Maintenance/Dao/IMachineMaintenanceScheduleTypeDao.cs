/*
 * Typed DAO contract for MachineMaintenanceScheduleType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IMachineMaintenanceScheduleTypeDao : IBaseDao<MachineMaintenanceScheduleType>
    {
    }
}
