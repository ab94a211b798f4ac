/*
 * Typed DAO contract for MachineMaintenancePriority, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IMachineMaintenancePriorityDao : IBaseDao<MachineMaintenancePriority>
    {
    }
}
