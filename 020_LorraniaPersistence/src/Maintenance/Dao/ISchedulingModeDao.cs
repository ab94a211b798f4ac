/*
 * Typed DAO contract for SchedulingMode, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ISchedulingModeDao : IBaseDao<SchedulingMode>
    {
    }
}
