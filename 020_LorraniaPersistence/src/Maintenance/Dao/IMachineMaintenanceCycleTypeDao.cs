/*
 * Typed DAO contract for MachineMaintenanceCycleType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IMachineMaintenanceCycleTypeDao : IBaseDao<MachineMaintenanceCycleType>
    {
    }
}
