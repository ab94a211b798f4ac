/*
 * Extends IBaseManager for Manifest with list queries. One query is driven by a
 * ManifestMainSearchCriteria object; the others take a single DateTime or integer id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.InvoicesParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Invoices.Service
{
    public interface IManifestManager : IBaseManager<Manifest>
    {
        List<Manifest> FindByCriteria(ManifestMainSearchCriteria criteria);
        List<Manifest> FindByCreateDate(DateTime createDate);
        List<Manifest> FindByInvoiceId(int itemId);
        List<Manifest> FindByPartyId(int partyId);
        List<Manifest> FindByShipDate(DateTime shipDate);
    }
}
