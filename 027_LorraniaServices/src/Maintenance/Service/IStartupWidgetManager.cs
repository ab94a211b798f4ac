/*
 * Manager contract for StartupWidget entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IStartupWidgetManager : IBaseManager<StartupWidget>
    {
    }
}
