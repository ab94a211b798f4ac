/*
 * Manager contract for SchedulingMode entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ISchedulingModeManager : IBaseManager<SchedulingMode>
    {
    }
}
