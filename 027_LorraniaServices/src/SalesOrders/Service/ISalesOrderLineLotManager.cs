/*
 * Extends IBaseManager for SalesOrderLineLot with lookups by order, line, item, and date range, a
 * count, and a search returning JobNumberQuery rows.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.SalesOrders.Service;
using System.ServiceModel;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Services.SalesOrders.Service
{
    public interface ISalesOrderLineLotManager : IBaseManager<SalesOrderLineLot>
    {

        /// <summary>
        /// includeClosed is required, so each caller decides whether closed lots are returned.
        /// </summary>
        List<SalesOrderLineLot> FindBySalesOrderId(int id, bool includeClosed);

        /// <summary>
        /// When exposed through WCF, this operation is published under the Name given here, not
        /// under the method name.
        /// </summary>
        [OperationContract(Name = "FindBySalesOrderLineIdByReference")]
        List<SalesOrderLineLot> FindBySalesOrderLineId(int id);

        List<SalesOrderLineLot> FindByItem(int itemId);

        /// <summary>
        /// Returns an Int32 count for one line id and a status code string.
        /// </summary>
        Int32 CountBySalesOrderLineIdAndStatusCode(int id, string code);

        /// <summary>
        /// dateType, from the Enums namespace, selects which date the range applies to.
        /// </summary>
        List<SalesOrderLineLot> FindByDateRange(DateTime start, DateTime end, DateTypeEnum dateType);

        /// <summary>
        /// Returns JobNumberQuery objects, not lots, from a NewWorkOrderSearchCriteria.
        /// </summary>
        List<JobNumberQuery> FindByCondition(NewWorkOrderSearchCriteria newWorkOrderSearchCriteria);
    }
}
