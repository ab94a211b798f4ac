/*
 * Manager contract for ProjectStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IProjectStatusManager : IBaseManager<ProjectStatus>
    {
    }
}
