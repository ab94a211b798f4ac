/*
 * Extends IBaseDao<ManifestLine> with three list queries, keyed by item id, invoice line id or
 * manifest id.
 */
namespace Lorrania.Persistence.Invoices.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IManifestLineDao : IBaseDao<ManifestLine>
    {
        List<ManifestLine> FindByItemId(int itemId);
        List<ManifestLine> FindByInvoiceLineId(int invoiceLinetId);
        List<ManifestLine> FindByManifestId(int invoiceId);
    }
}
