/*
 * Declares the data access contract for SalesOrderLineItemType, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.SalesOrders.Dao
{
    public interface ISalesOrderLineItemTypeDao : IBaseDao<SalesOrderLineItemType>
    {
    }
}
