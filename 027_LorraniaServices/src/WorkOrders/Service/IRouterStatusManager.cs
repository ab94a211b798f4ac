/*
 * Manager contract for RouterStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IRouterStatusManager : IBaseManager<RouterStatus>
    {
    }
}
