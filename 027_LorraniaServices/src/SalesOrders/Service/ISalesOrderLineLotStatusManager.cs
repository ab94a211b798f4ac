/*
 * Manager contract for SalesOrderLineLotStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.SalesOrders.Service
{
    public interface ISalesOrderLineLotStatusManager : IBaseManager<SalesOrderLineLotStatus>
    {
    }
}
