/*
 * Declares Document queries, one for each kind of owning record. Each takes the owner's int id and
 * a boolean active filter, and returns a List of Document. Three of them, for invoice, work order
 * and kiosk work order, take a third flag named showAll. The interface leaves it to the
 * implementation how showAll combines with the active filter.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IDocumentDao : IBaseDao<Document>
    {
        /// <summary>
        /// showAll appears only here and on the work order and kiosk work order lookups.
        /// </summary>
        List<Document> FindByInvoiceId(int id, bool showOnlyActive, bool showAll);

        List<Document> FindByItemId(int itemId, bool showOnlyActive);

        List<Document> FindByMachineMaintenanceScheduleId(int machineMaintenanceScheduleId, bool showOnlyActive);

        List<Document> FindByPurchaseOrderReceivingId(int id, bool showOnlyActive);

        List<Document> FindByPurchaseOrderId(int purchaseOrderId, bool showOnlyActive);

        List<Document> FindByProjectId(int projectId, bool showOnlyActive);

        List<Document> FindByQualityControlId(int qualityControlId, bool showOnlyActive);

        List<Document> FindByQuoteId(int quoteId, bool showOnlyActivee);

        List<Document> FindByRequestForQuoteId(int requestForQuoteId, bool showOnlyActive);

        List<Document> FindByRouterId(int routerId, bool showOnlyActive);

        List<Document> FindByRouterWorkCenterId(int routerWorkCenterId, bool showOnlyActive);

        List<Document> FindBySalesOrderId(int salesOrderId, bool showOnlyActive);

        List<Document> FindByWorkOrderId(int id, bool showOnlyActive, bool showAll);

        List<Document> FindByKioskWorkOrderId(int id, bool active, bool showAll);

        List<Document> FindByWorkOrderNestId(int workOrderNestId, bool showOnlyActive);

        List<Document> FindByUserId(int id, bool showOnlyActive);
    }
}
