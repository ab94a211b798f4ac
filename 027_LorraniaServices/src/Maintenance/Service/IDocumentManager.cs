/*
 * Extends IBaseManager for Document with one list query per owning record kind, each taking that
 * record's id and an active flag. Most queries take only showOnlyActive. The invoice, work order
 * and kiosk work order queries also take a second showAll flag. All sixteen queries return
 * List<Document>.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IDocumentManager : IBaseManager<Document>
    {
        /// <summary>
        /// Takes two flags, showOnlyActive then showAll; the implementation decides how they
        /// combine.
        /// </summary>
        List<Document> FindByInvoiceId(Int32 id, bool showOnlyActive, bool showAll);
        List<Document> FindByItemId(Int32 itemId, bool showOnlyActive);
        List<Document> FindByMachineMaintenanceScheduleId(Int32 machineMaintenanceScheduleId, bool showOnlyActive);
        List<Document> FindByPurchaseOrderReceivingId(Int32 id, bool showOnlyActive);
        List<Document> FindByPurchaseOrderId(Int32 purchaseOrderId, bool showOnlyActive);
        List<Document> FindByQualityControlId(Int32 qualityControlId, bool showOnlyActive);
        List<Document> FindByQuoteId(Int32 quoteId, bool showOnlyActivee);
        List<Document> FindByProjectId(Int32 projectId, bool showOnlyActive);
        List<Document> FindByRequestForQuoteId(Int32 requestForQuoteId, bool showOnlyActive);
        List<Document> FindByRouterId(Int32 routerId, bool showOnlyActive);
        List<Document> FindByRouterWorkCenterId(Int32 routerWorkCenterId, bool showOnlyActive);
        List<Document> FindBySalesOrderId(Int32 salesOrderId, bool showOnlyActive);
        List<Document> FindByWorkOrderId(Int32 id, bool showOnlyActive, bool showAll);
        /// <summary>
        /// Its first flag is named active rather than showOnlyActive, but it sits in the same
        /// position as in FindByWorkOrderId.
        /// </summary>
        List<Document> FindByKioskWorkOrderId(Int32 id, bool active, bool showAll);
        List<Document> FindByWorkOrderNestId(Int32 workOrderNestId, bool showOnlyActive);
        List<Document> FindByUserId(Int32 id, bool showOnlyActive);
    }
}
