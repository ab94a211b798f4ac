/*
 * Extends IBaseManager for ItemSerialNumber with lookups by item id, work order number or invoice
 * number.
 */
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IItemSerialNumberManager : IBaseManager<ItemSerialNumber>
    {
        List<ItemSerialNumber> FindByItemId(int itemId);
        /// <summary>
        /// Returns one record, while the other FindLast methods return lists.
        /// </summary>
        ItemSerialNumber FindLastByItemId(int itemId);
        List<ItemSerialNumber> FindLastByWorkOrderNumber(string workOrderNumber);
        /// <summary>
        /// Keyed by an invoice number string together with an item id.
        /// </summary>
        List<ItemSerialNumber> FindLastByInvoiceNumber(string invoiceNumber, int itemId);
        List<ItemSerialNumber> FindForInvoiceLineNumber(int itemId);
    }
}
