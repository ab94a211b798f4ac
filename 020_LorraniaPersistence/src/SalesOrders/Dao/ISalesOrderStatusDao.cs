/*
 * Declares the data access contract for SalesOrderStatus, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.SalesOrders.Dao
{
    public interface ISalesOrderStatusDao : IBaseDao<SalesOrderStatus>
    {
    }
}
