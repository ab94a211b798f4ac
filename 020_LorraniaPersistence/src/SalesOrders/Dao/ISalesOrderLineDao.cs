using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.SalesOrders.Dao
{
    public interface ISalesOrderLineDao : IBaseDao<SalesOrderLine>
    {
        List<SalesOrderLine> FindBySalesOrderId(int id);
        List<SalesOrderLine> FindBySalesOrderNumber(int salesOrderNumber);
        SalesOrderLine FindByJobNumber(int jobNumber);
        List<SalesOrderLine> FindByDatesAndItemId(int itemId, DateTime fromDate, DateTime toDate);
        List<SalesOrderLine> FindForPickList(int salesOrderNumber);

        /// <summary>
        /// This is used in searching the FindNewJobs.
        /// </summary>
        /// <param name="salesOrderId"></param>
        /// <returns>Sum of sales order line and its job quantities</returns>
        decimal FindOpenAmount(int salesOrderId);
    }
}
