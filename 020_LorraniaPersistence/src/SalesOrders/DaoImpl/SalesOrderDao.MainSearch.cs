/*
 * Finds the sales orders of one division that match a main-search criteria object and returns them
 * as a fully loaded list. A status-2 due-date search over exactly the last month up to today uses
 * a precompiled query, limited by criteria.Count and sorted by sales order number. Every other
 * search builds one LINQ to SQL query on SalesOrders: a division filter, then filters picked by
 * SearchBy, sometimes joined with status, date-range and SearchAt rules. Each path reads through
 * its own data context with object tracking off and loads the list before that context is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.SalesOrders.Dao;
using Lorrania.Persistence.SalesOrdersParameters;
using System.Data.Linq;
using LinqKit;
namespace Lorrania.Persistence.SalesOrders.DaoImpl
{
    public partial class SalesOrderDao : BaseDao<SalesOrder>, ISalesOrderDao
    {
        #region ISalesOrderDao Members

        /// <summary>
        /// The criteria and its Division must be non-null on both paths, because Division.Id is
        /// read on each. The result is built with ToList inside the using block, so callers get
        /// loaded objects rather than a query bound to a disposed context.
        /// </summary>
        public System.Collections.Generic.List<SalesOrder> FindByCriteria(SalesOrderMainSearchCriteria criteria)
        {
            List<SalesOrder> result = null;

            // The precompiled query is used only when all four nested conditions hold; any other
            // combination falls through to the general query below.
            if (criteria.SalesOrderStatus != null)
            {
                if (criteria.SalesOrderStatus.Id == 2)
                {
                    if (criteria.SearchBy == SalesOrderDictionary.SalesOrderSearchByEnum.DueDate)
                    {
                        // Only the date parts are compared, so the times in the range are ignored.
                        // The range must be exactly one month back to today. AddMonths clamps the
                        // day, so on the 31st of a month after a 30-day month the expected start
                        // is the 30th. A range starting a day earlier or ending a day later takes
                        // the general path.
                        if (criteria.DateRangeFrom.Date == DateTime.Today.Date.AddMonths(-1) &&
                            criteria.DateRangeTo.Date == DateTime.Today.Date)
                        {
                            using (var dataContext = new LorraniaDataContext())
                            {
                                // With tracking off, LINQ to SQL also turns off deferred loading,
                                // so related data reaches the result only through LoadOptions.
                                dataContext.ObjectTrackingEnabled = false;
                                // LoadOptions must be assigned before the context runs its first
                                // query; LINQ to SQL rejects a change after that.
                                dataContext.LoadOptions = LoadOptions;

                                // The sort by sales order number is applied to what the compiled
                                // query returns, and ToList runs it while the context is still
                                // open.
                                result = compiledQueryFindByCriteria(dataContext, criteria.SalesOrderStatus.Id, criteria.Count, criteria.Division.Id).OrderBy(salesOrder1 => salesOrder1.SalesOrderNumber).ToList();
                            }

                            return result;
                        }
                    }
                }
            }

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;

                // Customer and status are loaded eagerly because tracking is off below. The status
                // description is also used for sorting in one search type.
                SalesOrderDataLoadOption options = new SalesOrderDataLoadOption();
                options.CustomerLoadWithSalesOrder = true;
                options.SalesOrderStatusLoadWithSalesOrder = true;
                dataContext.LoadOptions = SetupLoadOptions(options);

                // The lambdas below capture this local, so its Code is sent to SQL as a parameter
                // value.
                SalesOrderStatus salesOrderStatus = criteria.SalesOrderStatus;
                IQueryable<SalesOrder> query = dataContext.SalesOrders;

                // This division filter applies to every search type, and every case below narrows
                // the query further.
                query = query.Where(salesOrder1 => salesOrder1.DivisionFK == criteria.Division.Id);

                switch (criteria.SearchBy)
                {
                    case SalesOrderDictionary.SalesOrderSearchByEnum.Customer:
                        // If SearchValue is not a Party, the query filters on a CustomerFK of -1.
                        int customerId = -1;

                        Party customer = criteria.SearchValue as Party;
                        if (customer != null)
                            customerId = customer.Id;

                        // An order matches when at least one of its lines has at least one lot
                        // whose DueDate lies within the range, both ends included. The bounds keep
                        // their time of day here, so a DateRangeTo of midnight leaves out lots due
                        // later that day.
                        query = query.Where(salesOrder1 => 
                                salesOrder1.CustomerFK == customerId &&
                                (from salesOrderLine in dataContext.SalesOrderLines
                                 where (from salesOrderLineLot in dataContext.SalesOrderLineLots
                                        where salesOrderLineLot.DueDate >= criteria.DateRangeFrom && 
                                               salesOrderLineLot.DueDate <= criteria.DateRangeTo
                                        select salesOrderLineLot.SalesOrderLineFK).Distinct().Contains(salesOrderLine.SalesOrderLinePK)
                                 select salesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                            );

                        // Without a status or code, no status filter and no sort is added, and the
                        // rows come in the order the database returns them.
                        if (salesOrderStatus != null && salesOrderStatus.Code != null)
                        {
                            // Code "005" keeps only orders with that code and puts the latest
                            // ClosedDate first.
                            if (salesOrderStatus.Code.Equals("005"))
                            {
                                query = query.Where(salesOrder1 => salesOrder1.SalesOrderStatus.Code == "005");
                                query = query.OrderByDescending(salesOrder1 => salesOrder1.ClosedDate);
                            }
                            else if (salesOrderStatus.Code.Equals("001"))
                            {
                                // Code "001" does not filter to "001"; it keeps every order whose
                                // code is not "005".
                                query = query.Where(salesOrder1 => salesOrder1.SalesOrderStatus.Code != "005");
                                query = query.OrderByDescending(salesOrder1 => salesOrder1.CreateDate);
                            }
                            else
                            {
                                // Any other code is matched exactly and sorted by CreateDate,
                                // latest first.
                                query = query.Where(salesOrder1 => salesOrder1.SalesOrderStatus.Code == salesOrderStatus.Code);
                                query = query.OrderByDescending(salesOrder1 => salesOrder1.CreateDate);
                            }
                        }

                        break;
                    case SalesOrderDictionary.SalesOrderSearchByEnum.SalesOrderStatusAndCreateDate:
                        // Both the status filter and the creation-date range depend on this check,
                        // so with no status or code this search type filters by division alone.
                        if (salesOrderStatus != null && salesOrderStatus.Code != null)
                        {
                            if (salesOrderStatus.Code != "001")
                            {
                                // The bounds are cut to midnight by .Date, and both ends are
                                // inclusive.
                                query = query.Where(salesOrder1 => salesOrder1.SalesOrderStatus.Code == salesOrderStatus.Code && 
                                                                   salesOrder1.CreateDate >= criteria.DateRangeFrom.Date &&
                                                                   salesOrder1.CreateDate <= criteria.DateRangeTo.Date);
                            }
                            else
                            {
                                // For "001" only the creation-date range applies, so orders of
                                // every status are returned.
                                query = query.Where(salesOrder1 => salesOrder1.CreateDate >= criteria.DateRangeFrom.Date && 
                                                                   salesOrder1.CreateDate <= criteria.DateRangeTo.Date);
                            }
                        }

                        query = query.OrderBy(salesOrder1 => salesOrder1.SalesOrderStatus.Description).OrderByDescending(salesOrder1 => salesOrder1.CreateDate);

                        break;
                    case SalesOrderDictionary.SalesOrderSearchByEnum.DueDate:
                        // Here the due-date range is applied only when a status with a code is
                        // given. This case adds no sort, so row order is left to the database.
                        if (salesOrderStatus != null && salesOrderStatus.Code != null)
                        {
                            query = query.Where(salesOrder1 => 
                                (from salesOrderLine in dataContext.SalesOrderLines
                                 where (from salesOrderLineLot in dataContext.SalesOrderLineLots
                                        where salesOrderLineLot.DueDate >= criteria.DateRangeFrom && 
                                               salesOrderLineLot.DueDate <= criteria.DateRangeTo
                                        select salesOrderLineLot.SalesOrderLineFK).Distinct().Contains(salesOrderLine.SalesOrderLinePK)
                                 select salesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                            );

                            // As in the other cases, "001" adds no status restriction on top of
                            // the due-date filter.
                            if (salesOrderStatus.Code != "001")
                            {
                                query = query.Where(salesOrder1 => salesOrder1.SalesOrderStatus.Code == salesOrderStatus.Code);
                            }
                        }
                        break;
                    case SalesOrderDictionary.SalesOrderSearchByEnum.Quote:
                        // Int32.TryParse sets its out value to 0 when parsing fails. A null
                        // SearchValue therefore searches QuoteFK -1, and a non-numeric one such as
                        // "abc" searches QuoteFK 0.
                        int quoteId = -1;
                        if (criteria.SearchValue != null)
                            Int32.TryParse(criteria.SearchValue.ToString(), out quoteId);

                        // An order matches if any of its lines refers to the quote.
                        query = query.Where(salesOrder1 =>
                            (from salesOrderLine in dataContext.SalesOrderLines
                             where salesOrderLine.QuoteFK == quoteId
                             select salesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                        );

                        break;
                    case SalesOrderDictionary.SalesOrderSearchByEnum.JobNumber:
                        // The parsing rules match the quote search: -1 for null and 0 for text
                        // that is not a number.
                        int jobNumber = -1;
                        
                        if (criteria.SearchValue != null)
                            Int32.TryParse(criteria.SearchValue.ToString(), out jobNumber);

                        query = query.Where(salesOrder1 =>
                                (from salesOrderLine in dataContext.SalesOrderLines
                                 where salesOrderLine.JobNumber == jobNumber
                                 select salesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                            );
                        
                        break;
                    case SalesOrderDictionary.SalesOrderSearchByEnum.WorkOrder:
                        // SearchValue must be non-null here, because ToString is called on it
                        // directly.
                        string workOrderNumber = criteria.SearchValue.ToString();

                        // The path runs from a work order job to its sales order line and then to
                        // that line's order, matching the work order number exactly.
                        query = query.Where(salesOrder1 =>
                            (from workOrderJob in dataContext.WorkOrderJobs 
                             where workOrderJob.WorkOrder.WorkOrderNumber == workOrderNumber
                             select workOrderJob.SalesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                        );
                     
                        break;
                    case SalesOrderDictionary.SalesOrderSearchByEnum.Invoice:
                        // As with the other numeric searches, a null value leaves -1 and text that
                        // fails to parse becomes 0.
                        int invoiceNumber = -1;
                        if (criteria.SearchValue != null)
                            Int32.TryParse(criteria.SearchValue.ToString(), out invoiceNumber);
                        
                        // An order is found through invoice line, then line lot, then sales order
                        // line, so only lines that were invoiced through a lot link an order to
                        // the invoice.
                        query = query.Where(salesOrder1 =>
                            (from invoiceLine in dataContext.InvoiceLines 
                             where invoiceLine.Invoice.InvoiceNumber == invoiceNumber
                             select invoiceLine.SalesOrderLineLot.SalesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                        );
                     
                        break;

                    case SalesOrderDictionary.SalesOrderSearchByEnum.RMANumber:
                        // SearchValue must be non-null; the RMA number is compared exactly against
                        // each line.
                        string rmaNumber = criteria.SearchValue.ToString();
                        
                        query = query.Where(salesOrder1 =>
                            (from salesOrderLine in dataContext.SalesOrderLines 
                             where salesOrderLine.RMANumber == rmaNumber
                             select salesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                        );
                     
                        break;
                    case SalesOrderDictionary.SalesOrderSearchByEnum.Part:
                        // SearchValue must be non-null here.
                        string partNumber = criteria.SearchValue.ToString();

                        // The due-date condition and the part condition below are separate
                        // filters. An order matches when one line has a lot due in range and any
                        // line, not necessarily the same one, has the part.
                        query = query.Where(salesOrder1 => 
                            (from salesOrderLine in dataContext.SalesOrderLines
                             where (from salesOrderLineLot in dataContext.SalesOrderLineLots
                                    where salesOrderLineLot.DueDate >= criteria.DateRangeFrom && 
                                           salesOrderLineLot.DueDate <= criteria.DateRangeTo
                                    select salesOrderLineLot.SalesOrderLineFK).Distinct().Contains(salesOrderLine.SalesOrderLinePK)
                             select salesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                        );

                        // LINQ to SQL turns StartsWith, EndsWith and Contains into LIKE patterns,
                        // and the default case uses plain equality.
                        switch (criteria.SearchAt)
                        {
                            case SearchDictionary.SearchAtEnumAdv.Starting:
                                query = query.Where(salesOrder1 =>
                                    (from salesOrderLine in dataContext.SalesOrderLines
                                     where salesOrderLine.Item.PartNumber.StartsWith(partNumber)
                                     select salesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                                );
                                break;
                            case SearchDictionary.SearchAtEnumAdv.Ending:
                                query = query.Where(salesOrder1 =>
                                    (from salesOrderLine in dataContext.SalesOrderLines
                                     where salesOrderLine.Item.PartNumber.EndsWith(partNumber)
                                     select salesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                                );
                                break;
                            case SearchDictionary.SearchAtEnumAdv.Containing:
                                query = query.Where(salesOrder1 =>
                                    (from salesOrderLine in dataContext.SalesOrderLines
                                     where salesOrderLine.Item.PartNumber.Contains(partNumber)
                                     select salesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                                );
                                break;
                            default:
                                query = query.Where(salesOrder1 =>
                                    (from salesOrderLine in dataContext.SalesOrderLines
                                     where salesOrderLine.Item.PartNumber == partNumber
                                     select salesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                                );
                                //Part number equality search
                                break;
                        }
                        break;
                    case SalesOrderDictionary.SalesOrderSearchByEnum.Description:
                        // SearchValue must be non-null here.
                        string description = criteria.SearchValue.ToString();

                        // As in the part search, this due-date filter and the description filter
                        // below may be satisfied by different lines of the same order.
                        query = query.Where(salesOrder1 => 
                            (from salesOrderLine in dataContext.SalesOrderLines
                             where (from salesOrderLineLot in dataContext.SalesOrderLineLots
                                    where salesOrderLineLot.DueDate >= criteria.DateRangeFrom && 
                                           salesOrderLineLot.DueDate <= criteria.DateRangeTo
                                    select salesOrderLineLot.SalesOrderLineFK).Distinct().Contains(salesOrderLine.SalesOrderLinePK)
                             select salesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                        );
                        
                        // Item.Description is matched with the same SearchAt rules as part
                        // numbers: prefix, suffix, substring, or exact equality by default.
                        switch (criteria.SearchAt)
                        {
                            case SearchDictionary.SearchAtEnumAdv.Starting:
                                query = query.Where(salesOrder1 =>
                                    (from salesOrderLine in dataContext.SalesOrderLines
                                     where salesOrderLine.Item.Description.StartsWith(description)
                                     select salesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                                );
                                break;
                            case SearchDictionary.SearchAtEnumAdv.Ending:
                                query = query.Where(salesOrder1 =>
                                    (from salesOrderLine in dataContext.SalesOrderLines
                                     where salesOrderLine.Item.Description.EndsWith(description)
                                     select salesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                                );
                                break;
                            case SearchDictionary.SearchAtEnumAdv.Containing:
                                query = query.Where(salesOrder1 =>
                                    (from salesOrderLine in dataContext.SalesOrderLines
                                     where salesOrderLine.Item.Description.Contains(description)
                                     select salesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                                );
                                break;
                            default:
                                query = query.Where(salesOrder1 =>
                                    (from salesOrderLine in dataContext.SalesOrderLines
                                     where salesOrderLine.Item.Description == description
                                     select salesOrderLine.SalesOrderFK).Distinct().Contains(salesOrder1.SalesOrderPK)
                                );
                                break;
                        }
                        break;
                    case SalesOrderDictionary.SalesOrderSearchByEnum.PurchaseOrderNumber:
                        // SearchValue must be non-null. The purchase order number is compared
                        // exactly on the order itself, with no date or status filter.
                        string purchaseOrderNumber = criteria.SearchValue.ToString();

                        query = query.Where(salesOrder1 => salesOrder1.PurchaseOrderNumber == purchaseOrderNumber);
                     
                        break;
                    default:
                        // Any other search type treats SearchValue as the order's primary key. A
                        // null value keeps -1, and text that is not a number becomes 0.
                        int id = -1;

                        if (criteria.SearchValue != null)
                            Int32.TryParse(criteria.SearchValue.ToString(), out id);
                        
                        query = query.Where(salesOrder1 => salesOrder1.SalesOrderPK == id);
                        break;
                }

                // The query runs here, while the data context is still open.
                result = query.ToList();
            }

            return result;
        }

        #endregion
    }
}
