/*
 * Provides Kit lists by kit type, or by a request for quote, sales order or invoice at either line
 * or header level, plus a bulk delete.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System;
    using System.Collections.Generic;
    
    using Lorrania.BusinessObjects;

    public interface IKitDao : IBaseDao<Kit>
    {
        List<Kit> FindByKitTypeId(int id);

        List<Kit> FindByRequestForQuoteLineId(int id);

        List<Kit> FindByRequestForQuoteId(int id);

        List<Kit> FindBySalesOrderLineId(int id);

        List<Kit> FindBySalesOrderId(int id);

        List<Kit> FindByInvoiceLineId(int id);

        List<Kit> FindByInvoiceId(int id);

        /// <summary>
        /// Returns an Exception value instead of void, so callers must check the result.
        /// </summary>
        Exception DeleteMultipleKits(List<Kit> result);
    }
}
