/*
 * Gives Location a manager type; every member is inherited from IBaseManager<Location>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ILocationManager : IBaseManager<Location>
    {
    }
}
