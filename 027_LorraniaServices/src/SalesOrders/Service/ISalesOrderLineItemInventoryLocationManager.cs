/*
 * Extends IBaseManager for SalesOrderLineItemInventoryLocation with list lookups by sales order
 * and by line, and a reserved quantity total.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.SalesOrders.Service;
using static Lorrania.BusinessObjects.Enums.SearchDictionary;



namespace Lorrania.Services.SalesOrders.Service
{
    public interface ISalesOrderLineItemInventoryLocationManager : IBaseManager <SalesOrderLineItemInventoryLocation>
    {
        List<SalesOrderLineItemInventoryLocation> FindBySalesOrderId(int id);

        List<SalesOrderLineItemInventoryLocation> FindBySalesOrderLineId(int id);

        /// <summary>
        /// Returns a decimal total for an item, filtered by a SalesOrderStatus from the statically
        /// imported dictionary.
        /// </summary>
        decimal FindReservedQuantity(int itemId, SalesOrderStatus status);
    }
}
