/*
 * Typed DAO contract for MachineSetup, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IMachineSetupDao : IBaseDao<MachineSetup>
    {
    }
}
