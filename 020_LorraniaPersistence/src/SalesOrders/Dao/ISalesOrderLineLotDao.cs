using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.SalesOrders.Dao
{
    public interface ISalesOrderLineLotDao : IBaseDao<SalesOrderLineLot>
    {
        List<SalesOrderLineLot> FindBySalesOrderId(int id, bool includeClosed);
        List<SalesOrderLineLot> FindBySalesOrderLineId(int id);

        /// <summary>
        /// Find all sales order line lots by item.
        /// </summary>
        /// <param name="itemId">item id</param>
        /// <returns>List</returns>
        List<SalesOrderLineLot> FindByItem(int itemId);

        int CountBySalesOrderLineIdAndStatusCode(int id, string code);
        List<SalesOrderLineLot> FindByDateRange(DateTime start, DateTime end, DateTypeEnum dateType);

        /// <summary>
        /// This is used to list records in NewJobs.
        /// </summary>
        /// <param name="newWorkOrderSearchCriteria">Search Criteria as a parameter</param>
        /// <returns>List of JobNumbers</returns>
        List<JobNumberQuery> FindByCondition(NewWorkOrderSearchCriteria newWorkOrderSearchCriteria);
    }
}
