/*
 * Extends IBaseManager for SalesOrderLine with lookups by order id, order number, job number, and
 * item with dates, plus a pick list and an open amount.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.SalesOrders.Service;
using System.ServiceModel;

namespace Lorrania.Services.SalesOrders.Service
{
    public interface ISalesOrderLineManager : IBaseManager <SalesOrderLine>
    {
        /// <summary>
        /// When exposed through WCF, this operation is published under the Name given here.
        /// </summary>
        [OperationContract(Name = "FindBySalesOrderIdByReference")]
        List<SalesOrderLine> FindBySalesOrderId(int id);

        /// <summary>
        /// Takes the sales order number as an int, not the record id used by FindBySalesOrderId.
        /// </summary>
        List<SalesOrderLine> FindBySalesOrderNumber(int salesOrderNumber);

        /// <summary>
        /// Returns a single line for a job number.
        /// </summary>
        SalesOrderLine FindByJobNumber(int jobNumber);

        List<SalesOrderLine> FindByDatesAndItemId(int itemId, DateTime fromDate, DateTime toDate);

        List<SalesOrderLine> FindForPickList(int salesOrderNumber);

        /// <summary>
        /// Returns a decimal for one sales order id.
        /// </summary>
        decimal FindOpenAmount(int salesOrderId);
    }
}
