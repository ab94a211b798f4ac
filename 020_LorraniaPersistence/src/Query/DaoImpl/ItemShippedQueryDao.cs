/*
 * Reads, with change tracking off, every invoice line tied to one sales order's lots and returns
 * them as ItemShippedQuery rows, ordered by sales order line reference and then by invoice number.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Query.Dao;

namespace Lorrania.Persistence.Query.DaoImpl
{
    /// <summary>
    /// The items shipped against a sales order: one row per invoice line of the order's lots.
    /// </summary>
    public class ItemShippedQueryDao : BaseDao<ItemShippedQuery>, IItemShippedQueryDao
    {
        /// <summary>
        /// id is the sales order key; an order with no invoiced lots yields an empty list.
        /// </summary>
        public List<ItemShippedQuery> FindBySalesOrderId(int id)
        {
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                // Part number, revision and quantities come from the invoice line itself, not from
                // the sales order line, while status, ship and post dates come from its invoice.
                // ToList runs the query before the context is disposed.
                return (from invoiceLine1 in dataContext.InvoiceLines
                        where invoiceLine1.SalesOrderLineLot.SalesOrderLine.SalesOrderFK == id
                        orderby invoiceLine1.SalesOrderLineLot.SalesOrderLine.LineReferenceNumber, invoiceLine1.Invoice.InvoiceNumber
                        select new ItemShippedQuery
                        {
                            Id = invoiceLine1.InvoiceLinePK,
                            LineReferenceNumber = invoiceLine1.SalesOrderLineLot.SalesOrderLine.LineReferenceNumber,
                            PartNumber = invoiceLine1.PartNumber,
                            Revision = invoiceLine1.Revision,
                            InvoiceNumber = invoiceLine1.Invoice.InvoiceNumber,
                            InvoiceStatusDescription = invoiceLine1.Invoice.InvoiceStatus.Description,
                            JobNumber = invoiceLine1.JobNumber,
                            QuantityOrdered = invoiceLine1.QuantityOrdered,
                            QuantityShipped = invoiceLine1.Quantity,
                            ShipDate = invoiceLine1.Invoice.ShipDate,
                            PostedDate = invoiceLine1.Invoice.PostDate
                        }).ToList();
            }
        }
    }
}
