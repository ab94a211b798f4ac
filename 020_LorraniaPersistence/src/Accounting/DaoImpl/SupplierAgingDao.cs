/*
 * Reads supplier aging records for the payables side, either as entity lists through cached LINQ
 * to SQL compiled queries or as aging-report DataTables built from raw SQL. The constructor stores
 * default load options, and each entity query copies them into its own non-tracking data context,
 * so the linked Party, Division, PurchaseOrderReceiving and Term come back with every row. The
 * compiled queries sit in static properties, are built on first use and are then shared by every
 * instance. The summary and detail reports split open balances into day ranges counted back from a
 * start date, using the same StartDate, Interval and Through criteria.
 */
using System;
using System.Linq;
using LinqKit;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.AccountingParameters;
using System.Collections.Generic;
using System.Transactions;
using Lorrania.Persistence.Accounting.Dao;
using System.Data.SqlClient;
using Lorrania.BusinessObjects.Utilities;
using System.Data;

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    /// <summary>
    /// The SupplierAging Dao.
    /// </summary>
    public class SupplierAgingDao : BaseDao<SupplierAging>, ISupplierAgingDao
    {
        /// <summary>
        /// Passing null selects the default branch, so a new instance eagerly loads all four
        /// associations until LoadOptions is replaced.
        /// </summary>
        public SupplierAgingDao()
        {
            //Setup basic loadoptions
            base.LoadOptions = SetupLoadOptions(null);
        }

        #region Not Generated
        /// <summary>
        /// Builds a new DataLoadOptions without assigning it to LoadOptions; the caller decides
        /// where it goes. When a flags object is given, each true flag adds one association and all
        /// false flags load none. When it is null, all four associations are loaded.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(SupplierAgingDataLoadOptions loadOptions)
        {
            DataLoadOptions loadOptionsObject = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.SupplierLoadWithSupplierAging)
                    loadOptionsObject.LoadWith<SupplierAging>(billAging1 => billAging1.Party);
                if (loadOptions.DivisionLoadWithSupplierAging)
                    loadOptionsObject.LoadWith<SupplierAging>(billAging1 => billAging1.Division);
                if (loadOptions.PurchaseOrderReceivingLoadWithSupplierAging)
                    loadOptionsObject.LoadWith<SupplierAging>(billAging1 => billAging1.PurchaseOrderReceiving);
                if (loadOptions.TermLoadWithSupplierAging)
                    loadOptionsObject.LoadWith<SupplierAging>(billAging1 => billAging1.Term);
            }
            else //Default
            {
                //Party
                loadOptionsObject.LoadWith<SupplierAging>(billAging1 => billAging1.Party);
                loadOptionsObject.LoadWith<SupplierAging>(billAging1 => billAging1.Division);
                loadOptionsObject.LoadWith<SupplierAging>(billAging1 => billAging1.PurchaseOrderReceiving);
                loadOptionsObject.LoadWith<SupplierAging>(billAging1 => billAging1.Term);
            }

            return loadOptionsObject;
        }
        #endregion

        #region Not Generated

        /// <summary>
        /// Null until the first FindDue call compiles it; because the setter is public and static,
        /// assigning it changes the query used by every instance.
        /// </summary>
        public static Func<LorraniaDataContext, IQueryable<SupplierAging>> FindDueCompiledQuery { get; set; }

        /// <summary>
        /// Find due Supplier aging.
        /// </summary>
        /// <returns>List of Supplier aging.</returns>
        public List<SupplierAging> FindDue()
        {
            List<SupplierAging> supplierAgings = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Rows are read-only snapshots, which lets LINQ to SQL skip change tracking;
                // LoadOptions must be set before any query runs on this context.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                // The compiled delegate takes the context as an argument, so the one compiled on
                // the first call is reused with later, separate contexts. It keeps non-credit rows
                // linked to a receiving whose net amount still exceeds the applied amount,
                // earliest due date first.
                if (FindDueCompiledQuery == null)
                    FindDueCompiledQuery = CompiledQuery.Compile(
                        (LorraniaDataContext dataContext1) =>
                            from supplierAging1 in (from supplierAging in dataContext1.SupplierAgings
                                                    where supplierAging.Credit != true &&
                                                          supplierAging.PurchaseOrderReceivingFK != null &&
                                                          supplierAging.NetAmount > supplierAging.AppliedAmount
                                                    select supplierAging)
                            orderby supplierAging1.DueDate
                            select supplierAging1);
                // ToList runs the query while the context is still open; a deferred query would
                // fail once the using block disposes it.
                supplierAgings = FindDueCompiledQuery(dataContext).ToList();
            }

            return supplierAgings;
        }

        #endregion

        #region Not Generated

        /// <summary>
        /// Declared with DateTime? so the compiled query takes a nullable parameter; the DateTime
        /// argument converts implicitly.
        /// </summary>
        public static Func<LorraniaDataContext, DateTime?, IQueryable<SupplierAging>> FindDueByDateCompiledQuery { get; set; }

        /// <summary>
        /// Find due Supplier aging.
        /// </summary>
        /// <returns>List of Supplier aging.</returns>
        public List<SupplierAging> FindDueByDate(DateTime date)
        {
            List<SupplierAging> supplierAgings = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                // Same filter as FindDue plus DueDate <= date, so a row due exactly at the given
                // value is included; the time part of date takes part in the comparison.
                if (FindDueByDateCompiledQuery == null)
                    FindDueByDateCompiledQuery = CompiledQuery.Compile(
                        (LorraniaDataContext dataContext1, DateTime? date1) =>
                            from supplierAging1 in (from supplierAging in dataContext1.SupplierAgings
                                                    where supplierAging.Credit != true &&
                                                          supplierAging.PurchaseOrderReceivingFK != null &&
                                                          supplierAging.NetAmount > supplierAging.AppliedAmount &&
                                                          supplierAging.DueDate <= date1
                                                    select supplierAging)
                            orderby supplierAging1.DueDate
                            select supplierAging1);
                supplierAgings = FindDueByDateCompiledQuery(dataContext, date).ToList();
            }

            return supplierAgings;
        }

        #endregion

        #region Not Generated

        /// <summary>
        /// Cached on the first FindCreditBySupplierId call and shared across instances like the
        /// other compiled queries.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<SupplierAging>> FindCreditBySupplierIdCompiledQuery { get; set; }

        /// <summary>
        /// FindCreditBySupplierId
        /// </summary>
        /// <returns>List of open credit Supplier aging of the supplier.</returns>
        public List<SupplierAging> FindCreditBySupplierId(int id)
        {
            List<SupplierAging> supplierAgings = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                // Keeps only credit rows of the given supplier that still have unapplied amount,
                // ordered by DateStamp so the oldest credit comes first.
                if (FindCreditBySupplierIdCompiledQuery == null)
                    FindCreditBySupplierIdCompiledQuery = CompiledQuery.Compile(
                        (LorraniaDataContext dataContext1, int? id1) =>
                            from supplierAging1 in (from supplierAging in dataContext1.SupplierAgings
                                                   where supplierAging.SupplierFK == id1 &&
                                                         supplierAging.Credit == true &&
                                                         supplierAging.NetAmount > supplierAging.AppliedAmount
                                                   select supplierAging)
                            orderby supplierAging1.DateStamp
                            select supplierAging1);
                supplierAgings = FindCreditBySupplierIdCompiledQuery(dataContext, id).ToList();
            }

            return supplierAgings;
        }

        #endregion

        #region Not Generated

        /// <summary>
        /// Cached on the first FindUnpaid call and shared across instances.
        /// </summary>
        public static Func<LorraniaDataContext, IQueryable<SupplierAging>> FindUnpaidCompiledQuery { get; set; }

        /// <summary>
        /// FindUnpaid Supplier aging
        /// </summary>
        /// <returns>List of unpaid Supplier aging.</returns>
        public List<SupplierAging> FindUnpaid()
        {
            List<SupplierAging> supplierAgings = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                // Filters on the Paid flag alone, with no amount comparison, and sets no ordering,
                // so row order is whatever the database returns.
                if (FindUnpaidCompiledQuery == null)
                    FindUnpaidCompiledQuery = CompiledQuery.Compile(
                        (LorraniaDataContext dataContext1) =>
                            from supplierAging in (from supplierAging1 in dataContext1.SupplierAgings
                                                   where supplierAging1.Paid != true &&
                                                         supplierAging1.Credit != true
                                                   select supplierAging1)
                            select supplierAging);
                supplierAgings = FindUnpaidCompiledQuery(dataContext).ToList();
            }

            return supplierAgings;
        }

        #endregion

        #region Not Generated

        /// <summary>
        /// Returns null unless StartDate, Interval and Through are all set; otherwise one row per
        /// supplier with the amount due as of the start date split into Current, day-range,
        /// older-than-Through and Total columns. criteria itself must not be null and Interval must
        /// be nonzero, or the bucket count division throws.
        /// </summary>
        public DataTable FindSummaryByCriteria(SupplierAgingSearchCriteria criteria)
        {
            DataTable dataTable = null;
            if ((criteria.StartDate != null) &&
                (criteria.Interval != null) &&
                (criteria.Through != null))
            { 
                DateTime startDate = criteria.StartDate.Value;
                int interval = criteria.Interval.Value;
                int through = criteria.Through.Value;
                

                #region Build query

                //Select
                string selectClause = "SupplierFK, Name";
                if (selectClause.Length > 0) selectClause += ", ";
                // Current covers items due on or after the start date; dates are written as
                // yyyy-MM-dd, so any time part of StartDate is dropped.
                selectClause += "ISNULL(SUM(CASE WHEN DueDate >= '" + startDate.ToString("yyyy-MM-dd") + "' THEN AmountDue ELSE 0 END), 0) AS [Current]";

                // Ceiling of Through / Interval: Through 90 with Interval 30 gives 3 buckets,
                // Through 100 with Interval 30 gives 3 + 1 = 4.
                int numberOfBuckets = (through / interval) + (((through % interval) == 0) ? 0 : 1);
                // Caps the report at six range columns; extra ranges are folded into the sixth.
                int maxBuckets = 6;

                for (int i = 0; i < numberOfBuckets; i++)
                {
                    if (i >= maxBuckets) break;

                    if (selectClause.Length > 0) selectClause += ", ";
                    // Bucket i covers days start+1 to end before the start date. The first five
                    // end at Interval*(i+1), and the sixth stretches to Interval*numberOfBuckets.
                    // Example: Interval 10 and Through 100 give 10 buckets, and i = 5 yields start
                    // 50, end 100, column "51-100".
                    int start = (i * interval);
                    int end = interval;
                    if (i < (maxBuckets - 1))
                        end = end * (i + 1);
                    else
                        end = end * numberOfBuckets;
                    // Clamps the last partial bucket: Interval 30 and Through 100 at i = 3 gives
                    // end 120, cut to 100, so the column is "91-100".
                    if (end > through) end = through;

                    // With Interval 30, the first bucket sums DueDate >= startDate-30 and <
                    // startDate as "1-30"; an item due exactly 30 days before falls here, and one
                    // due 31 days before falls in the next bucket.
                    selectClause += "ISNULL(SUM(CASE WHEN DueDate >= '" + startDate.AddDays(-end).ToString("yyyy-MM-dd") + "' AND DueDate < '" +
                                                startDate.AddDays(-start).ToString("yyyy-MM-dd") + "' THEN AmountDue ELSE 0 END), 0) AS [" +
                                                (start + 1) + "-" + end + "]";
                }

                if (selectClause.Length > 0) selectClause += ", ";
                // Everything due more than Through days before the start date; its lower bound
                // matches the upper bound of the last range, so no day is counted twice.
                selectClause += "ISNULL(SUM(CASE WHEN DueDate < '" + startDate.AddDays(-through).ToString("yyyy-MM-dd") +
                                "' THEN AmountDue ELSE 0 END), 0) AS [>" + criteria.Through + "]";

                if (selectClause.Length > 0) selectClause += ", ";
                // Total sums every AmountDue in the group, so it equals the sum of the Current,
                // range and older columns.
                selectClause += "ISNULL(SUM(AmountDue), 0) AS [Total]";

                // Per record, computes the amount due as of the start date: GrossAmount minus
                // payments, discounts and credits applied by bill payments posted on or before
                // that day (PostDate < start + 1 day). Only records stamped by the start date and
                // either unpaid or paid on or after it are included, so items settled before the
                // start date drop out.
                string innerSelect = @"SELECT SA.SupplierFK as [SupplierFK], SA.SupplierName as [Name], SA.DueDate as DueDate, " +
                                            "(SELECT ISNULL(SUM(ISNULL(BPA.PaymentAmount, 0) + ISNULL(BPA.DiscountAmount, 0) + ISNULL(BPA.CreditAmount, 0)), 0) " +
                                                "FROM BillPayment BP INNER JOIN BillPaymentApply BPA ON BP.BillPaymentPK = BPA.BillPaymentFK " +
                                                "WHERE (BPA.SupplierAgingFK = SA.SupplierAgingPK) AND (BP.PostDate < '" + startDate.AddDays(1).ToString("yyyy-MM-dd") + "')) AS AppliedAmount, " +
                                            "(SELECT ISNULL(SA.GrossAmount, 0) - ISNULL(SUM(ISNULL(BPA.PaymentAmount, 0) + ISNULL(BPA.DiscountAmount, 0) + ISNULL(BPA.CreditAmount, 0)), 0) " +
                                                "FROM BillPayment BP INNER JOIN BillPaymentApply BPA ON BP.BillPaymentPK = BPA.BillPaymentFK " +
                                                "WHERE (BPA.SupplierAgingFK = SA.SupplierAgingPK) AND (BP.PostDate < '" + startDate.AddDays(1).ToString("yyyy-MM-dd") + "')) AS AmountDue " +
                                            "FROM SupplierAging SA " +
                                            "WHERE (SA.DateStamp < '" + startDate.AddDays(1).ToString("yyyy-MM-dd") + "') AND " + 
		                                            "((SA.PaidDate IS NULL) OR " + 
		                                            "((SA.PaidDate IS NOT NULL) AND (SA.PaidDate >= '" + startDate.ToString("yyyy-MM-dd") + @"')))";

                //Assemble
                string statement =
                    "SELECT " + selectClause + " " +
                    "FROM (" + innerSelect + ") AS SupplierAgingDetail " +
                    "WHERE (AmountDue <> 0) " +
                    "GROUP BY SupplierFK, Name " +
                    "ORDER BY Name";
                #endregion

                // Resources are released manually in finally; if Open or Fill throws, the
                // exception propagates after cleanup and nothing is returned.
                SqlConnection conn = null;
                SqlCommand cmd = null;
                SqlDataAdapter adapter = null;
                try
                {
                    conn = new SqlConnection(Config.GetDBConnectionString());
                    conn.Open();
                    cmd = new SqlCommand(statement, conn);
                    adapter = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    dataTable = dt;
                }
                finally
                {
                    if (adapter != null) { adapter.Dispose(); }
                    if (cmd != null) { cmd.Dispose(); }
                    // Only an open connection is closed; a failed Open leaves it unopened and
                    // nothing to close.
                    if ((conn != null) && (conn.State == ConnectionState.Open)) { conn.Close(); }
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Same preconditions and null result as the summary, but returns one row per open record
        /// with its range label, date, receiving number, supplier, term, due date, aging days and
        /// open balance, optionally narrowed to one supplier and one range.
        /// </summary>
        public DataTable FindDetailByCriteria(SupplierAgingSearchCriteria criteria)
        {
            DataTable dataTable = null;
            if ((criteria.StartDate != null) &&
                (criteria.Interval != null) &&
                (criteria.Through != null))
            {
                DateTime startDate = criteria.StartDate.Value;
                int interval = criteria.Interval.Value;
                int through = criteria.Through.Value;

                #region Build query

                //Select
                string selectClause = "CASE";
                if (selectClause.Length > 0) selectClause += " ";
                // SQL CASE returns the first matching WHEN; the ranges are disjoint, so each due
                // date gets exactly one label.
                selectClause += "WHEN SA.DueDate >= '" + startDate.ToString("yyyy-MM-dd") + "' THEN 'Current'";

                // Unlike the summary there is no six-bucket cap; every bucket gets its own label.
                int numberOfBuckets = (through / interval) + (((through % interval) == 0) ? 0 : 1);

                for (int i = 0; i < numberOfBuckets; i++)
                {
                    if (selectClause.Length > 0) selectClause += " ";
                    int start = (i * interval);
                    // Interval 30 and Through 100 give labels 1-30, 31-60, 61-90 and 91-100; when
                    // there are at most six buckets these match the summary column names exactly.
                    int end = Math.Min((i+1) * interval, through);
                    selectClause += "WHEN SA.DueDate >= '" + startDate.AddDays(-end).ToString("yyyy-MM-dd") + "' AND SA.DueDate < '" +
                                                startDate.AddDays(-start).ToString("yyyy-MM-dd") + "' THEN '" +
                                                (start + 1) + "-" + end + "'";
                }

                if (selectClause.Length > 0) selectClause += " ";
                // The older-than label is built from criteria.Through, e.g. ">90", matching the
                // summary's last range column.
                selectClause += @"WHEN SA.DueDate < '" + startDate.AddDays(-through).ToString("yyyy-MM-dd") + "' THEN '>" + criteria.Through + @"'";

                if (selectClause.Length > 0) selectClause += " ";
                // A null DueDate matches no WHEN and gets a null Range.
                selectClause += "ELSE NULL END";

                // Mirrors the summary's inner filter: stamped by the start date, unpaid or paid on
                // or after it, and a nonzero balance as of the start date.
                string whereClause = "(SA.DateStamp < '" + startDate.AddDays(1).ToString("yyyy-MM-dd") + "') AND " +
                                        "((SA.PaidDate IS NULL) OR " +
                                        "((SA.PaidDate IS NOT NULL) AND (SA.PaidDate >= '" + startDate.ToString("yyyy-MM-dd") + @"'))) AND " +
                                        "((SELECT ISNULL(SA.GrossAmount, 0) - ISNULL(SUM(ISNULL(BPA.PaymentAmount, 0) + ISNULL(BPA.DiscountAmount, 0) + ISNULL(BPA.CreditAmount, 0)), 0) " +
                                            "FROM BillPayment BP INNER JOIN BillPaymentApply BPA ON BP.BillPaymentPK = BPA.BillPaymentFK " +
                                            "WHERE (BPA.SupplierAgingFK = SA.SupplierAgingPK) AND (BP.PostDate < '" + startDate.AddDays(1).ToString("yyyy-MM-dd") + "')) <> 0)";
                // Narrows the rows to one supplier when an Id is given.
                if (criteria.Id != null)
                {
                    if (whereClause.Length > 0) whereClause += " AND ";
                    whereClause += "(SA.SupplierFK = " + criteria.Id + ")";
                }

                bool filterByRange = false;
                // An empty Range or "Total" means all ranges. Otherwise the CASE expression is
                // repeated in WHERE, because a SELECT alias cannot be referenced there, and
                // compared to the @Range parameter, e.g. "1-30".
                if (!String.IsNullOrEmpty(criteria.Range) && (criteria.Range != "Total"))
                {
                    if (whereClause.Length > 0) whereClause += " AND ";
                    whereClause += "(" + selectClause + " = @Range)";
                    filterByRange = true;
                }

                //Assemble
                string statement = "SELECT " + selectClause + " " +
                                    "AS [Range], SA.DateStamp AS [Date], SA.PurchaseOrderReceivingFK AS [PurchaseOrderReceivingFK], POR.PurchaseOrderReceivingNumber AS [PurchaseOrderReceivingNumber], " +
                                        "SA.SupplierName AS [Name], T.Description AS [Term], SA.DueDate AS [DueDate], CASE WHEN SA.PurchaseOrderReceivingFK IS NOT NULL THEN DATEDIFF(DAY, SA.DueDate, GETDATE()) ELSE NULL END AS [Aging], " +
                                        "(SELECT ISNULL(SA.GrossAmount, 0) - ISNULL(SUM(ISNULL(BPA.PaymentAmount, 0) + ISNULL(BPA.DiscountAmount, 0) + ISNULL(BPA.CreditAmount, 0)), 0) " +
                                            "FROM BillPayment BP INNER JOIN BillPaymentApply BPA ON BP.BillPaymentPK = BPA.BillPaymentFK " +
                                            "WHERE (BPA.SupplierAgingFK = SA.SupplierAgingPK) AND (BP.PostDate < '" + startDate.AddDays(1).ToString("yyyy-MM-dd") + "')) AS [OpenBalance] " +
                                    "FROM SupplierAging SA LEFT JOIN Term T ON T.TermPK = SA.TermFK LEFT JOIN PurchaseOrderReceiving POR ON POR.PurchaseOrderReceivingPK = SA.PurchaseOrderReceivingFK " +
                                    "WHERE (" + whereClause + ")";
                #endregion

                SqlConnection conn = null;
                SqlCommand cmd = null;
                SqlDataAdapter adapter = null;
                try
                {
                    conn = new SqlConnection(Config.GetDBConnectionString());
                    conn.Open();
                    cmd = new SqlCommand(statement, conn);
                    // The parameter is added only when the WHERE clause references @Range.
                    if (filterByRange)
                        cmd.Parameters.AddWithValue("@Range", criteria.Range ?? String.Empty);
                    adapter = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    dataTable = dt;
                }
                finally
                {
                    if (adapter != null) { adapter.Dispose(); }
                    if (cmd != null) { cmd.Dispose(); }
                    if ((conn != null) && (conn.State == ConnectionState.Open)) { conn.Close(); }
                }
            }
            // Null when any of the three criteria was missing.
            return dataTable;
        }
        #endregion
    }
}
