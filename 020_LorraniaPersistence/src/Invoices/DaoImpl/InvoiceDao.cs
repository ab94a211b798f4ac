/*
 * Looks up invoices in the Lorrania data context with LINQ to SQL and decides whether an invoice
 * may be unposted. The constructor fills the inherited LoadOptions with every association through
 * SetupLoadOptions, and each query in FindByCriteria copies those options onto a fresh, read-only
 * data context. FindByCriteria has two paths: a cached compiled query for one fixed "All, status
 * 002, last month to today" case, and a dynamically composed query for every other case.
 * CanUnpostInvoice runs on its own context and checks whether any payment applications touch the
 * invoice's aging rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.Persistence.InvoicesParameters;

namespace Lorrania.Persistence.Invoices.DaoImpl
{
    /// <summary>
    /// Invoice data access; the inherited LoadOptions chosen here is what FindByCriteria puts on
    /// each data context it opens.
    /// </summary>
    public class InvoiceDao : BaseDao<Invoice>, IInvoiceDao
    {
        #region CompiledQuery
        /// <summary>
        /// Static, so one compiled delegate is shared by every InvoiceDao instance; it stays null
        /// until the first call that takes the fast path in FindByCriteria builds it.
        /// </summary>
        public static Func<LorraniaDataContext, int?, int, IQueryable<Invoice>> FindByCriteriaCompiledQuery { get; set; }
        #endregion

        public InvoiceDao()
        {
            // Passing null selects the branch that eager-loads every association, so all results
            // from this DAO come back with their related rows already filled in.
            base.LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Builds and returns a new DataLoadOptions without changing this DAO's own LoadOptions;
        /// each true flag adds one LoadWith, and a null argument turns on all of them.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(InvoiceDataLoadOptions loadOptions)
        {
            var returnValue = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.DivisionLoadWithInvoice)
                {
                    returnValue.LoadWith<Invoice>(invoice1 => invoice1.Division);
                }

                if (loadOptions.CustomerLoadWithInvoice)
                {
                    returnValue.LoadWith<Invoice>(invoice1 => invoice1.Party1);
                }

                if (loadOptions.BillingAddressLoadWithInvoice)
                {
                    returnValue.LoadWith<Invoice>(invoice1 => invoice1.Address);
                }

                if (loadOptions.ShippingAddressLoadWithInvoice)
                {
                    returnValue.LoadWith<Invoice>(invoice1 => invoice1.Address1);
                }

                // LoadWith on Address applies to every Address an invoice loads, so State comes
                // with both the billing and the shipping address.
                if (loadOptions.StateLoadWithAddress)
                {
                    returnValue.LoadWith<Address>(address1 => address1.State);
                }

                if (loadOptions.BuyerLoadWithInvoice)
                {
                    returnValue.LoadWith<Invoice>(invoice1 => invoice1.Party);
                }

                if (loadOptions.ShipViaLoadWithInvoice)
                {
                    returnValue.LoadWith<Invoice>(invoice1 => invoice1.ShipVia);
                }

                if (loadOptions.TermLoadWithInvoice)
                {
                    returnValue.LoadWith<Invoice>(invoice1 => invoice1.Term);
                }

                // This only has an effect on rows where Term is loaded too, that is when
                // TermLoadWithInvoice is also set or an unrelated query loads Term.
                if (loadOptions.TermTypeLoadWithTerm)
                {
                    returnValue.LoadWith<Term>(term1 => term1.TermType1);
                }

                if (loadOptions.CurrencyCodeLoadWithInvoice)
                {
                    returnValue.LoadWith<Invoice>(invoice1 => invoice1.CurrencyCode);
                }

                if (loadOptions.InvoiceStatusLoadWithInvoice)
                {
                    returnValue.LoadWith<Invoice>(invoice1 => invoice1.InvoiceStatus);
                }

                if (loadOptions.FreightCodeLoadWithInvoice)
                {
                    returnValue.LoadWith<Invoice>(invoice1 => invoice1.FreightCode);
                }
            }
            else
            {
                // Same twelve associations as the flag branch, all turned on together.
                returnValue.LoadWith<Invoice>(invoice1 => invoice1.Division);
                returnValue.LoadWith<Invoice>(invoice1 => invoice1.Party1);
                returnValue.LoadWith<Invoice>(invoice1 => invoice1.Address);
                returnValue.LoadWith<Invoice>(invoice1 => invoice1.Address1);
                returnValue.LoadWith<Address>(address1 => address1.State);
                returnValue.LoadWith<Invoice>(invoice1 => invoice1.Party);
                returnValue.LoadWith<Invoice>(invoice1 => invoice1.ShipVia);
                returnValue.LoadWith<Invoice>(invoice1 => invoice1.Term);
                returnValue.LoadWith<Term>(term1 => term1.TermType1);
                returnValue.LoadWith<Invoice>(invoice1 => invoice1.CurrencyCode);
                returnValue.LoadWith<Invoice>(invoice1 => invoice1.InvoiceStatus);
                returnValue.LoadWith<Invoice>(invoice1 => invoice1.FreightCode);
            }

            return returnValue;
        }

        /// <summary>
        /// Returns invoices matching the criteria. criteria must not be null; on the compiled path
        /// InvoiceStatus must be set, and on the other path Division must be set.
        /// </summary>
        public List<Invoice> FindByCriteria(InvoiceMainSearchCriteria criteria)
        {
            List<Invoice> returnValue = null;

            // Optimalisasi Criteria.
            if (criteria.InvoiceSearchByEnum == InvoiceDictionary.InvoiceSearchByEnum.All &&
                criteria.InvoiceStatus.Code == "002" && 
                criteria.DateRangeFrom.Date == DateTime.Today.AddMonths(-1) &&
                criteria.DateRangeTo.Date == DateTime.Today.Date)
            {
                #region FindByCriteriaCompiledQuery

                // Compiled once and then reused; later calls only swap in the status id and row
                // count as parameters.
                if (FindByCriteriaCompiledQuery == null)
                {
                    // Filters by status key and a window from midnight one month back to the last
                    // millisecond of today, then takes count1 rows; this path does not filter by
                    // division. For example, on the 15th the window runs from 00:00 on the 15th of
                    // last month to 23:59:59.999 today.
                    FindByCriteriaCompiledQuery = CompiledQuery.Compile(
                        (LorraniaDataContext dataContext1, int? id1, int count1) => dataContext1.Invoices
                            .Where(invoice1 => invoice1.CreateDate >= DateTime.Today.AddMonths(-1) &&
                                               invoice1.CreateDate <= DateTime.Today.AddDays(1).AddMilliseconds(-1) &&
                                               invoice1.InvoiceStatusFK == id1)
                            .Select(invoice => invoice)
                            .Take(count1));
                }

                #endregion

                using (LorraniaDataContext dataContext = new LorraniaDataContext())
                {
                    // Results are read-only, so change tracking is turned off; this and
                    // LoadOptions have to be set before the context runs its first query.
                    dataContext.ObjectTrackingEnabled = false;
                    dataContext.LoadOptions = this.LoadOptions;

                    // The first Count rows are fetched first and only those are then sorted by
                    // InvoiceNumber.
                    returnValue = FindByCriteriaCompiledQuery.Invoke(dataContext, criteria.InvoiceStatus.Id, criteria.Count).OrderBy(invoice => invoice.InvoiceNumber).ToList();
                }
            }
            else
            {
                using (LorraniaDataContext dataContext = new LorraniaDataContext())
                {
                    dataContext.ObjectTrackingEnabled = false;
                    dataContext.LoadOptions = this.LoadOptions; 
                    InvoiceStatus currentInvoiceStatus = criteria.InvoiceStatus;

                    IQueryable<Invoice> results = dataContext.Invoices;

                    // Every search on this path is limited to the division in the criteria.
                    results = results.Where(invoice1 => invoice1.DivisionFK ==
                              criteria.Division.Id);

                    switch (criteria.InvoiceSearchByEnum)
                    {
                        case InvoiceDictionary.InvoiceSearchByEnum.Customer:
                            // If SearchValue is not a Party, id stays -1 and the filter only
                            // matches invoices whose CustomerFK is -1.
                            int id = -1;
                            Party customer = criteria.SearchValue as Party;
                            if (customer != null)
                            {
                                id = customer.Id;
                            }

                            results = results.Where(invoice => invoice.CustomerFK == id);

                            // A null status or status code adds no status filter. Code "001" keeps
                            // every invoice except those with code "004", and any other code must
                            // match exactly.
                            if (currentInvoiceStatus != null && currentInvoiceStatus.Code != null)
                            {
                                if (currentInvoiceStatus.Code.Equals("001"))
                                {
                                    results = results.Where(invoice1 => invoice1.InvoiceStatus.Code != "004");
                                    results.OrderByDescending(invoice1 => invoice1.CreateDate);
                                }
                                else
                                {
                                    results = results.Where(invoice1 => invoice1.InvoiceStatus.Code == currentInvoiceStatus.Code);
                                    results.OrderByDescending(invoice1 => invoice1.CreateDate);
                                }
                            }
                            break;
                        case InvoiceDictionary.InvoiceSearchByEnum.All:
                            if (currentInvoiceStatus != null && currentInvoiceStatus.Code != null)
                            {
                                // For status codes 004, 002 and 003, the status must match and the
                                // date range applies; any other code filters by date range only.
                                if (currentInvoiceStatus.Code.Equals("004") ||
                                    currentInvoiceStatus.Code.Equals("002") ||
                                    currentInvoiceStatus.Code.Equals("003"))
                                {
                                    // DateRangeTo.Date is midnight, so an invoice created at 10:00
                                    // on the last day of the range is outside it. When the status
                                    // or its code is null, this case adds no filter beyond
                                    // division.
                                    results = results.Where(invoice1 =>
                                        invoice1.InvoiceStatus.Code == currentInvoiceStatus.Code &&
                                        invoice1.CreateDate >= criteria.DateRangeFrom.Date &&
                                        invoice1.CreateDate <= criteria.DateRangeTo.Date
                                    );
                                }
                                else
                                {
                                    results = results.Where(invoice1 =>
                                        invoice1.CreateDate >= criteria.DateRangeFrom.Date &&
                                        invoice1.CreateDate <= criteria.DateRangeTo.Date);
                                }
                                results
                                    .OrderBy(invoice1 => invoice1.InvoiceStatus.Description)
                                    .OrderByDescending(invoice1 => invoice1.CreateDate);
                            }
                            break;
                        case InvoiceDictionary.InvoiceSearchByEnum.Quote:
                            // Int32.TryParse sets the output to 0 when parsing fails, so -1
                            // remains only when SearchValue is null; a value like "abc" searches
                            // for quote key 0.
                            int id1 = -1;
                            if (criteria.SearchValue != null)
                            {
                                Int32.TryParse(criteria.SearchValue.ToString(), out id1);
                            }

                            // An invoice matches when any of its lines references the quote; the
                            // inner query becomes a subquery in SQL rather than being loaded
                            // first.
                            results = results.Where(invoice => 
                                dataContext.InvoiceLines.Where(invoiceLine1 => invoiceLine1.QuoteFK == id1).Select(invoiceLine => invoiceLine.InvoiceFK).Distinct().Contains(invoice.InvoicePK));
                            results.OrderByDescending(invoice1 => invoice1.PostDate);
                            break;
                        case InvoiceDictionary.InvoiceSearchByEnum.JobNumber:
                            // Same parsing rule as the quote case: null leaves -1, and text that
                            // is not a number gives 0.
                            int jobNumber = -1;
                            if (criteria.SearchValue != null)
                            {
                                Int32.TryParse(criteria.SearchValue.ToString(), out jobNumber);
                            }

                            results = results.Where(invoice =>
                                dataContext.InvoiceLines.Where(invoiceLine1 => invoiceLine1.JobNumber == jobNumber).Select(invoiceLine => invoiceLine.InvoiceFK).Distinct().Contains(invoice.InvoicePK));
                            results.OrderByDescending(invoice1 => invoice1.PostDate);
                            break;
                        case InvoiceDictionary.InvoiceSearchByEnum.Item:
                            // Parsed the same way as the quote case, with the result compared
                            // against the line's ItemFK key rather than a part number text.
                            int itemNumber = -1;
                            if (criteria.SearchValue != null)
                            {
                                Int32.TryParse(criteria.SearchValue.ToString(), out itemNumber);
                            }

                            results = results.Where(invoice =>
                                dataContext.InvoiceLines.Where(invoiceLine1 => invoiceLine1.ItemFK == itemNumber).Select(invoiceLine => invoiceLine.InvoiceFK).Distinct().Contains(invoice.InvoicePK));
                            results.OrderByDescending(invoice1 => invoice1.PostDate);
                            break;
                        case InvoiceDictionary.InvoiceSearchByEnum.SalesOrder:
                            int salesOrderNumber = -1;
                            if (criteria.SearchValue != null)
                            {
                                Int32.TryParse(criteria.SearchValue.ToString(), out salesOrderNumber);
                            }

                            // Goes from each invoice line through its lot and sales order line to
                            // the sales order key, so an invoice matches if any line was shipped
                            // against that sales order.
                            results = results.Where(invoice =>
                                dataContext.InvoiceLines.Where(invoiceLine1 => 
                                    invoiceLine1.SalesOrderLineLot.SalesOrderLine.SalesOrderFK == salesOrderNumber)
                                        .Select(invoiceLine => invoiceLine.InvoiceFK)
                                            .Distinct()
                                            .Contains(invoice.InvoicePK));
                            results.OrderByDescending(invoice1 => invoice1.PostDate);
                            break;
                        case InvoiceDictionary.InvoiceSearchByEnum.RMANumber:
                            // SearchValue has no null check in this case, so it must be set; the
                            // value is trimmed before the exact comparison.
                            string rmaNumber = criteria.SearchValue.ToString().Trim();

                            // Two-level match: first the sales orders that have any line with this
                            // RMA number, then invoices with a line from any of those sales
                            // orders. The matching invoice line need not be the same line that
                            // carries the RMA number.
                            results = results.Where(invoice =>
                                dataContext.InvoiceLines.Where(invoiceLine =>
                                    dataContext.SalesOrderLines.Where(salesOrderLine1 => 
                                        salesOrderLine1.RMANumber == rmaNumber).Select(salesOrderLine => salesOrderLine.SalesOrderFK).Distinct()
                                    .Contains(invoiceLine.SalesOrderLineLot.SalesOrderLine.SalesOrderFK)).Select(invoiceLine => invoiceLine.InvoiceFK).Distinct().Contains(invoice.InvoicePK));
                            results.OrderByDescending(invoice1 => invoice1.PostDate);
                            break;
                        case InvoiceDictionary.InvoiceSearchByEnum.PartNumber:
                            // Like the RMA case, SearchValue must be non-null; the trimmed text
                            // must equal the item's PartNumber exactly.
                            string partNumber = criteria.SearchValue.ToString().Trim();

                            results = results.Where(invoice =>
                                dataContext.InvoiceLines.Where(invoiceLine1  =>
                                    invoiceLine1.Item.PartNumber == partNumber).Select(invoiceLine => invoiceLine.InvoiceFK).Distinct().Contains(invoice.InvoicePK)
                                        );
                            results.OrderByDescending(invoice1 => invoice1.PostDate);
                            break;
                        case InvoiceDictionary.InvoiceSearchByEnum.PurchaseOrder:
                            // Compared directly with the invoice's own PurchaseOrderNumber column
                            // after trimming; SearchValue must be non-null.
                            string purchaseOrderNumber = criteria.SearchValue.ToString().Trim();

                            results = results.Where(invoice =>
                                    invoice.PurchaseOrderNumber == purchaseOrderNumber);
                            break;
                        default:
                            // Any search type not handled above is treated as a search by invoice
                            // number, using the same parsing rule (null leaves -1, unparseable
                            // text gives 0).
                            int invoiceNumber = -1;
                            if (criteria.SearchValue != null)
                            {
                                Int32.TryParse(criteria.SearchValue.ToString(), out invoiceNumber);
                            }

                            results = results.Where(invoice1 => invoice1.InvoiceNumber == invoiceNumber);
                            results.OrderByDescending(invoice1 => invoice1.PostDate);
                            break;
                    }

                    // The query composed above runs against the database only here, inside the
                    // using block, before the context is disposed.
                    returnValue = results.ToList<Invoice>();
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns true only when no CustomerPaymentApply row points at any CustomerAging row of
        /// this invoice. For example, an invoice with two aging rows and one payment applied to
        /// either of them gives false.
        /// </summary>
        public bool CanUnpostInvoice(int id)
        {
            bool returnValue = false;

            // Unlike FindByCriteria, this context keeps default tracking and load options because
            // it only counts rows.
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // The aging keys for the invoice become an IN-style subquery. Count() is never
                // negative, so "<= 0" means no payment applications were found.
                returnValue = dataContext.CustomerPaymentApplies.Where(customerPaymentApply1 =>
                        dataContext.CustomerAgings.Where(customerAging1 => customerAging1.InvoiceFK == id).Select(customerAging => customerAging.CustomerAgingPK)
                           .Distinct()
                           .Contains((Int32)customerPaymentApply1.CustomerAgingFK)
                     ).Select(customerPaymentApply => customerPaymentApply).Count() <= 0;
            }

            return returnValue;
        }
    }
}
