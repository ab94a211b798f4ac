using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.SalesOrders.Dao
{
    public interface ISalesOrderLineItemInventoryLocationDao : IBaseDao<SalesOrderLineItemInventoryLocation>
    {
        /// <summary>
        /// Find By SalesOrder Id
        /// </summary>
        /// <param name="id">SalesOrder ID</param>
        /// <returns>List</returns>
        List<SalesOrderLineItemInventoryLocation> FindBySalesOrderId(int id);

        /// <summary>
        /// Find By SalesOrderLine Id
        /// </summary>
        /// <param name="id">SalesOrderLine ID</param>
        /// <returns>List</returns>
        List<SalesOrderLineItemInventoryLocation> FindBySalesOrderLineId(int id);

        decimal FindReservedQuantity(int itemId, SalesOrderStatus status);
    }
}
