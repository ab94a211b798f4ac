/*
 * Manager contract for WorkCenterType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IWorkCenterTypeManager : IBaseManager<WorkCenterType>
    {
    }
}
