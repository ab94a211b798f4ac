/*
 * Declares Manifest lookups beyond IBaseDao<Manifest>: one takes a ManifestMainSearchCriteria
 * object, and four take a single key (create date, invoice, party or ship date). Each returns a
 * List.
 */
namespace Lorrania.Persistence.Invoices.Dao
{
    using System;
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.InvoicesParameters;

    public interface IManifestDao : IBaseDao<Manifest>
    {
        List<Manifest> FindByCriteria(ManifestMainSearchCriteria criteria);
        List<Manifest> FindByCreateDate(DateTime createDate);
        List<Manifest> FindByInvoiceId(int itemId);
        List<Manifest> FindByPartyId(int partyId);
        List<Manifest> FindByShipDate(DateTime shipDate);
    }
}
