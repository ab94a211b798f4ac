/*
 * Extends IBaseManager for Kit with list lookups by kit type and by request for quote, sales order
 * or invoice, each at both header and line level, plus a batch delete.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IKitManager : IBaseManager<Kit>
    {
        List<Kit> FindByKitTypeId(Int32 id);

        List<Kit> FindByRequestForQuoteLineId(Int32 id);
        List<Kit> FindByRequestForQuoteId(Int32 id);

        List<Kit> FindBySalesOrderLineId(Int32 id);
        List<Kit> FindBySalesOrderId(Int32 id);

        List<Kit> FindByInvoiceLineId(Int32 id);
        List<Kit> FindByInvoiceId(Int32 id);

        /// <summary>
        /// The result is an Exception object, so callers must inspect it.
        /// </summary>
        Exception DeleteMultipleKits(List<Kit> result);
    }
}
