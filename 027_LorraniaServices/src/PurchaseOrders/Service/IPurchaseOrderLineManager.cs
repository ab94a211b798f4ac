/*
 * Extends IBaseManager for PurchaseOrderLine with list lookups by purchase order and by item.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;

namespace Lorrania.Services.PurchaseOrders.Service
{
    public interface IPurchaseOrderLineManager : IBaseManager<PurchaseOrderLine>
    {
        List<PurchaseOrderLine> FindByPurchaseOrderId(int id);

        /// <summary>
        /// Keys on an item, so the lines can come from several purchase orders.
        /// </summary>
        List<PurchaseOrderLine> FindByItem(int itemId);

    }
}
