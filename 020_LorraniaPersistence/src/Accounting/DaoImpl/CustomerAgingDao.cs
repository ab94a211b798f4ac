/*
 * Reads customer aging rows and builds aged-receivable reports from them. Entity lookups go
 * through LINQ to SQL compiled queries that are held in static properties, compiled on first use
 * and then reused by every instance. The summary and detail reports instead build raw SQL text and
 * fill a DataTable through SqlClient. Both reports rebuild each open balance as of a start date:
 * they subtract the payments, discounts and credits posted up to that date from the gross amount.
 * They then place each row into a due-date bucket whose width and span come from the search
 * criteria.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Collections.Generic;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Persistence.AccountingParameters;

using System.Data;
using System.Data.SqlClient;

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    /// <summary>
    /// Data access for CustomerAging rows, split between typed entity queries and ad hoc DataTable
    /// reports.
    /// </summary>
    public class CustomerAgingDao : BaseDao<CustomerAging>, ICustomerAgingDao
    {
        #region Compiled Query

        #region Find

        /// <summary>
        /// Filters aging rows by customer key alone, with no paid or balance test.
        /// </summary>
        public static Func<LorraniaDataContext, Int32?, IQueryable<CustomerAging>>
            FindByCustomerIdCompiledQuery { get; set; }

        /// <summary>
        /// Returns unpaid invoice rows that still have a balance, oldest due date first.
        /// </summary>
        public static Func<LorraniaDataContext, Int32?, IOrderedQueryable<CustomerAging>>
            FindDueByCustomerIdCompiledQuery { get; set; }

        /// <summary>
        /// Returns rows whose net and applied amounts differ, so negative balances count as open
        /// too.
        /// </summary>
        public static Func<LorraniaDataContext, IQueryable<CustomerAging>>
            FindOpenBalanceCompiledQuery { get; set; }

        public static Func<LorraniaDataContext, IQueryable<CustomerAging>>
            FindUnpaidCompiledQuery { get; set; }

        #endregion // Find

        #endregion // Compiled Query

        #region Construction

        /// <summary>
        /// Passing null makes SetupLoadOptions eager-load all four associations, so every plain
        /// Find call returns rows with their party, division, invoice and term already loaded.
        /// </summary>
        public CustomerAgingDao()
        {
            this.LoadOptions = SetupLoadOptions(null);
        }

        #endregion // Construction

        #region Compile Function

        /// <summary>
        /// Warms up one named query ahead of time, and only once: a name already in the inherited
        /// list is skipped.
        /// </summary>
        public override void CompileFunction(string functionName)
        {
            var name = CompiledFunctionNameList.Where(
                functionName1 => functionName1 == functionName).FirstOrDefault();

            if (name == null)
            {
                // Running the finder with customer id -1 forces its query to compile, and also
                // sends one query to the database. The name is recorded only after that call
                // returns, so a failed warm-up can be retried later.
                if (functionName == nameof(FindByCustomerId))
                {
                    FindByCustomerId(-1);
                    CompiledFunctionNameList.Add(functionName);
                    return;
                }
                else if (functionName == nameof(FindDueByCustomerId))
                {
                    FindDueByCustomerId(-1);
                    CompiledFunctionNameList.Add(functionName);
                    return;
                }
                // Any name this class does not handle is passed to the base implementation.
                base.CompileFunction(functionName);
            }
        }

        #endregion // Compile Function

        #region Setup Load Options

        /// <summary>
        /// Builds eager-load rules for the aging row's party, division, invoice and term
        /// associations.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(CustomerAgingDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            // With an options object, only the associations whose flags are true are loaded.
            // Without one, all four are loaded.
            if (loadOptions != null)
            {
                if (loadOptions.CustomerLoadWithCustomerAging)
                    dataLoadOptions.LoadWith<CustomerAging>(customerAging1 => customerAging1.Party);

                if (loadOptions.DivisionLoadWithCustomerAging)
                    dataLoadOptions.LoadWith<CustomerAging>(customerAging1 => customerAging1.Division);

                if (loadOptions.InvoiceLoadWithCustomerAging)
                    dataLoadOptions.LoadWith<CustomerAging>(customerAging1 => customerAging1.Invoice);

                if (loadOptions.TermLoadWithCustomerAging)
                    dataLoadOptions.LoadWith<CustomerAging>(customerAging1 => customerAging1.Term);
            }
            else
            {
                dataLoadOptions.LoadWith<CustomerAging>(customerAging1 => customerAging1.Party);
                dataLoadOptions.LoadWith<CustomerAging>(customerAging1 => customerAging1.Division);
                dataLoadOptions.LoadWith<CustomerAging>(customerAging1 => customerAging1.Invoice);
                dataLoadOptions.LoadWith<CustomerAging>(customerAging1 => customerAging1.Term);
            }

            return dataLoadOptions;
        }

        #endregion // Setup Load Options

        #region Find

        /// <summary>
        /// Compiles the query on the first call and caches it in the static property. Each call
        /// then runs it on a fresh data context and materialises the results into a list before the
        /// context is disposed.
        /// </summary>
        public List<CustomerAging> FindByCustomerId(int id)
        {
            List<CustomerAging> result = null;

            if (FindByCustomerIdCompiledQuery == null)
            {
                FindByCustomerIdCompiledQuery =
                    CompiledQuery.Compile<LorraniaDataContext, Int32?, IQueryable<CustomerAging>>(
                        (dataContext1, id1) =>
                            from customerAging in dataContext1.CustomerAgings.Where(
                                customerAging1 => customerAging1.CustomerFK == id1)
                            select customerAging);
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Tracking is turned off because the rows are only read. The instance's load
                // options are applied before the query runs so the related entities come back with
                // each row.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                result = FindByCustomerIdCompiledQuery(dataContext, id).ToList();
                return result;
            }
        }

        /// <summary>
        /// Uses the same compile-once, fresh-context pattern as FindByCustomerId.
        /// </summary>
        public List<CustomerAging> FindDueByCustomerId(int id)
        {
            List<CustomerAging> result = null;

            if (FindDueByCustomerIdCompiledQuery == null)
            {
                // A row counts as due only if it is tied to an invoice, is not flagged paid and
                // has a net amount above its applied amount. For example, net 100 with 100 applied
                // is excluded, while net 100 with 40 applied is kept.
                FindDueByCustomerIdCompiledQuery =
                    CompiledQuery.Compile<LorraniaDataContext, Int32?, IOrderedQueryable<CustomerAging>>(
                        (dataContext1, id1) =>
                            (from customerAging in dataContext1.CustomerAgings.Where(
                                customerAging1 => customerAging1.CustomerFK == id1
                                    && customerAging1.InvoiceFK != null
                                    && customerAging1.Paid == false
                                    && customerAging1.NetAmount > customerAging1.AppliedAmount)
                             select customerAging)
                            .OrderBy(customerAging1 => customerAging1.DueDate));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                result = FindDueByCustomerIdCompiledQuery(dataContext, id).ToList();
                return result;
            }
        }

        /// <summary>
        /// Takes no customer filter and scans every aging row.
        /// </summary>
        public List<CustomerAging> FindOpenBalance()
        {
            List<CustomerAging> result = null;

            if (FindOpenBalanceCompiledQuery == null)
            {
                // The test uses "not equal to zero", so overpaid rows with a negative remainder
                // are returned along with underpaid ones.
                FindOpenBalanceCompiledQuery =
                    CompiledQuery.Compile<LorraniaDataContext, IQueryable<CustomerAging>>(
                        dataContext1 =>
                            from customerAging in dataContext1.CustomerAgings.Where(
                                customerAging1 => customerAging1.NetAmount - customerAging1.AppliedAmount != 0m)
                            select customerAging);
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                result = FindOpenBalanceCompiledQuery(dataContext).ToList();
                return result;
            }
        }

        /// <summary>
        /// Selects every row whose Paid flag is not true, with no balance test.
        /// </summary>
        public List<CustomerAging> FindUnpaid()
        {
            List<CustomerAging> result = null;

            if (FindUnpaidCompiledQuery == null)
            {
                FindUnpaidCompiledQuery =
                    CompiledQuery.Compile<LorraniaDataContext, IQueryable<CustomerAging>>(
                        dataContext1 =>
                            from customerAging in dataContext1.CustomerAgings.Where(
                                customerAging1 => customerAging1.Paid != true)
                            select customerAging);
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                result = FindUnpaidCompiledQuery(dataContext).ToList();
                return result;
            }
        }

        #endregion // Find

        /// <summary>
        /// Returns one row per customer with aged balances as of StartDate. Columns are CustomerFK,
        /// Name, Current, one column per interval bucket, the over-Through bucket and Total.
        /// Returns null unless StartDate, Interval and Through are all set.
        /// </summary>
        public DataTable FindSummaryByCriteria(CustomerAgingSearchCriteria criteria)
        {
            DataTable result = null;

            if (criteria.StartDate != null && criteria.Interval != null && criteria.Through != null)
            {
                DateTime startDate = (DateTime)criteria.StartDate;
                int interval = (int)criteria.Interval;
                int through = (int)criteria.Through;

                // The column list starts with the grouping keys, which must match the GROUP BY
                // added below.
                string field = "CustomerFK, Name";

                if (field.Length > 0)
                    field += ", ";
                // Anything due on or after the start date counts as current.
                field += "ISNULL(SUM(CASE WHEN DueDate >= '" + startDate.ToString("yyyy-MM-dd") + "'" +
                    " THEN AmountDue ELSE 0 END), 0) AS [Current]";

                // This is the number of interval buckets, rounded up. For interval 30 and through
                // 100, the result is 3 + 1 = 4. An Interval of zero throws DivideByZeroException
                // here.
                int count = through / interval + ((through % interval == 0) ? 0 : 1);

                // The summary emits at most six bucket columns. The sixth one stretches to cover
                // everything up to Through.
                int iLimit = 6;
                for (var i = 0; i < count; i++)
                {
                    if (i >= iLimit)
                        break;

                    if (field.Length > 0)
                        field += ", ";

                    // Each bucket covers due dates from take days before the start date up to, but
                    // not including, skip days before it. The column is labelled skip+1 to take.
                    int skip = i * interval;
                    int take = interval;
                    // The first five buckets end at interval*(i+1). At i = 5, the end becomes
                    // interval*count. For interval 10 and through 100, count is 10, so the columns
                    // are 1-10 through 41-50 and then 51-100.
                    if (i < iLimit - 1)
                        take = take * (i + 1);
                    else
                        take = take * count;
                    // The last bucket is capped at Through. For interval 30 and through 100, the
                    // fourth bucket becomes 91-100 instead of 91-120.
                    if (take > through)
                        take = through;
                    field += "ISNULL(SUM(CASE WHEN DueDate >= '" + startDate.AddDays(-take).ToString("yyyy-MM-dd") +
                        "' AND DueDate < '" + startDate.AddDays(-skip).ToString("yyyy-MM-dd") + "'" +
                        " THEN AmountDue ELSE 0 END), 0) AS [" + (skip + 1) + "-" + take + "]";
                }

                if (field.Length > 0)
                    field += ", ";
                // Anything due more than Through days before the start date lands in the final
                // ">Through" column.
                field += "ISNULL(SUM(CASE WHEN DueDate < '" + startDate.AddDays(-through).ToString("yyyy-MM-dd") +
                    "' THEN AmountDue ELSE 0 END), 0) AS [>" + criteria.Through + "]";

                if (field.Length > 0)
                    field += ", ";
                field += "ISNULL(SUM(AmountDue), 0) AS [Total]";

                // The inner query treats payments posted before the day after StartDate as
                // applied, which includes StartDate itself. It keeps rows stamped on or before
                // StartDate that were unpaid or were paid on or after StartDate. The outer query
                // drops rows whose rebuilt amount due is zero.
                string sqlString = 
                    "SELECT " + field + 
                    " FROM (" +
                    "SELECT CA.CustomerFK AS [CustomerFK], CA.CustomerName AS [Name], CA.DueDate AS DueDate" +
                    ", (SELECT ISNULL(SUM(ISNULL(CPA.PaymentAmount, 0) + ISNULL(CPA.DiscountAmount, 0) + ISNULL(CPA.CreditAmount, 0)), 0)" +
                    " FROM CustomerPayment CP" +
                    " INNER JOIN CustomerPaymentApply CPA ON CP.CustomerPaymentPK = CPA.CustomerPaymentFK" +
                    " WHERE (CPA.CustomerAgingFK = CA.CustomerAgingPK)" +
                    " AND (CP.PostDate < '" + startDate.AddDays(1).ToString("yyyy-MM-dd") + "')) AS AppliedAmount" +
                    ", (SELECT ISNULL(CA.GrossAmount, 0) - ISNULL(SUM(ISNULL(CPA.PaymentAmount, 0) + ISNULL(CPA.DiscountAmount, 0) + ISNULL(CPA.CreditAmount, 0)), 0)" +
                    " FROM CustomerPayment CP" +
                    " INNER JOIN CustomerPaymentApply CPA ON CP.CustomerPaymentPK = CPA.CustomerPaymentFK" +
                    " WHERE (CPA.CustomerAgingFK = CA.CustomerAgingPK)" +
                    " AND (CP.PostDate < '" + startDate.AddDays(1).ToString("yyyy-MM-dd") + "')) AS AmountDue" +
                    " FROM CustomerAging CA" +
                    " WHERE (CA.DateStamp < '" + startDate.AddDays(1).ToString("yyyy-MM-dd") + "')" +
                    " AND ((CA.PaidDate IS NULL) OR ((CA.PaidDate IS NOT NULL) AND (CA.PaidDate >= '" + startDate.ToString("yyyy-MM-dd") + "')))" +
                    " ) AS CustomerAgingDetail" +
                    " WHERE (AmountDue <> 0)";

                // Sums each bucket per customer and orders the result alphabetically by name.
                sqlString += " GROUP BY CustomerFK, Name";

                sqlString += " ORDER BY Name";

                SqlConnection sqlConnection = null;

                SqlCommand sqlCommand = null;

                SqlDataAdapter sqlDataAdapter = null;

                // Exceptions from opening or filling propagate to the caller after the finally
                // block has released the adapter, the command and the connection.
                try
                {
                    sqlConnection = new SqlConnection(Config.GetDBConnectionString());

                    sqlConnection.Open();

                    sqlCommand = new SqlCommand(sqlString, sqlConnection);

                    sqlDataAdapter = new SqlDataAdapter(sqlCommand);

                    DataTable dataTable = new DataTable();

                    sqlDataAdapter.Fill(dataTable);

                    result = dataTable;
                }
                finally
                {
                    if (sqlDataAdapter != null)
                        sqlDataAdapter.Dispose();

                    if (sqlCommand != null)
                        sqlCommand.Dispose();

                    if (sqlConnection != null)
                    {
                        if (sqlConnection.State == ConnectionState.Open)
                            sqlConnection.Close();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the SQL from FindDetailSql and returns one DataTable row per aging entry. It
        /// returns null when that method returns null.
        /// </summary>
        public DataTable FindDetailByCriteria(CustomerAgingSearchCriteria criteria)
        {
            DataTable result = null;

            string sqlString = FindDetailSql(criteria);
            if (sqlString != null)
            {
                SqlConnection sqlConnection = null;

                SqlCommand sqlCommand = null;

                SqlDataAdapter sqlDataAdapter = null;

                try
                {
                    sqlConnection = new SqlConnection(Config.GetDBConnectionString());

                    sqlConnection.Open();

                    sqlCommand = new SqlCommand(sqlString, sqlConnection);

                    // @Range is always bound, as an empty string when Range is null. The SQL
                    // refers to it only when a specific range was requested.
                    sqlCommand.Parameters.AddWithValue("@Range", criteria.Range ?? string.Empty);

                    sqlDataAdapter = new SqlDataAdapter(sqlCommand);

                    DataTable dataTable = new DataTable();

                    sqlDataAdapter.Fill(dataTable);

                    result = dataTable;
                }
                finally
                {
                    if (sqlDataAdapter != null)
                        sqlDataAdapter.Dispose();

                    if (sqlCommand != null)
                        sqlCommand.Dispose();

                    if (sqlConnection != null)
                    {
                        if (sqlConnection.State == ConnectionState.Open)
                            sqlConnection.Close();
                    }
                }
            }

            return result;
        }

        /// <summary>The SQL that FindDetailByCriteria runs (with @Range); null without start date, interval and through.</summary>
        public static string FindDetailSql(CustomerAgingSearchCriteria criteria)
        {
            if (criteria.StartDate != null && criteria.Interval != null && criteria.Through != null)
            {
                DateTime startDate = (DateTime)criteria.StartDate;
                int interval = (int)criteria.Interval;
                int through = (int)criteria.Through;

                // Builds a CASE expression that maps a due date to the same labels the summary
                // columns use, such as Current, 1-30, 31-60 and >90.
                string field = "CASE";

                if (field.Length > 0)
                    field += " ";
                field += "WHEN DueDate >= '" + startDate.ToString("yyyy-MM-dd") + "' THEN 'Current'";

                // The bucket count is computed the same way as in the summary. A zero Interval
                // throws here too.
                int count = through / interval + ((through % interval == 0) ? 0 : 1);

                for (var i = 0; i < count; i++)
                {
                    if (field.Length > 0)
                        field += " ";

                    int skip = i * interval;
                    // Unlike the summary, this query has no six-bucket cap: each interval gets its
                    // own label. For interval 30 and through 75, the labels are 1-30, 31-60 and
                    // 61-75.
                    int take = Math.Min((i + 1) * interval, through);
                    field += "WHEN DueDate >= '" + startDate.AddDays(-take).ToString("yyyy-MM-dd") +
                        "' AND DueDate < '" + startDate.AddDays(-skip).ToString("yyyy-MM-dd") + "'" +
                        " THEN '" + (skip + 1) + "-" + take + "'";
                }

                if (field.Length > 0)
                    field += " ";
                field += "WHEN DueDate < '" + startDate.AddDays(-through).ToString("yyyy-MM-dd") +
                    "' THEN '>" + criteria.Through + "'";

                if (field.Length > 0)
                    field += " ";
                // Only a null DueDate matches no branch, so such a row gets a null Range.
                field += "ELSE NULL END";

                // Uses the same as-of-date rules as the summary: a stamp on or before StartDate,
                // unpaid or paid on or after StartDate, and a nonzero balance after the payments
                // posted by StartDate.
                string where = "(CA.DateStamp < '" + startDate.AddDays(1).ToString("yyyy-MM-dd")
                 + "') AND ((CA.PaidDate IS NULL) OR ((CA.PaidDate IS NOT NULL) AND (CA.PaidDate >= '" + startDate.ToString("yyyy-MM-dd")
                    + "'))) AND ((SELECT ISNULL(CA.GrossAmount, 0) - ISNULL(SUM(ISNULL(CPA.PaymentAmount, 0) + ISNULL(CPA.DiscountAmount, 0) + ISNULL(CPA.CreditAmount, 0)), 0)"
                    + " FROM CustomerPayment CP" 
                    + " INNER JOIN CustomerPaymentApply CPA ON CP.CustomerPaymentPK = CPA.CustomerPaymentFK"
                    + " WHERE (CPA.CustomerAgingFK = CA.CustomerAgingPK)"
                    + " AND (CP.PostDate < '" + startDate.AddDays(1).ToString("yyyy-MM-dd") + "')) <> 0)";

                // An optional customer filter; without it, every customer is included.
                if (criteria.Id != null)
                {
                    if (where.Length > 0)
                        where += " AND ";
                    where += "(CA.CustomerFK = " + (int)criteria.Id + ")";
                }

                // Repeating the whole CASE expression in the WHERE clause keeps only rows in the
                // requested bucket. "Total" and an empty value leave all buckets in.
                if (!string.IsNullOrEmpty(criteria.Range) && criteria.Range != "Total")
                {
                    if (where.Length > 0)
                        where += " AND ";
                    where += "(" + field + " = @Range)";
                }

                // The LEFT JOINs keep aging rows that have no term, invoice or journal line. Aging
                // is measured in days from the due date to the server's current date, and is set
                // only for invoice rows.
                string sqlString =
                    "SELECT " + field + " " +
                    " AS [Range], CA.DateStamp AS [Date], CA.InvoiceFK AS [InvoiceFK], CA.CustomerPaymentFK AS [CustomerPaymentFK], " +
                    " CASE WHEN CA.InvoiceFK IS NOT NULL THEN I.InvoiceNumber END AS [Number]," +
                    " I.PurchaseOrderNumber AS [PurchaseOrderName], CA.CustomerName AS [Name], T.Description AS [Term]," +
                    " CA.DueDate AS [DueDate], " +
                    " CASE WHEN CA.InvoiceFK IS NOT NULL THEN DATEDIFF(DAY, CA.DueDate, GETDATE()) ELSE NULL END AS [Aging]" +
                    ", (SELECT ISNULL(CA.GrossAmount, 0) - ISNULL(SUM(ISNULL(CPA.PaymentAmount, 0) + ISNULL(CPA.DiscountAmount, 0) + ISNULL(CPA.CreditAmount, 0)), 0)" +
                    " FROM CustomerPayment CP" +
                    " INNER JOIN CustomerPaymentApply CPA ON CP.CustomerPaymentPK = CPA.CustomerPaymentFK" +
                    " WHERE (CPA.CustomerAgingFK = CA.CustomerAgingPK)" +
                    " AND (CP.PostDate < '" + startDate.AddDays(1).ToString("yyyy-MM-dd") + "')) AS [OpenBalance]" +
                    ", GJEL.GeneralJournalEntryFK AS [GeneralJournalEntryFK]" +
                    " FROM CustomerAging CA" +
                    " LEFT JOIN Term T ON T.TermPK = CA.TermFK" +
                    " LEFT JOIN Invoice I ON I.InvoicePK = CA.InvoiceFK" +
                    " LEFT JOIN GeneralJournalEntryLine GJEL ON GJEL.GeneralJournalEntryLinePK = CA.GeneralJournalEntryLineFK" +
                    " WHERE (" + where + ")";

                return sqlString;
            }

            return null;
        }

        #region Functions of Invocation

        #region Compiled Query

        #region SalesSummary

        /// <summary>
        /// Open invoice rows for one customer, compiled once and shared by every instance through
        /// this static property.
        /// </summary>
        public static Func<LorraniaDataContext, Int32?,
            IQueryable<CustomerAging>> FindForCustomerSummaryCompiledQuery { get; set; }

        /// <summary>
        /// Load options that are built once, on the same first call that compiles the query above.
        /// </summary>
        public static DataLoadOptions FindForCustomerSummaryCompiledQueryLoadOptions { get; set; }

        #endregion // SalesSummary

        #endregion // Compiled Query

        #region SalesSummary

        /// <summary>
        /// Returns unpaid invoice rows for one party and applies its own cached load options rather
        /// than the instance's.
        /// </summary>
        public List<CustomerAging> FindForCustomerSummary(int partyID)
        {
            List<CustomerAging> result = null;

            if (FindForCustomerSummaryCompiledQuery == null)
            {
                // A non-null options object means that only associations whose flags are set on
                // this new instance get eager-loaded.
                CustomerAgingDataLoadOptions loadOptions = new CustomerAgingDataLoadOptions();
                
                FindForCustomerSummaryCompiledQueryLoadOptions = this.SetupLoadOptions(loadOptions);

                FindForCustomerSummaryCompiledQuery = 
                    CompiledQuery.Compile<LorraniaDataContext, Int32?, IQueryable<CustomerAging>>(
                        (dataContext1, partyID1) =>
                            from customerAging in dataContext1.CustomerAgings.Where(
                                customerAging1 => customerAging1.CustomerFK == partyID1
                                    && customerAging1.Paid == false
                                    && customerAging1.InvoiceFK != null)
                            select customerAging);
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                // The shared static options are used here so every call loads the same
                // associations.
                dataContext.LoadOptions = FindForCustomerSummaryCompiledQueryLoadOptions;

                result = FindForCustomerSummaryCompiledQuery(dataContext, partyID).ToList();
                return result;
            }
        }

        #endregion // SalesSummary

        #endregion // Functions of Invocation
    }
}
