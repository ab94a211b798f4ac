/*
 * Typed DAO contract for ProjectStatus, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IProjectStatusDao : IBaseDao<ProjectStatus>
    {
    }
}
