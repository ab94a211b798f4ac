/*
 * Finds sales order lots that can go on an invoice and returns them as flat InvoiceQuery rows. The
 * internal static overload builds an unexecuted IQueryable from the criteria, adding one Where per
 * criterion that is set, so all given filters must hold together, and then orders it. The public
 * overload opens its own data context, runs that query and projects each lot with its line, order,
 * item and inventory details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.Query.DaoImpl
{
    public partial class InvoiceQueryDao
    {
        /// <summary>
        /// The sales order lots that a new invoice can ship: one row per lot of the division's (and
        /// customer's) sales orders in the statuses of StatusList, matching the lookup.
        /// </summary>
        public List<InvoiceQuery> FindByCriteria(InvoiceQuerySearchCriteria criteria)
        {
            // The context is disposed when this block ends, so ToList must read every row here.
            // Returning the bare query would enumerate it against a disposed context.
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Rows are only read, so change tracking is turned off for this context.
                dataContext.ObjectTrackingEnabled = false;
                // A missing sales order number becomes 0. The backorder is due minus shipped, with
                // each null taken as 0: 10 due and 4 shipped gives 6, and 10 due with nothing
                // shipped gives 10. Shipped and backordered quantities are each written to both
                // the plain and the Original field.
                return FindByCriteria(dataContext, criteria).Select(salesOrderLineLot1 => new InvoiceQuery
                {
                    Id = salesOrderLineLot1.SalesOrderLineLotPK,
                    SalesOrderId = salesOrderLineLot1.SalesOrderLine.SalesOrderFK,
                    SalesOrderLineId = salesOrderLineLot1.SalesOrderLineFK,
                    SalesOrderLineLotId = salesOrderLineLot1.SalesOrderLineLotPK,
                    ItemId = salesOrderLineLot1.SalesOrderLine.ItemFK,
                    CustomerId = salesOrderLineLot1.SalesOrderLine.SalesOrder.CustomerFK,
                    Revision = salesOrderLineLot1.SalesOrderLine.Revision,
                    PartNumber = salesOrderLineLot1.SalesOrderLine.PartNumber,
                    PartNumberExtend = salesOrderLineLot1.SalesOrderLine.Item.PartNumberExtend,
                    SalesOrderNumber = salesOrderLineLot1.SalesOrderLine.SalesOrder.SalesOrderNumber ?? 0,
                    PurchaseOrderNumber = salesOrderLineLot1.SalesOrderLine.SalesOrder.PurchaseOrderNumber,
                    JobNumber = salesOrderLineLot1.SalesOrderLine.JobNumber,
                    QuantityOrdered = salesOrderLineLot1.SalesOrderLine.QuantityOrdered,
                    QuantityShipped = salesOrderLineLot1.QuantityShipped,
                    OriginalQuantityShipped = salesOrderLineLot1.QuantityShipped,
                    QuantityDue = salesOrderLineLot1.QuantityDue,
                    QuantityOnHand = salesOrderLineLot1.SalesOrderLine.Item.ItemInventory.QuantityOnHand,
                    QuantityBackordered = (salesOrderLineLot1.QuantityDue ?? 0) - (salesOrderLineLot1.QuantityShipped ?? 0),
                    OriginalQuantityBackordered = (salesOrderLineLot1.QuantityDue ?? 0) - (salesOrderLineLot1.QuantityShipped ?? 0),
                    Price = salesOrderLineLot1.SalesOrderLine.Price,
                    DueDate = salesOrderLineLot1.DueDate
                }).ToList();
            }
        }

        /// <summary>
        /// Returns the query without running it, so the caller can project or extend it. With no
        /// criterion set, every lot in the table passes.
        /// </summary>
        internal static IQueryable<SalesOrderLineLot> FindByCriteria(LorraniaDataContext dataContext, InvoiceQuerySearchCriteria criteria)
        {
            IQueryable<SalesOrderLineLot> query = dataContext.SalesOrderLineLots;
            if (criteria.Division != null)
                query = query.Where(salesOrderLineLot1 => salesOrderLineLot1.SalesOrderLine.SalesOrder.DivisionFK == criteria.Division.Id);
            if (criteria.Customer != null)
                query = query.Where(salesOrderLineLot1 => salesOrderLineLot1.SalesOrderLine.SalesOrder.CustomerFK == criteria.Customer.Id);
            if (criteria.StatusList != null && criteria.StatusList.Count > 0)
            {
                // Ids are cast to int? to compare with the nullable status key. The in-memory list
                // becomes an SQL IN list.
                List<int?> statusIds = criteria.StatusList.Select(status1 => (int?)status1.Id).ToList();
                query = query.Where(salesOrderLineLot1 => statusIds.Contains(salesOrderLineLot1.SalesOrderLineLotStatusFK));
            }
            // Only a value of true drops lots whose sales order line has a job number.
            if (criteria.CreateInvoiceWithoutJobNumber == true)
                query = query.Where(salesOrderLineLot1 => salesOrderLineLot1.SalesOrderLine.JobNumber == null);

            // A null search value becomes the empty string, which makes each text lookup below add
            // no filter.
            string value = criteria.SearchValue == null ? String.Empty : criteria.SearchValue.ToString().Trim();
            int number;
            // The value is parsed once: " 42 " trims to "42" and gives 42, while "42A" leaves
            // isNumber false and number 0.
            bool isNumber = int.TryParse(value, out number);
            switch (criteria.InvoiceLookupByEnum)
            {
                case InvoiceDictionary.InvoiceLookupByEnum.PartNumber:
                    if (value.Length > 0)
                        query = query.Where(salesOrderLineLot1 => salesOrderLineLot1.SalesOrderLine.PartNumber.StartsWith(value));
                    break;
                case InvoiceDictionary.InvoiceLookupByEnum.PurchaseOrderNumber:
                    if (value.Length > 0)
                        query = query.Where(salesOrderLineLot1 => salesOrderLineLot1.SalesOrderLine.SalesOrder.PurchaseOrderNumber.StartsWith(value));
                    break;
                case InvoiceDictionary.InvoiceLookupByEnum.JobNumber:
                    if (value.Length > 0)
                        query = query.Where(salesOrderLineLot1 => isNumber && salesOrderLineLot1.SalesOrderLine.JobNumber == number);
                    break;
                case InvoiceDictionary.InvoiceLookupByEnum.SalesOrderNumber:
                    if (value.Length > 0)
                        query = query.Where(salesOrderLineLot1 => isNumber && salesOrderLineLot1.SalesOrderLine.SalesOrder.SalesOrderNumber == number);
                    break;
                case InvoiceDictionary.InvoiceLookupByEnum.InvoiceNumber:
                    if (value.Length > 0)
                        query = query.Where(salesOrderLineLot1 => isNumber && salesOrderLineLot1.InvoiceLines.Any(invoiceLine1 => invoiceLine1.Invoice.InvoiceNumber == number));
                    break;
                // The due date lookup ignores SearchValue. Either bound may be missing.
                case InvoiceDictionary.InvoiceLookupByEnum.DueDate:
                    if (criteria.DateRangeFrom != null)
                        query = query.Where(salesOrderLineLot1 => salesOrderLineLot1.DueDate >= criteria.DateRangeFrom.Value.Date);
                    // The bound is the midnight after the chosen day with a strict less-than, so a
                    // To at any time of day keeps the whole day.
                    if (criteria.DateRangeTo != null)
                        query = query.Where(salesOrderLineLot1 => salesOrderLineLot1.DueDate < criteria.DateRangeTo.Value.Date.AddDays(1));
                    break;
            }
            // Ties on due date are broken by lot key, keeping the row order repeatable.
            return query.OrderBy(salesOrderLineLot1 => salesOrderLineLot1.DueDate).ThenBy(salesOrderLineLot1 => salesOrderLineLot1.SalesOrderLineLotPK);
        }
    }
}
