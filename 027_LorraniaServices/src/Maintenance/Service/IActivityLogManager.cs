/*
 * Extends IBaseManager for ActivityLog with lookups keyed by the id of eleven different record
 * kinds. Each kind comes as a pair: an id-only query and a query that also takes a start and an
 * end DateTime. Every query returns List<ActivityLog>. This contract does not fix whether the date
 * bounds are inclusive, so check the implementation before relying on edge dates.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IActivityLogManager : IBaseManager<ActivityLog>
    {
        List<ActivityLog> FindByItemId(Int32 id);
        /// <summary>
        /// Uses the same key as FindByItemId, narrowed by two dates; the argument order is id, then
        /// start, then end, as in every other dated query here.
        /// </summary>
        List<ActivityLog> FindByDatesAndItemId(Int32 id, DateTime start, DateTime end);

        List<ActivityLog> FindByInvoiceId(Int32 id);
        List<ActivityLog> FindByDatesAndInvoiceId(Int32 id, DateTime start, DateTime end);

        List<ActivityLog> FindByManifestId(Int32 id);
        List<ActivityLog> FindByDatesAndManifestId(Int32 id, DateTime start, DateTime end);

        List<ActivityLog> FindByRouterId(Int32 id);
        List<ActivityLog> FindByDatesAndRouterId(Int32 id, DateTime start, DateTime end);

        List<ActivityLog> FindBySalesOrderId(Int32 id);
        List<ActivityLog> FindByDatesAndSalesOrderId(Int32 id, DateTime start, DateTime end);

        List<ActivityLog> FindByWorkOrderId(Int32 id);
        List<ActivityLog> FindByDatesAndWorkOrderId(Int32 id, DateTime start, DateTime end);

        List<ActivityLog> FindByWorkOrderNestId(Int32 id);
        List<ActivityLog> FindByDatesAndWorkOrderNestId(Int32 id, DateTime start, DateTime end);

        List<ActivityLog> FindByPurchaseOrderId(Int32 id);
        List<ActivityLog> FindByDatesAndPurchaseOrderId(Int32 id, DateTime start, DateTime end);

        List<ActivityLog> FindByPurchaseOrderReceivingId(Int32 id);
        List<ActivityLog> FindByDatesAndPurchaseOrderReceivingId(Int32 id, DateTime start, DateTime end);

        List<ActivityLog> FindByPurchaseOrderRequestId(Int32 id);
        /// <summary>
        /// This pair and the PurchaseRFQ pair name their bounds startDate and endDate, but the
        /// argument order matches the others.
        /// </summary>
        List<ActivityLog> FindByDatesAndPurchaseOrderRequestId(Int32 id, DateTime startDate, DateTime endDate);

        List<ActivityLog> FindByPurchaseRFQId(Int32 id);
        List<ActivityLog> FindByDatesAndPurchaseRFQId(Int32 id, DateTime startDate, DateTime endDate);

    }
}
