/*
 * Typed DAO contract for MachineAvailability, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IMachineAvailabilityDao : IBaseDao<MachineAvailability>
    {
    }
}
