/*
 * Manager contract for SalesOrderStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.SalesOrders.Service
{
    public interface ISalesOrderStatusManager : IBaseManager<SalesOrderStatus>
    {
    }
}
