/*
 * Provides serial number lookups. FindLastByItemId returns a single record, while the work order
 * and invoice number variants take string numbers and return lists. FindForInvoiceLineNumber is
 * keyed by item id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IItemSerialNumberDao : IBaseDao<ItemSerialNumber>
    {
        List<ItemSerialNumber> FindByItemId(int itemId1);

        ItemSerialNumber FindLastByItemId(int itemId);

        List<ItemSerialNumber> FindLastByWorkOrderNumber(string workOrderNumber);

        List<ItemSerialNumber> FindLastByInvoiceNumber(string invoiceNumber, int itemId);

        List<ItemSerialNumber> FindForInvoiceLineNumber(int itemId);
    }
}
