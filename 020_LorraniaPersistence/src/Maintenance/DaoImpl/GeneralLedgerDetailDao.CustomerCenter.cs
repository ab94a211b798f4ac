/*
 * Builds the list of general ledger detail rows that a customer center view shows for one
 * customer. The rows come back read-only, limited to a date range and sorted newest first. A
 * switch on the criteria's show type builds subqueries over customer payments, deposit lines,
 * journal entry lines or customer agings, all matched on the customer's id. It then narrows the
 * ledger query to rows linked to those records. Every branch ends in the same filter on the ledger
 * account's type code and dates, then the same descending sort. The queries stay deferred and
 * compose into one database query, which ToList runs before the data context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using LinqKit;
using Lorrania.Persistence.AccountingParameters;
using System.Data.Linq;
using Lorrania.BusinessObjects.Enums;
using System.Linq.Expressions;
using AccountingDictionary = Lorrania.BusinessObjects.Enums.AccountingDictionary;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class GeneralLedgerDetailDao : BaseDao<GeneralLedgerDetail>, IGeneralLedgerDetailDao
    {
        /// <summary>
        /// The criteria must carry a non-null Customer and both date bounds. Its FilterBy must also
        /// hold a value of the kind the chosen ShowType expects: a boxed filter enum for payments
        /// and credits or for invoices, and a PaymentMethod for payment methods.
        /// </summary>
        public List<GeneralLedgerDetail> FindByCriteria(CustomerCenterSearchCriteria criteria)
        {
            List<GeneralLedgerDetail> list = null;

            IQueryable<GeneralLedgerDetail> queryable;

            // Everything that reads the database, including the final ToList, has to happen inside
            // this block, because the deferred queries need a live context.
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Entities are only read here, so change tracking is switched off. Like
                // LoadOptions, this must be set before the context runs any query.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // The end bound is pushed forward one day and later compared with "<", which makes
                // the To date inclusive. For example, a To of midnight on day D becomes midnight
                // on D+1, so entries stamped at any time on D still pass.
                DateTime fromDate = criteria.DateRangeFrom.Value;
                DateTime toDate = criteria.DateRangeTo.Value;

                // Add 1 day
                toDate = toDate.AddDays(1);

                // The query starts as the whole table. Each branch below reassigns it with an
                // extra where clause, and the shared filter further down narrows it again.
                queryable = dataContext.GeneralLedgerDetails;
                
                switch (criteria.ShowType)
                {
                    case AccountingDictionary.CustomerCenterShowTypeEnum.PaymentsAndCredits:
                        // FilterBy is unboxed to this enum. A boxed value of some other type makes
                        // the cast throw. Any value other than UnappliedPayments falls to the
                        // broader payments-and-credits query.
                        if ((AccountingDictionary.CustomerCenterPaymentsAndCreditsFilterByEnum)criteria.FilterBy == AccountingDictionary.CustomerCenterPaymentsAndCreditsFilterByEnum.UnappliedPayments)
                        {
                            // Picks only this customer's payments whose payment type exists and
                            // has the fixed code "002".
                            var customerPaymentPKs = from customerPayment in dataContext.CustomerPayments
                                                     where customerPayment.CustomerFK == criteria.Customer.Id
                                                     && customerPayment.CustomerPaymentType != null
                                                     && customerPayment.CustomerPaymentType.Code == "002"
                                                     select customerPayment.CustomerPaymentPK;

                            // Keeps rows that carry one of those payment keys but no payment-apply
                            // key.
                            queryable = from generalLedgerDetail in queryable
                                        where generalLedgerDetail.CustomerPaymentFK != null
                                        && generalLedgerDetail.CustomerPaymentApplyFK == null
                                        && customerPaymentPKs.Contains((int)generalLedgerDetail.CustomerPaymentFK)                                        
                                        select generalLedgerDetail;                            
                        }
                        else
                        {
                            // Collects keys for three kinds of source document tied to this
                            // customer: payments, deposits found through their lines, and journal
                            // entries found through lines whose party is the customer.
                            var customerPaymentPKs = from customerPayment in dataContext.CustomerPayments
                                                     where customerPayment.CustomerFK == criteria.Customer.Id
                                                     select customerPayment.CustomerPaymentPK;

                            var customerDepositFKs = from customerDepositLine in dataContext.CustomerDepositLines
                                                     where customerDepositLine.CustomerFK == criteria.Customer.Id
                                                     select customerDepositLine.CustomerDepositFK;

                            var generalJournalEntryFKs = from generalJournalEntryLine in dataContext.GeneralJournalEntryLines
                                                         where generalJournalEntryLine.PartyFK == criteria.Customer.Id
                                                         select generalJournalEntryLine.GeneralJournalEntryFK;

                            // A row matches if any one of three alternatives holds. Each
                            // alternative requires the header key to be in the customer's set and
                            // the matching line or apply key to be null.
                            queryable = from generalLedgerDetail in queryable
                                        where
                                        (
                                        (generalLedgerDetail.CustomerPaymentFK != null
                                        && customerPaymentPKs.Contains((int)generalLedgerDetail.CustomerPaymentFK)
                                        && generalLedgerDetail.CustomerPaymentApplyFK == null)
                                        ||
                                        (generalLedgerDetail.CustomerDepositFK != null
                                         && generalLedgerDetail.CustomerDepositLineFK == null
                                         && customerDepositFKs.Distinct().Contains((int)generalLedgerDetail.CustomerDepositFK))
                                         ||
                                        (generalLedgerDetail.GeneralJournalEntryFK != null
                                        && generalLedgerDetail.GeneralJournalEntryLineFK == null
                                        && generalJournalEntryFKs.Distinct().Contains((int)generalLedgerDetail.GeneralJournalEntryFK))
                                        )
                                        select generalLedgerDetail;                            
                        }

                        break;
                    case AccountingDictionary.CustomerCenterShowTypeEnum.Invoices:
                        // Open invoices are taken from customer aging records whose Paid flag is
                        // not true.
                        if ((AccountingDictionary.CustomerCenterInvoicesFilterByEnum)criteria.FilterBy == AccountingDictionary.CustomerCenterInvoicesFilterByEnum.OpenInvoices)
                        {
                            var customerAgingInvoiceFKs = from customerAging in dataContext.CustomerAgings
                                                          where customerAging.CustomerFK == criteria.Customer.Id
                                                          && customerAging.Paid != true
                                                          select customerAging.InvoiceFK;

                            // Distinct drops repeated invoice keys, since one invoice may have
                            // several aging records.
                            var invoiceFKs = customerAgingInvoiceFKs.Distinct();

                            queryable = from generalLedgerDetail in queryable
                                        where generalLedgerDetail.InvoiceFK != null
                                        && invoiceFKs.Contains((int)generalLedgerDetail.InvoiceFK)
                                        select generalLedgerDetail;
                        }
                        else if ((AccountingDictionary.CustomerCenterInvoicesFilterByEnum)criteria.FilterBy == AccountingDictionary.CustomerCenterInvoicesFilterByEnum.PartiallyPaid)
                        {
                            // The PartiallyPaid choice keeps aging records that are not paid and
                            // whose due date falls before today. Every other invoice filter value
                            // lands in the final else branch, which applies no paid or due-date
                            // test.
                            var customerAgingInvoiceFKs = from customerAging in dataContext.CustomerAgings
                                                          where customerAging.CustomerFK == criteria.Customer.Id
                                                          && customerAging.Paid != true
                                                          && customerAging.DueDate < DateTime.Today
                                                          select customerAging.InvoiceFK;

                            var invoiceFKs = customerAgingInvoiceFKs.Distinct();

                            queryable = from generalLedgerDetail in queryable
                                        where generalLedgerDetail.InvoiceFK != null
                                        && invoiceFKs.Contains((int)generalLedgerDetail.InvoiceFK)
                                        select generalLedgerDetail;
                        }
                        else
                        {
                            // Takes every aging invoice of the customer, paid or not.
                            var customerAgingInvoiceFKs = from customerAging in dataContext.CustomerAgings
                                                          where customerAging.CustomerFK == criteria.Customer.Id
                                                          select customerAging.InvoiceFK;

                            var invoiceFKs = customerAgingInvoiceFKs.Distinct();

                            queryable = from generalLedgerDetail in queryable
                                        where generalLedgerDetail.InvoiceFK != null
                                        && invoiceFKs.Contains((int)generalLedgerDetail.InvoiceFK)
                                        select generalLedgerDetail;
                        }
                        break;
                    case AccountingDictionary.CustomerCenterShowTypeEnum.PaymentMethods:
                        // For this show type, FilterBy must be a PaymentMethod. Any other value
                        // makes the as cast yield null, and reading Id on the next line then
                        // throws.
                        PaymentMethod currentPaymentMethod = criteria.FilterBy as PaymentMethod;

                        // A positive Id limits the rows to payments made with that method. An Id
                        // of zero or below means no method filter, so all of the customer's
                        // payments are used.
                        if (currentPaymentMethod.Id > 0)
                        {
                            var customerPaymentPKs = from customerPayment in dataContext.CustomerPayments
                                                     where customerPayment.CustomerFK == criteria.Customer.Id
                                                     && customerPayment.PaymentMethodFK == currentPaymentMethod.Id
                                                     select customerPayment.CustomerPaymentPK;

                            queryable = from generalLedgerDetail in queryable
                                        where generalLedgerDetail.CustomerPaymentFK != null
                                        && customerPaymentPKs.Distinct().Contains((int)generalLedgerDetail.CustomerPaymentFK)
                                        select generalLedgerDetail;
                        }
                        else
                        {
                            var customerPaymentPKs = from customerPayment in dataContext.CustomerPayments
                                                     where customerPayment.CustomerFK == criteria.Customer.Id                                                    
                                                     select customerPayment.CustomerPaymentPK;

                            queryable = from generalLedgerDetail in queryable
                                        where generalLedgerDetail.CustomerPaymentFK != null
                                        && customerPaymentPKs.Distinct().Contains((int)generalLedgerDetail.CustomerPaymentFK)                                        
                                        select generalLedgerDetail;
                        }
                        break;
                    default:

                        // Any other show type combines all four link kinds: payments, deposits,
                        // journal entries and aging invoices.
                        var customerDepositFKs2 = from customerDepositLine in dataContext.CustomerDepositLines
                                                 where customerDepositLine.CustomerFK == criteria.Customer.Id
                                                 select customerDepositLine.CustomerDepositFK;

                        var generalJournalEntryFKs2 = from generalJournalEntryLine in dataContext.GeneralJournalEntryLines
                                                     where generalJournalEntryLine.PartyFK == criteria.Customer.Id
                                                     select generalJournalEntryLine.GeneralJournalEntryFK;

                        var customerPaymentPKs2 = from customerPayment in dataContext.CustomerPayments
                                                 where customerPayment.CustomerFK == criteria.Customer.Id
                                                 select customerPayment.CustomerPaymentPK;

                        var customerAgingInvoiceFKs2 = from customerAging in dataContext.CustomerAgings
                                                      where customerAging.CustomerFK == criteria.Customer.Id
                                                      select customerAging.InvoiceFK;

                        // Unlike the payments-and-credits branch, this query does not exclude rows
                        // that carry an apply key or a line key. It also adds invoice-linked rows.
                        queryable = from generalLedgerDetail in queryable
                                    where
                                    (generalLedgerDetail.CustomerPaymentFK != null
                                    && customerPaymentPKs2.Contains((int)generalLedgerDetail.CustomerPaymentFK))
                                    ||
                                    (generalLedgerDetail.CustomerDepositFK != null
                                    && customerDepositFKs2.Distinct().Contains((int)generalLedgerDetail.CustomerDepositFK))
                                    ||
                                    (generalLedgerDetail.GeneralJournalEntryFK != null
                                    && generalJournalEntryFKs2.Distinct().Contains((int)generalLedgerDetail.GeneralJournalEntryFK))
                                    ||
                                    (generalLedgerDetail.InvoiceFK != null
                                    && customerAgingInvoiceFKs2.Distinct().Contains((int)generalLedgerDetail.InvoiceFK))

                                    select generalLedgerDetail;
                        break;

                }

                // This filter applies after whichever branch ran. The account and its type are
                // null-checked before the code test, and dates run from fromDate inclusive to the
                // adjusted toDate exclusive.
                queryable = from generalLedgerDetail in queryable
                            where
                            generalLedgerDetail.GeneralLedgerAccount != null
                            && generalLedgerDetail.GeneralLedgerAccount.GeneralLedgerAccountType != null
                            && generalLedgerDetail.GeneralLedgerAccount.GeneralLedgerAccountType.Code == "002"
                            && generalLedgerDetail.DateStamp >= fromDate
                            && generalLedgerDetail.DateStamp < toDate
                            select generalLedgerDetail;

                // Newest entries come first. Rows with the same date stamp have no further sort
                // key, so the order among them is not fixed.
                queryable = from generalLedgerDetail in queryable
                            orderby generalLedgerDetail.DateStamp descending

                            select generalLedgerDetail;

                // Only here does the composed query run. Until this point, the subqueries and
                // filters are just expression trees translated together into one SQL statement.
                list = queryable.ToList();
            }

            // This is the materialized list from ToList, and it may be empty when nothing matches.
            // Its entities are not tracked by any context.
            return list;
        }

    }
}
