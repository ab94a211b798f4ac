/*
 * Gives LocationType a manager type that declares no members beyond IBaseManager<LocationType>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ILocationTypeManager : IBaseManager<LocationType>
    {
    }
}
