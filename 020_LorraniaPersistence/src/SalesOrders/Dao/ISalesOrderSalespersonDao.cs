/*
 * Data-access contract for SalesOrderSalesperson, returning one record by salesperson id or a list
 * by sales order id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.SalesOrders.Dao
{
    public interface ISalesOrderSalespersonDao : IBaseDao<SalesOrderSalesperson>
    {
        SalesOrderSalesperson FindBySalesPersonId(int salesPersonID);
        List<SalesOrderSalesperson> FindBySalesOrderId(int salesOrderID);
    }
}
