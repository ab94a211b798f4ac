/*
 * Typed DAO contract for MachineSetupType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IMachineSetupTypeDao : IBaseDao<MachineSetupType>
    {
    }
}
