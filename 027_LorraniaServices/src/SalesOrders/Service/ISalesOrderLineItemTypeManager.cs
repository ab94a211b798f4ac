/*
 * Manager contract for SalesOrderLineItemType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.SalesOrders.Service
{
    public interface ISalesOrderLineItemTypeManager : IBaseManager<SalesOrderLineItemType>
    {
    }
}
