/*
 * Typed DAO contract for MachineUsageReadingType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IMachineUsageReadingTypeDao : IBaseDao<MachineUsageReadingType>
    {
    }
}
