/*
 * Extends IBaseManager for ManifestLine with three list-returning lookups, each keyed by a single
 * integer id.
 */
using System.Collections.Generic;
using Lorrania.Persistence.InvoicesParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Invoices.Service
{
    public interface IManifestLineManager : IBaseManager<ManifestLine>
    {
        List<ManifestLine> FindByItemId(int itemId);
        List<ManifestLine> FindByInvoiceLineId(int invoiceLinetId);
        List<ManifestLine> FindByManifestId(int invoiceId);
    }
}
