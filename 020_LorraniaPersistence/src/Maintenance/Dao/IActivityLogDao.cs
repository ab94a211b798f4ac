/*
 * Declares ActivityLog queries in eleven pairs, one pair for each kind of related record: item,
 * invoice, manifest, router, sales order, work order, work order nest, purchase order, purchase
 * order receiving, purchase order request and purchase RFQ. In each pair, one method takes only
 * the record id. The other also takes a start and an end DateTime to limit the log to that range.
 * Every method returns a List of ActivityLog.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System;
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IActivityLogDao : IBaseDao<ActivityLog>
    {
        List<ActivityLog> FindByItemId(int id);
        
        /// <summary>
        /// In every dated variant the id comes first, followed by the range start and then the
        /// range end.
        /// </summary>
        List<ActivityLog> FindByDatesAndItemId(int id, DateTime start, DateTime end);
        
        List<ActivityLog> FindByInvoiceId(int id);
        
        List<ActivityLog> FindByDatesAndInvoiceId(int id, DateTime start, DateTime end);

        List<ActivityLog> FindByManifestId(int id);
        
        List<ActivityLog> FindByDatesAndManifestId(int id, DateTime start, DateTime end);

        List<ActivityLog> FindByRouterId(int id);

        List<ActivityLog> FindByDatesAndRouterId(int id, DateTime start, DateTime end);
        
        List<ActivityLog> FindBySalesOrderId(int id);

        List<ActivityLog> FindByDatesAndSalesOrderId(int id, DateTime start, DateTime end);

        List<ActivityLog> FindByWorkOrderId(int id);

        List<ActivityLog> FindByDatesAndWorkOrderId(int id, DateTime start, DateTime end);

        List<ActivityLog> FindByWorkOrderNestId(int id);

        List<ActivityLog> FindByDatesAndWorkOrderNestId(int id, DateTime start, DateTime end);

        List<ActivityLog> FindByPurchaseOrderId(int id);

        List<ActivityLog> FindByDatesAndPurchaseOrderId(int id, DateTime start, DateTime end);

        List<ActivityLog> FindByPurchaseOrderReceivingId(int id);

        List<ActivityLog> FindByDatesAndPurchaseOrderReceivingId(int id, DateTime start, DateTime end);

        List<ActivityLog> FindByPurchaseOrderRequestId(int id);

        /// <summary>
        /// This takes the same order as the other dated variants, although its parameters are named
        /// startDate and endDate.
        /// </summary>
        List<ActivityLog> FindByDatesAndPurchaseOrderRequestId(int id, DateTime startDate, DateTime endDate);

        List<ActivityLog> FindByPurchaseRFQId(int id);

        List<ActivityLog> FindByDatesAndPurchaseRFQId(int id, DateTime startDate, DateTime endDate);
    }
}
