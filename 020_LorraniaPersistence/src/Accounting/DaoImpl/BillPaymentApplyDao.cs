/*
 * Reads BillPaymentApply rows through LINQ to SQL, filtered either by the bill payment key or by
 * the bill payment check key, and returns them as lists sorted by the due date of each row's
 * SupplierAging. The constructor builds the eager-load rules once with SetupLoadOptions(null), and
 * every finder applies them to a fresh data context before running its query. Each finder compiles
 * its LINQ query on first use and stores it in a static property, so later calls on any instance
 * skip translation. Results are materialized inside the using block, so callers get plain lists
 * that do not need an open context.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using CysaVio;
using Lorrania.Persistence.Accounting.Dao;

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    /// <summary>
    ///  This object is the data access object class for the BillPaymentApply object.
    /// </summary>
    public class BillPaymentApplyDao : BaseDao<BillPaymentApply>, IBillPaymentApplyDao
    {
        /// <summary>
        /// Static, so shared by all instances; null until FindByBillPaymentId first runs, then it
        /// holds the compiled query for later calls.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IOrderedQueryable<BillPaymentApply>> FindByBillPaymentIdCompiledQuery { get; set; }
        /// <summary>
        /// Filled by FindCheckUseByBillPaymentId, which stores its compiled ordered query through
        /// this IQueryable-typed property.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<BillPaymentApply>> FindCheckUseByBillPaymentIdCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, IOrderedQueryable<BillPaymentApply>> FindByBillPaymentCheckIdCompiledQuery { get; set; }

        /// <summary>
        ///  This is the empty constructor for the BillPaymentApplyDao class.
        /// </summary>
        public BillPaymentApplyDao()
        {
            // Passing null selects the branch that eager-loads all five associations, so by
            // default each row arrives with its supplier aging, that aging's party and receiving,
            // and both general ledger accounts.
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// This method setups the load options when querying the bill payment apply data.
        /// </summary>
        /// <returns>the load options </returns>
        public DataLoadOptions SetupLoadOptions(BillPaymentApplyDataLoadOptions loadOptions)
        {
            var options = new DataLoadOptions();

            // With options supplied, only the flags set true add a rule; for example, setting only
            // PartyLoadWithSupplierAging registers SupplierAging.Party but not
            // BillPaymentApply.SupplierAging, so the party is fetched eagerly only when a supplier
            // aging is itself loaded.
            if (loadOptions != null)
            {
                if (loadOptions.SupplierAgingLoadWithBillPaymentApply)
                {
                    options.LoadWith<BillPaymentApply>(billPaymentApply1 => billPaymentApply1.SupplierAging);
                }
                if (loadOptions.PartyLoadWithSupplierAging)
                {
                    options.LoadWith<SupplierAging>(supplierAging1 => supplierAging1.Party);
                }
                if (loadOptions.PurchaseOrderReceivingLoadWithSupplierAging)
                {
                    options.LoadWith<SupplierAging>(supplierAging1 => supplierAging1.PurchaseOrderReceiving);
                }
                if (loadOptions.ExpenseAccountLoadWithBillPaymentApply)
                {
                    // The expense flag maps to GeneralLedgerAccount1, while the discount flag
                    // below maps to GeneralLedgerAccount.
                    options.LoadWith<BillPaymentApply>(billPaymentApply1 => billPaymentApply1.GeneralLedgerAccount1);
                }
                if (loadOptions.DiscountAccountLoadWithBillPaymentApply)
                {
                    options.LoadWith<BillPaymentApply>(billPaymentApply1 => billPaymentApply1.GeneralLedgerAccount);
                }
            }
            else
            {
                options.LoadWith<BillPaymentApply>(billPaymentApply1 => billPaymentApply1.SupplierAging);
                options.LoadWith<SupplierAging>(supplierAging1 => supplierAging1.Party);
                options.LoadWith<SupplierAging>(supplierAging1 => supplierAging1.PurchaseOrderReceiving);
                options.LoadWith<BillPaymentApply>(billPaymentApply1 => billPaymentApply1.GeneralLedgerAccount1);
                options.LoadWith<BillPaymentApply>(billPaymentApply1 => billPaymentApply1.GeneralLedgerAccount);
            }
            return options;
        }

        /// <summary>
        /// This method queries the bill payment apply by bill payment id.
        /// </summary>
        /// <returns>the bill payment apply found</returns>
        public List<BillPaymentApply> FindByBillPaymentId(int id)
        {
            List<BillPaymentApply> result = null;
            // The query is built only while the static property is still null; later calls reuse
            // the stored delegate and only supply a context and an id.
            if (FindByBillPaymentIdCompiledQuery == null)
            {

                FindByBillPaymentIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IOrderedQueryable<BillPaymentApply>>(
                     ((dataContext1, id1) =>
                     (from billPaymentApply1 in dataContext1.BillPaymentApplies

                      where billPaymentApply1.BillPaymentFK == id1
                      select billPaymentApply1).OrderBy(billPaymentApply => billPaymentApply.SupplierAging.DueDate)

                     ));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Tracking is turned off because the rows are only read here, so the context does
                // not record changes to the returned objects.
                dataContext.ObjectTrackingEnabled = false;
                // Load options are set before the query executes, since LINQ to SQL does not
                // accept load options on a context once it has run a query.
                dataContext.LoadOptions = LoadOptions;
                // The int id converts to the int? parameter; ToList runs the query now, while the
                // context is still open, and yields an empty list when no row matches.
                result = FindByBillPaymentIdCompiledQuery(dataContext, id).ToList();
            }
            return result;
        }

        /// <summary>
        /// This method queries the bill payment apply by bill payment id.
        /// </summary>
        /// <returns>the bill payment apply found</returns>
        public List<BillPaymentApply> FindCheckUseByBillPaymentId(int id)
        {
            List<BillPaymentApply> result = null;
            if (FindCheckUseByBillPaymentIdCompiledQuery == null)
            {
                // Same query as FindByBillPaymentId with one more condition that keeps only rows
                // that have a bill payment check key.
                FindCheckUseByBillPaymentIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IOrderedQueryable<BillPaymentApply>>(
                    ((dataContext1, id1) =>
                     (from billPaymentApply1 in dataContext1.BillPaymentApplies

                      where billPaymentApply1.BillPaymentFK == id1
                      && billPaymentApply1.BillPaymentCheckFK != null
                      select billPaymentApply1).OrderBy(billPaymentApply => billPaymentApply.SupplierAging.DueDate)

                    ));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                result = FindCheckUseByBillPaymentIdCompiledQuery(dataContext, id).ToList();
            }
            return result;
        }

        /// <summary>
        /// This method queries the bill payment apply by bill payment check id.
        /// </summary>
        /// <returns>the bill payment apply found</returns>
        public List<BillPaymentApply> FindByBillPaymentCheckId(int id)
        {
            List<BillPaymentApply> result = null;
            if (FindByBillPaymentCheckIdCompiledQuery == null)
            {

                // Filters on the check key instead of the bill payment key, still ordered by the
                // supplier aging due date.
                FindByBillPaymentCheckIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IOrderedQueryable<BillPaymentApply>>(
                     ((dataContext1, id1) =>
                     (from billPaymentApply1 in dataContext1.BillPaymentApplies

                      where billPaymentApply1.BillPaymentCheckFK == id1
                      select billPaymentApply1).OrderBy(billPaymentApply => billPaymentApply.SupplierAging.DueDate)

                     ));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // As in the other finders, the list is built before the context is disposed at the
                // end of the using block.
                result = FindByBillPaymentCheckIdCompiledQuery(dataContext, id).ToList();
            }
            return result;
        }
    }
}
