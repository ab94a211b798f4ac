/*
 * Typed DAO contract for WorkCenterType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IWorkCenterTypeDao : IBaseDao<WorkCenterType>
    {
    }
}
