/*
 * Typed DAO contract for MachineType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IMachineTypeDao : IBaseDao<MachineType>
    {
    }
}
