/*
 * Manager contract for Region entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IRegionManager : IBaseManager<Region>
    {
    }
}
