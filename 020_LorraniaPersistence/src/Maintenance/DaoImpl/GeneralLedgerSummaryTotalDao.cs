/*
 * Reads general ledger summary totals in two ways. FindByGeneralLedgerAccountId runs a LINQ to SQL
 * query that is compiled once into the shared static property and reused by every instance. It
 * eagerly loads the account through the options the constructor builds with SetupLoadOptions.
 * FindBalanceByCriteria instead builds a raw SQL statement: it cuts the requested date range into
 * monthly, four-month or yearly buckets and emits one summed column and one date filter per
 * bucket. It then fills a DataTable over a new SqlConnection. Both methods open their own context
 * or connection and dispose it before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.Utilities;
using System.Data.Linq;
using System.Data;
using Lorrania.BusinessObjects.Enums;
using static Lorrania.BusinessObjects.Enums.AccountingDictionary;
using System.Data.SqlClient;
using Lorrania.Persistence.MaintenanceParameters;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// This is the GeneralLedgerSummaryTotal Data Access Object Implementation.
    /// <para>This object utilizes the <see cref="GeneralLedgerSummaryTotal"/> object as the base class for the <see cref="Lorrania.Persistence.Maintenance.Dao.IGeneralLedgerSummaryTotalDao"/> interface.</para>
    /// <para>Override methods from the BaseDao class are started with the 'O' prefix that stands for override.</para>	
    /// </summary>
    /// <seealso cref="GeneralLedgerSummaryTotal"/>
    /// <seealso cref="BaseDao"/>
    /// <seealso cref="DaoFactory"/>
    /// <seealso cref="Persistence.Maintenance.Dao.IGeneralLedgerSummaryTotalDao"/>
    public class GeneralLedgerSummaryTotalDao : BaseDao<GeneralLedgerSummaryTotal>, Persistence.Maintenance.Dao.IGeneralLedgerSummaryTotalDao
    {
        #region defaults

        /// <summary>
        /// Compiled query var to get the items by search criteria
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<GeneralLedgerSummaryTotal>> FindByGeneralLedgerAccountIdCompiledQuery { get; set; }

        #endregion defaults

        #region constructors

        /// <summary>
        /// Creates a new instance 
        /// </summary>
        public GeneralLedgerSummaryTotalDao()
        {
            // Passing null makes SetupLoadOptions eagerly load the GeneralLedgerAccount, so every
            // query this instance runs brings each total's account with it.
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion constructors

        #region methods

        /// <summary>
        /// Method used to set up possible load options used when loading a general ledger summary total entity.
        /// </summary>
        /// <param name="loadOptions">GeneralLedgerSummaryTotal options to be loaded</param>
        /// <returns>DataLoadOptions with all the possible composed options to load</returns>
        public DataLoadOptions SetupLoadOptions(GeneralLedgerSummaryTotalDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptionsReturn = new DataLoadOptions();

            // A null options object means load everything. A non-null one loads only the flagged
            // association, so an options object with the flag off yields empty load options.
            if (loadOptions != null)
            {
                if (loadOptions.GeneralLedgerAccountLoadWithGeneralLedgerSummaryTotal)
                {
                    dataLoadOptionsReturn.LoadWith<GeneralLedgerSummaryTotal>(generalLedgerSummaryTotal1 => generalLedgerSummaryTotal1.GeneralLedgerAccount);
                }
            }
            else
            {
                dataLoadOptionsReturn.LoadWith<GeneralLedgerSummaryTotal>(generalLedgerSummaryTotal1 => generalLedgerSummaryTotal1.GeneralLedgerAccount);
            }

            return dataLoadOptionsReturn;
        }

        /// <summary>
        /// This is the FindByGeneralLedgerAccountId method implementation
        /// </summary>
        /// <param name="id"><see cref="GeneralLedgerAccount"/> id</param>
        /// <returns>List of <see cref="GeneralLedgerSummaryTotal"/> objects that belongs to a general ledger account id</returns>
        public List<GeneralLedgerSummaryTotal> FindByGeneralLedgerAccountId(int id)
        {
            List<GeneralLedgerSummaryTotal> item = null;

            // The property is static, so the query is compiled on the first call from any instance
            // and reused afterwards. Its parameter is int?, so the int id is lifted when passed
            // in.
            if (FindByGeneralLedgerAccountIdCompiledQuery == null)
            {
                FindByGeneralLedgerAccountIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<GeneralLedgerSummaryTotal>>(
                    (dataContext1, id1) => dataContext1.GeneralLedgerSummaryTotals
                        .Where(generalLedgerSummaryTotal1 => generalLedgerSummaryTotal1.GeneralLedgerAccountFK == id1)
                        .Select(generalLedgerSummaryTotal => generalLedgerSummaryTotal));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Tracking is off because the totals are only read and leave the context when it
                // is disposed. LoadOptions must be assigned before the first query runs on this
                // context.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // Rows are ordered by DateStamp ascending and materialized with ToList inside the
                // using block, because the query cannot run once the context is disposed. An
                // account with no totals yields an empty list, not null.
                item = FindByGeneralLedgerAccountIdCompiledQuery(dataContext, id).OrderBy(generalLedgerSummaryTotal => generalLedgerSummaryTotal.DateStamp).ToList();
            }
            return item;
        }

        /// <summary>
        /// This method runs the GeneralLedgerSummaryBalanceSql stored procedure to get back the general ledger account totals by date range and each month value for the balance report.
        /// </summary>
        /// <param name="criteria">GeneralLedgerSummaryTotalSearchCriteria object</param>
        /// <returns>DataTable with the information brought back by the SQL statement</returns>
        public DataTable FindBalanceByCriteria(GeneralLedgerSummaryTotalSearchCriteria criteria)
        {
            DataTable dtReturnTable = null;
            // All three criteria are required. If any is null, no SQL runs and the method returns
            // null.
            if (criteria.FromDate != null && criteria.ToDate != null && criteria.Show != null)
            {
                DateTime dFrom = (DateTime)criteria.FromDate;
                DateTime dTo = (DateTime)criteria.ToDate;
                CompanyBalanceSheetReportShowEnum eShow = (CompanyBalanceSheetReportShowEnum)criteria.Show;

                string strSqlColumns = string.Empty;
                string strDatesWhere = string.Empty;
                DateTime dStart;
                DateTime dEnd;
                // Each case walks from dFrom to dTo in buckets. A bucket ends on the day before
                // the date one, four or twelve months after the first of its starting month,
                // clipped to dTo. The next bucket starts the following day. Every bucket adds a
                // summed column and an OR'd date range.
                switch (eShow)
                {
                    //Monthly
                    case (CompanyBalanceSheetReportShowEnum.Monthly):
                        dStart = dFrom;
                        while (dStart <= dTo)
                        {
                            // Example: a range from the 15th of one month to the 10th of the month
                            // two later gives three buckets. They are the 15th to the end of the
                            // first month, the whole second month, then the 1st to the 10th of the
                            // third, clipped by the check below.
                            dEnd = new DateTime(dStart.Year, dStart.Month, 1).AddMonths(1).AddDays(-1);
                            //last month?
                            if (dEnd > dTo)
                            {
                                dEnd = dTo;
                            }						
                            //add column
                            if (strSqlColumns.Length > 0)
                            {
                                // Separators go only before the second and later entries, so
                                // neither the column list nor the OR chain starts with a comma or
                                // OR.
                                strSqlColumns += ", ";
                            }
                            if (strDatesWhere.Length > 0)
                            {
                                strDatesWhere += " OR ";
                            }
                            // This is a correlated subquery summing Amount for the outer row's
                            // account within the bucket, and ISNULL turns a bucket with no rows
                            // into 0. The column is named after the bucket's end date formatted
                            // with the current culture, so code reading columns by name must
                            // format dates the same way.
                            strSqlColumns += "(SELECT ISNULL(SUM(GeneralLedgerSummaryTotal.Amount), 0) FROM GeneralLedgerSummaryTotal WHERE ((GeneralLedgerSummaryTotal.GeneralLedgerAccountFK = GeneralLedgerAccount.GeneralLedgerAccountPK) AND (GeneralLedgerSummaryTotal.DateStamp >= '" + dStart.ToString("yyyy-MM-dd") + "') AND (GeneralLedgerSummaryTotal.DateStamp <= '" + dEnd.ToString("yyyy-MM-dd") + "'))) AS [" + dEnd.ToString("MMM/dd/yyyy") + "]";
                            // Both bounds are inclusive and written as yyyy-MM-dd literals. The
                            // OR'd ranges later decide which accounts appear at all.
                            strDatesWhere += "((GeneralLedgerSummaryTotal.DateStamp >= '" + dStart.ToString("yyyy-MM-dd") + "') AND (GeneralLedgerSummaryTotal.DateStamp <= '" + dEnd.ToString("yyyy-MM-dd") + "'))";

                            //next start month
                            dStart = dEnd.AddDays(1);
                        }

                        break;
                    //every 4 months
                    case (CompanyBalanceSheetReportShowEnum.FourMonths):

                        dStart = dFrom;
                        while (dStart <= dTo)
                        {
                            // Starting on the 15th, the first bucket runs to the last day of the
                            // third month after the start month, so it is shorter than four
                            // months. Later buckets start on a 1st and span four full months
                            // unless clipped.
                            dEnd = new DateTime(dStart.Year, dStart.Month, 1).AddMonths(4).AddDays(-1);
                            //last month?
                            if (dEnd > dTo)
                            {
                                dEnd = dTo;
                            }
                            //add column
                            if (strSqlColumns.Length > 0)
                            {
                                strSqlColumns += ", ";
                            }
                            if (strDatesWhere.Length > 0)
                            {
                                strDatesWhere += " OR ";
                            }
                            strSqlColumns += "(SELECT ISNULL(SUM(GeneralLedgerSummaryTotal.Amount), 0) FROM GeneralLedgerSummaryTotal WHERE ((GeneralLedgerSummaryTotal.GeneralLedgerAccountFK = GeneralLedgerAccount.GeneralLedgerAccountPK) AND (GeneralLedgerSummaryTotal.DateStamp >= '" + dStart.ToString("yyyy-MM-dd") + "') AND (GeneralLedgerSummaryTotal.DateStamp <= '" + dEnd.ToString("yyyy-MM-dd") + "'))) AS [" + dEnd.ToString("MMM/dd/yyyy") + "]";
                            strDatesWhere += "((GeneralLedgerSummaryTotal.DateStamp >= '" + dStart.ToString("yyyy-MM-dd") + "') AND (GeneralLedgerSummaryTotal.DateStamp <= '" + dEnd.ToString("yyyy-MM-dd") + "'))";

                            //next start month
                            dStart = dEnd.AddDays(1);
                        }

                        break;
                    //every year one column per year for the years selected
                    case (CompanyBalanceSheetReportShowEnum.Yearly):

                        dStart = dFrom;
                        while (dStart <= dTo)
                        {
                            // Years run from the first of the starting month, not from January. A
                            // range beginning in March gets buckets from March to the end of the
                            // following February.
                            dEnd = new DateTime(dStart.Year, dStart.Month, 1).AddYears(1).AddDays(-1);
                            //last month?
                            if (dEnd > dTo)
                            {
                                dEnd = dTo;
                            }		
                            //add column
                            if (strSqlColumns.Length > 0)
                            {
                                strSqlColumns += ", ";
                            }
                            if (strDatesWhere.Length > 0)
                            {
                                strDatesWhere += " OR ";
                            }
                            strSqlColumns += "(SELECT ISNULL(SUM(GeneralLedgerSummaryTotal.Amount), 0) FROM GeneralLedgerSummaryTotal WHERE ((GeneralLedgerSummaryTotal.GeneralLedgerAccountFK = GeneralLedgerAccount.GeneralLedgerAccountPK) AND (GeneralLedgerSummaryTotal.DateStamp >= '" + dStart.ToString("yyyy-MM-dd") + "') AND (GeneralLedgerSummaryTotal.DateStamp <= '" + dEnd.ToString("yyyy-MM-dd") + "'))) AS [" + dEnd.ToString("MMM/dd/yyyy") + "]";
                            strDatesWhere += "((GeneralLedgerSummaryTotal.DateStamp >= '" + dStart.ToString("yyyy-MM-dd") + "') AND (GeneralLedgerSummaryTotal.DateStamp <= '" + dEnd.ToString("yyyy-MM-dd") + "'))";

                            //next start month
                            dStart = dEnd.AddDays(1);
                        }

                        break;
                    // An unrecognized Show value leaves both strings empty, which the check below
                    // turns into a null result.
                    default:
                        break;
                }

                // Also reached when FromDate is after ToDate, because no loop iteration runs and
                // no columns are produced.
                if (strSqlColumns.Length == 0)
                {
                    return dtReturnTable;
                }

                // For the account label, a null or empty number shows the description, a null or
                // empty description shows the number, otherwise it shows "number - description".
                // The LEFT JOIN keeps accounts without a type, with a null AccountTypeCode. The
                // WHERE keeps only accounts having at least one total inside some bucket.
                string strSQLCmd = "SELECT GeneralLedgerAccount.GeneralLedgerAccountPK AS [GeneralLedgerAccountPK], " +
                                                "GeneralLedgerAccount.SubAccountOfFK AS [SubAccountOfFK], " +
                                                "GeneralLedgerAccountType.Code AS [AccountTypeCode], " +
                                                "CASE WHEN (GeneralLedgerAccount.AccountNumber IS NULL) OR ((GeneralLedgerAccount.AccountNumber IS NOT NULL) AND (LEN(GeneralLedgerAccount.AccountNumber) = 0)) THEN GeneralLedgerAccount.Description WHEN (GeneralLedgerAccount.Description IS NULL) OR ((GeneralLedgerAccount.Description IS NOT NULL) AND (LEN(GeneralLedgerAccount.Description) = 0)) THEN GeneralLedgerAccount.AccountNumber ELSE GeneralLedgerAccount.AccountNumber  + ' - ' + GeneralLedgerAccount.Description END AS [Account], " + strSqlColumns + " " +
                                           "FROM (GeneralLedgerAccount LEFT JOIN GeneralLedgerAccountType ON GeneralLedgerAccountType.GeneralLedgerAccountTypePK = GeneralLedgerAccount.GeneralLedgerAccountTypeFK) " +
                                           "WHERE (GeneralLedgerAccount.GeneralLedgerAccountPK IN (SELECT GeneralLedgerSummaryTotal.GeneralLedgerAccountFK FROM GeneralLedgerSummaryTotal WHERE (" + strDatesWhere + ")))";
                // The using blocks dispose the connection, command and adapter. Any SQL or
                // connection error propagates to the caller rather than being caught here.
                using (SqlConnection sqlCon = new SqlConnection(Config.GetDBConnectionString()))
                {
                    sqlCon.Open();
                    using (SqlCommand cmdSql = new SqlCommand(strSQLCmd, sqlCon))
                    {
                        using (SqlDataAdapter sqlDA = new SqlDataAdapter(cmdSql))
                        {
                            DataTable dt = new DataTable();
                            // The table holds the four fixed columns followed by one column per
                            // bucket in date order.
                            sqlDA.Fill(dt);

                            dtReturnTable = dt;
                        }
                    }
                }
            }
            return dtReturnTable;
        }

        #endregion methods
    }
}
