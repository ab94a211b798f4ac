/*
 * Typed DAO contract for MachineStatus, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IMachineStatusDao : IBaseDao<MachineStatus>
    {
    }
}
