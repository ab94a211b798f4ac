/*
 * Runs two hand-written SQL reports over GeneralLedgerDetail and returns each as a DataTable
 * filled through a SqlDataAdapter. FindTransactionByCriteria lists individual ledger lines, each
 * with a localized transaction type, document number, account label, party name, memo, and
 * per-account opening and closing balances. It filters by date range and by optional lists of
 * account ids and account type codes. FindTrialBalanceByCriteria nets the amounts of each account
 * over the same kind of date range and splits the result into Debit or Credit columns. Both return
 * null without querying when either date is missing, open a fresh connection per call, close it in
 * a finally block, and let exceptions reach the caller.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.Resources;

#endregion Developer Defined Using

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class GeneralLedgerDetailDao : BaseDao<GeneralLedgerDetail>, IGeneralLedgerDetailDao
    {
        public DataTable FindTransactionByCriteria(GeneralLedgerDetailSearchCriteria criteria)
        {
            // Stays null when a date is missing, so callers must check for null before reading
            // rows.
            DataTable dataTable = null;

            #region Validations & Variables

            // validation
            if (!criteria.FromDate.HasValue ||
                !criteria.ToDate.HasValue)
                return dataTable;

            DateTime fromDate = criteria.FromDate.Value;
            DateTime toDate = criteria.ToDate.Value;
            // ToDate is moved one day forward and later truncated by .Date, and the query uses
            // DateStamp < @ToDate, so the whole ToDate day is included. For example, a ToDate of
            // day D at 14:00 becomes day D+1 at 14:00, then midnight of D+1, which keeps every
            // DateStamp on day D. FromDate is also cut to midnight, so its whole day is included
            // too.
            toDate = toDate.AddDays(1);

            // set query parameters
            List<SqlParameter> parameters = new List<SqlParameter>();
            // @FromDate and @ToDate serve both the WHERE range and the balance subqueries, so
            // changing either one changes both meanings.
            parameters.Add(new SqlParameter("@FromDate", SqlDbType.DateTime) { Value = fromDate.Date });
            parameters.Add(new SqlParameter("@ToDate", SqlDbType.DateTime) { Value = toDate.Date });
            // Each label parameter carries the GUI text that the TransactionType CASE returns; the
            // ?? fallback sends an empty string instead of null, since a SqlParameter whose Value
            // is null is not sent with the command.
            parameters.Add(new SqlParameter("@GeneralJournalEntryText", SqlDbType.NVarChar) { Value = LorraniaGUILanguage.GetGUIText("Common", "GeneralJournalEntry") ?? string.Empty });
            parameters.Add(new SqlParameter("@BillPaymentText", SqlDbType.NVarChar) { Value = LorraniaGUILanguage.GetGUIText("Common", "BillPayment") ?? string.Empty });
            parameters.Add(new SqlParameter("@CustomerDepositText", SqlDbType.NVarChar) { Value = LorraniaGUILanguage.GetGUIText("Common", "CustomerDeposit") ?? string.Empty });
            parameters.Add(new SqlParameter("@CustomerPaymentText", SqlDbType.NVarChar) { Value = LorraniaGUILanguage.GetGUIText("Common", "CustomerPayment") ?? string.Empty });
            parameters.Add(new SqlParameter("@UnappliedPaymentText", SqlDbType.NVarChar) { Value = LorraniaGUILanguage.GetGUIText("Common", "UnappliedPayment") ?? string.Empty });
            parameters.Add(new SqlParameter("@PurchaseOrderReceivingText", SqlDbType.NVarChar) { Value = LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderReceiving") ?? string.Empty });
            parameters.Add(new SqlParameter("@InvoiceText", SqlDbType.NVarChar) { Value = LorraniaGUILanguage.GetGUIText("Common", "Invoice") ?? string.Empty });

            // set where condition
            string whereCondition = "((GeneralLedgerDetail.CustomerPaymentTypeFK IS NULL) OR ((GeneralLedgerDetail.CustomerPaymentTypeFK IS NOT NULL) AND (GeneralLedgerDetail.CustomerPaymentTypeFK <> (SELECT TOP 1 CustomerPaymentType.CustomerPaymentTypePK FROM CustomerPaymentType WHERE (CustomerPaymentType.Code = '002'))))) AND (GeneralLedgerDetail.DateStamp >= @FromDate AND GeneralLedgerDetail.DateStamp < @ToDate)";
            // The base condition keeps rows whose CustomerPaymentTypeFK is null or differs from
            // the first CustomerPaymentType with Code '002', inside the half-open date range. A
            // null IdList or CodeList adds nothing, and an empty one adds nothing either because
            // its joined text stays empty.
            if (criteria.IdList != null)
            {
                string idLogicalCondition = string.Empty;
                int idListCount = criteria.IdList.Count;
                for (int i = 0; i < idListCount; i++)
                {
                    int id = criteria.IdList[i];

                    if (idLogicalCondition.Length > 0)
                        idLogicalCondition = idLogicalCondition + " OR ";

                    // Ids are ints written straight into the SQL text and OR-joined. For example,
                    // IdList [5, 9] appends AND ((GeneralLedgerDetail.GeneralLedgerAccountFK = 5)
                    // OR (GeneralLedgerDetail.GeneralLedgerAccountFK = 9)). The id group and the
                    // code group are ANDed, so a row must match both when both are given.
                    idLogicalCondition = idLogicalCondition + "(GeneralLedgerDetail.GeneralLedgerAccountFK = " + id + ")";
                }

                // The extra parentheses keep the OR chain from escaping the base condition:
                // without them, A AND x OR y would read as (A AND x) OR y.
                if (idLogicalCondition.Length > 0)
                    whereCondition = whereCondition + " AND (" + idLogicalCondition + ")";
            }
            if (criteria.CodeList != null)
            {
                string codeLogicalCondition = string.Empty;
                int codeListCount = criteria.CodeList.Count;
                for (int i = 0; i < codeListCount; i++)
                {
                    string code = criteria.CodeList[i];

                    if (codeLogicalCondition.Length > 0)
                        codeLogicalCondition = codeLogicalCondition + " OR ";

                    // Codes go through numbered parameters @Code0, @Code1 and so on, built from
                    // the loop index so every name is unique within this command; a null code is
                    // sent as an empty string.
                    string parameterName = "@Code" + i;
                    parameters.Add(new SqlParameter(parameterName, SqlDbType.NVarChar) { Value = code ?? string.Empty });
                    codeLogicalCondition = codeLogicalCondition + "(GeneralLedgerAccountType.Code = " + parameterName + ")";
                }

                if (codeLogicalCondition.Length > 0)
                    whereCondition = whereCondition + " AND (" + codeLogicalCondition + ")";
            }

            // set sql string
            string sqlString = "SELECT " +
                                "GeneralLedgerDetail.GeneralJournalEntryFK AS [GeneralJournalEntryFK], " +
                                "GeneralLedgerDetail.BillPaymentFK AS [BillPaymentFK], " +
                                "GeneralLedgerDetail.CustomerDepositFK AS [CustomerDepositFK], " +
                                "GeneralLedgerDetail.CustomerPaymentFK AS [CustomerPaymentFK], " +
                                "GeneralLedgerDetail.CustomerPaymentTypeFK AS [CustomerPaymentTypeFK], " +
                                "GeneralLedgerDetail.PurchaseOrderReceivingFK AS [PurchaseOrderReceivingFK], " +
                                "GeneralLedgerDetail.InvoiceFK AS [InvoiceFK], " +
                                "GeneralLedgerDetail.DateStamp AS [Date], " +
                                "CASE " +
                                "WHEN GeneralLedgerDetail.GeneralJournalEntryFK IS NOT NULL " +
                                "THEN @GeneralJournalEntryText " +
                                "WHEN GeneralLedgerDetail.BillPaymentFK IS NOT NULL " +
                                "THEN @BillPaymentText " +
                                "WHEN GeneralLedgerDetail.CustomerDepositFK IS NOT NULL " +
                                "THEN @CustomerDepositText " +
                                "WHEN GeneralLedgerDetail.CustomerPaymentFK IS NOT NULL " +
                                "THEN (CASE " +
                                        "WHEN (GeneralLedgerDetail.CustomerPaymentTypeFK IS NULL) OR ((GeneralLedgerDetail.CustomerPaymentTypeFK IS NOT NULL) AND (GeneralLedgerDetail.CustomerPaymentTypeFK <> (SELECT TOP 1 CustomerPaymentType.CustomerPaymentTypePK FROM CustomerPaymentType WHERE (CustomerPaymentType.Code = '002')))) " +
                                        "THEN @CustomerPaymentText " +
                                        "ELSE @UnappliedPaymentText " +
                                        "END) " +
                                "WHEN GeneralLedgerDetail.PurchaseOrderReceivingFK IS NOT NULL " +
                                "THEN @PurchaseOrderReceivingText " +
                                "WHEN GeneralLedgerDetail.InvoiceFK IS NOT NULL " +
                                "THEN @InvoiceText " +
                                "END AS [TransactionType], " +
                                "CASE " +
                                "WHEN GeneralLedgerDetail.GeneralJournalEntryFK IS NOT NULL " +
                                "THEN GeneralJournalEntry.GeneralJournalEntryNumber " +
                                "WHEN GeneralLedgerDetail.BillPaymentApplyFK IS NOT NULL " +
                                "THEN BillPaymentCheck.CheckNumber " +
                                "WHEN GeneralLedgerDetail.CustomerDepositFK IS NOT NULL " +
                                "THEN CustomerDeposit.CustomerDepositPK " +
                                "WHEN GeneralLedgerDetail.CustomerPaymentFK IS NOT NULL " +
                                "THEN CustomerPayment.CustomerPaymentPK " +
                                "WHEN GeneralLedgerDetail.PurchaseOrderReceivingFK IS NOT NULL " +
                                "THEN PurchaseOrderReceiving.PurchaseOrderNumber " +
                                "WHEN GeneralLedgerDetail.InvoiceFK IS NOT NULL " +
                                "THEN Invoice.InvoiceNumber " +
                                "END AS [TransactionNumber], " +
                                "CASE " +
                                "WHEN (GeneralLedgerAccount.AccountNumber IS NULL) OR ((GeneralLedgerAccount.AccountNumber IS NOT NULL) AND (LEN(GeneralLedgerAccount.AccountNumber) = 0)) " +
                                "THEN GeneralLedgerAccount.Description " +
                                "WHEN (GeneralLedgerAccount.Description IS NULL) OR ((GeneralLedgerAccount.Description IS NOT NULL) AND (LEN(GeneralLedgerAccount.Description) = 0)) " +
                                "THEN GeneralLedgerAccount.AccountNumber " +
                                "ELSE GeneralLedgerAccount.AccountNumber + ' - ' + GeneralLedgerAccount.Description " +
                                "END AS [Account], " +
                                "CASE " +
                                "WHEN GeneralLedgerDetail.BillPaymentApplyFK IS NOT NULL " +
                                "THEN (SELECT Party.Name FROM Party WHERE (Party.PartyPK = (SELECT TOP 1 SupplierAging.SupplierFK FROM SupplierAging WHERE SupplierAging.SupplierAgingPK = (SELECT TOP 1 BillPaymentApply.SupplierAgingFK FROM BillPaymentApply WHERE (BillPaymentApply.BillPaymentApplyPK = GeneralLedgerDetail.BillPaymentApplyFK))))) " +
                                "WHEN GeneralLedgerDetail.CustomerDepositLineFK IS NOT NULL " +
                                "THEN (SELECT Party.Name FROM Party WHERE (Party.PartyPK = (SELECT CustomerDepositLine.CustomerFK FROM CustomerDepositLine WHERE (CustomerDepositLine.CustomerDepositLinePK = GeneralLedgerDetail.CustomerDepositLineFK)))) " +
                                "WHEN GeneralLedgerDetail.CustomerPaymentFK IS NOT NULL " +
                                "THEN (SELECT Party.Name FROM Party WHERE (Party.PartyPK = (SELECT CustomerPayment.CustomerFK FROM CustomerPayment WHERE (CustomerPayment.CustomerPaymentPK = GeneralLedgerDetail.CustomerPaymentFK)))) " +
                                "WHEN GeneralLedgerDetail.PurchaseOrderReceivingFK IS NOT NULL " +
                                "THEN (SELECT Party.Name FROM Party WHERE (Party.PartyPK = (SELECT PurchaseOrderReceiving.SupplierFK FROM PurchaseOrderReceiving WHERE (PurchaseOrderReceiving.PurchaseOrderReceivingPK = GeneralLedgerDetail.PurchaseOrderReceivingFK)))) " +
                                "WHEN GeneralLedgerDetail.InvoiceFK IS NOT NULL " +
                                "THEN (SELECT Party.Name FROM Party WHERE (Party.PartyPK = (SELECT Invoice.CustomerFK FROM Invoice WHERE (Invoice.InvoicePK = GeneralLedgerDetail.InvoiceFK)))) " +
                                "END AS [Party], " +
                                "CASE " +
                                "WHEN GeneralLedgerDetail.GeneralJournalEntryLineFK IS NOT NULL " +
                                "THEN GeneralJournalEntryLine.Memo " +
                                "WHEN GeneralLedgerDetail.BillPaymentFK IS NOT NULL " +
                                "THEN BillPayment.ReferenceNumber " +
                                "WHEN GeneralLedgerDetail.CustomerDepositFK IS NOT NULL " +
                                "THEN CustomerDeposit.Memo " +
                                "WHEN GeneralLedgerDetail.CustomerPaymentFK IS NOT NULL " +
                                "THEN CustomerPayment.Memo " +
                                "WHEN GeneralLedgerDetail.PurchaseOrderReceivingFK IS NOT NULL " +
                                "THEN PurchaseOrderReceiving.InvoiceNumber " +
                                "WHEN GeneralLedgerDetail.InvoiceFK IS NOT NULL " +
                                "THEN Invoice.PurchaseOrderNumber " +
                                "END AS [Memo], " +
                                "GeneralLedgerDetail.Amount AS [Amount], " +
                                "(SELECT ISNULL(SUM(GeneralLedgerSummaryTotal.Amount), 0) FROM GeneralLedgerSummaryTotal WHERE ((GeneralLedgerSummaryTotal.GeneralLedgerAccountFK = GeneralLedgerDetail.GeneralLedgerAccountFK) AND (GeneralLedgerSummaryTotal.DateStamp < @FromDate))) AS [BeginBalance], " +
                                "0.0 AS [Balance], " +
                                "(SELECT ISNULL(SUM(GeneralLedgerSummaryTotal.Amount), 0) FROM GeneralLedgerSummaryTotal WHERE ((GeneralLedgerSummaryTotal.GeneralLedgerAccountFK = GeneralLedgerDetail.GeneralLedgerAccountFK) AND (GeneralLedgerSummaryTotal.DateStamp < @ToDate))) AS [EndingBalance] " +
                                "FROM ((((((((((((GeneralLedgerDetail " +
                                "LEFT JOIN GeneralLedgerAccount ON GeneralLedgerAccount.GeneralLedgerAccountPK = GeneralLedgerDetail.GeneralLedgerAccountFK) " +
                                "LEFT JOIN GeneralLedgerAccountType ON GeneralLedgerAccountType.GeneralLedgerAccountTypePK = GeneralLedgerAccount.GeneralLedgerAccountTypeFK) " +
                                "LEFT JOIN Invoice ON Invoice.InvoicePK = GeneralLedgerDetail.InvoiceFK) " +
                                "LEFT JOIN PurchaseOrderReceiving ON PurchaseOrderReceiving.PurchaseOrderReceivingPK = GeneralLedgerDetail.PurchaseOrderReceivingFK) " +
                                "LEFT JOIN CustomerPayment ON CustomerPayment.CustomerPaymentPK = GeneralLedgerDetail.CustomerPaymentFK) " +
                                "LEFT JOIN CustomerPaymentApply ON CustomerPaymentApply.CustomerPaymentApplyPK = GeneralLedgerDetail.CustomerPaymentApplyFK) " +
                                "LEFT JOIN CustomerDeposit ON CustomerDeposit.CustomerDepositPK = GeneralLedgerDetail.CustomerDepositFK) " +
                                "LEFT JOIN CustomerDepositLine ON CustomerDepositLine.CustomerDepositLinePK = GeneralLedgerDetail.CustomerDepositLineFK) " +
                                "LEFT JOIN GeneralJournalEntry ON GeneralJournalEntry.GeneralJournalEntryPK = GeneralLedgerDetail.GeneralJournalEntryFK) " +
                                "LEFT JOIN GeneralJournalEntryLine ON GeneralJournalEntryLine.GeneralJournalEntryLinePK = GeneralLedgerDetail.GeneralJournalEntryLineFK) " +
                                "LEFT JOIN BillPayment ON BillPayment.BillPaymentPK = GeneralLedgerDetail.BillPaymentFK) " +
                                "LEFT JOIN BillPaymentApply ON BillPaymentApply.BillPaymentApplyPK = GeneralLedgerDetail.BillPaymentApplyFK) " +
                                "LEFT JOIN BillPaymentCheck ON BillPaymentCheck.BillPaymentCheckPK = BillPaymentApply.BillPaymentCheckFK " +
                                "WHERE (" + whereCondition + ")";

            #endregion Validations & Variables

            #region SQL Statement

            // The Account column is the account number alone when the description is null or
            // empty, the description alone when the number is, and otherwise "number -
            // description". BeginBalance sums GeneralLedgerSummaryTotal for the row's account
            // before @FromDate, and EndingBalance sums it before @ToDate, the day after ToDate. An
            // account with no earlier totals gets 0 through ISNULL. Balance is returned as 0.0 for
            // every row, and nothing in this method computes it.
            SqlConnection connection = null;
            SqlCommand command = null;
            SqlDataAdapter dataAdapter = null;
            // Each call opens a new connection. The finally block disposes the adapter and command
            // and closes the connection whether Fill succeeds or throws; there is no catch, so SQL
            // errors reach the caller.
            try
            {
                connection = new SqlConnection(Config.GetDBConnectionString());
                connection.Open();

                command = new SqlCommand(sqlString, connection);
                // AddRange attaches the labels, the dates and any @Code parameters collected
                // above; every parameter name used in the SQL text must be in this list.
                command.Parameters.AddRange(parameters.ToArray());

                dataAdapter = new SqlDataAdapter(command);
                dataTable = new DataTable();
                // Fill creates one column per SELECT alias, so callers read fields such as
                // TransactionType, Account and EndingBalance by those names.
                dataAdapter.Fill(dataTable);
            }
            finally
            {
                if (dataAdapter != null)
                    dataAdapter.Dispose();
                if (command != null)
                    command.Dispose();
                // Close runs only when Open succeeded.
                if (connection != null &&
                    connection.State == ConnectionState.Open)
                    connection.Close();
            }

            #endregion SQL Statement

            // Null only when a date was missing; otherwise a table, possibly with no rows.
            return dataTable;
        }

        /// <summary>
        /// Produces one row per ledger account with its net movement in the date range. Lines with
        /// a zero Amount are filtered out before grouping, and SUM(ISNULL(Amount, 0)) nets each
        /// group. For example, amounts 100 and -30 give 70, shown as Debit 70 with Credit NULL;
        /// amounts of -50 alone give Credit 50 with Debit NULL; a net of exactly zero leaves both
        /// NULL. The GROUP BY repeats the whole Account CASE expression because SQL Server requires
        /// every non-aggregated select expression to appear in the grouping.
        /// </summary>
        public DataTable FindTrialBalanceByCriteria(GeneralLedgerDetailSearchCriteria criteria)
        {
            DataTable dataTable = null;

            #region Validations & Variables

            // validation
            if (!criteria.FromDate.HasValue ||
                !criteria.ToDate.HasValue)
                return dataTable;

            DateTime fromDate = criteria.FromDate.Value;
            DateTime toDate = criteria.ToDate.Value;
            // Same end-of-range handling as the transaction search: the day after ToDate,
            // truncated to midnight, is the exclusive upper bound, so the whole ToDate day counts.
            toDate = toDate.AddDays(1);

            // set where condition
            string whereCondition = "(Amount <> 0) AND (GeneralLedgerDetail.DateStamp >= @FromDate AND GeneralLedgerDetail.DateStamp < @ToDate)";

            // set sql string
            string sqlString = "SELECT " +
                                "GeneralLedgerAccount.GeneralLedgerAccountPK AS [GeneralLedgerAccountPK], " +
                                "(CASE " +
                                "WHEN (GeneralLedgerAccount.AccountNumber IS NULL) OR ((GeneralLedgerAccount.AccountNumber IS NOT NULL) AND (LEN(GeneralLedgerAccount.AccountNumber) = 0)) " +
                                "THEN GeneralLedgerAccount.Description " +
                                "WHEN (GeneralLedgerAccount.Description IS NULL) OR ((GeneralLedgerAccount.Description IS NOT NULL) AND (LEN(GeneralLedgerAccount.Description) = 0)) " +
                                "THEN GeneralLedgerAccount.AccountNumber " +
                                "ELSE GeneralLedgerAccount.AccountNumber + ' - ' + GeneralLedgerAccount.Description " +
                                "END) AS [Account], " +
                                "CASE " +
                                "WHEN SUM(ISNULL(GeneralLedgerDetail.Amount, 0)) > 0 " +
                                "THEN SUM(ISNULL(GeneralLedgerDetail.Amount, 0)) " +
                                "ELSE NULL " +
                                "END AS [Debit], " +
                                "CASE " +
                                "WHEN SUM(ISNULL(GeneralLedgerDetail.Amount, 0)) < 0 " +
                                "THEN -SUM(ISNULL(GeneralLedgerDetail.Amount, 0)) " +
                                "ELSE NULL " +
                                "END AS [Credit] " +
                                "FROM GeneralLedgerDetail " +
                                "LEFT JOIN GeneralLedgerAccount ON GeneralLedgerAccount.GeneralLedgerAccountPK = GeneralLedgerDetail.GeneralLedgerAccountFK " +
                                "WHERE (" + whereCondition + ") " +
                                "GROUP BY GeneralLedgerAccount.GeneralLedgerAccountPK, (CASE WHEN (GeneralLedgerAccount.AccountNumber IS NULL) OR ((GeneralLedgerAccount.AccountNumber IS NOT NULL) AND (LEN(GeneralLedgerAccount.AccountNumber) = 0)) THEN GeneralLedgerAccount.Description WHEN (GeneralLedgerAccount.Description IS NULL) OR ((GeneralLedgerAccount.Description IS NOT NULL) AND (LEN(GeneralLedgerAccount.Description) = 0)) THEN GeneralLedgerAccount.AccountNumber ELSE GeneralLedgerAccount.AccountNumber + ' - ' + GeneralLedgerAccount.Description END)";

            #endregion Validations & Variables

            #region SQL Statement

            // Same connection lifetime as in the transaction search; exceptions propagate after
            // cleanup.
            SqlConnection connection = null;
            SqlCommand command = null;
            SqlDataAdapter dataAdapter = null;
            try
            {
                connection = new SqlConnection(Config.GetDBConnectionString());
                connection.Open();

                // Only the two date parameters are needed here, so they go straight onto the
                // command instead of through a list.
                command = new SqlCommand(sqlString, connection);
                command.Parameters.Add(new SqlParameter("@FromDate", SqlDbType.DateTime) { Value = fromDate.Date });
                command.Parameters.Add(new SqlParameter("@ToDate", SqlDbType.DateTime) { Value = toDate.Date });

                dataAdapter = new SqlDataAdapter(command);
                dataTable = new DataTable();
                // Ledger lines with no matching account row fall into one group whose
                // GeneralLedgerAccountPK and Account are NULL.
                dataAdapter.Fill(dataTable);
            }
            finally
            {
                if (dataAdapter != null)
                    dataAdapter.Dispose();
                if (command != null)
                    command.Dispose();
                if (connection != null &&
                    connection.State == ConnectionState.Open)
                    connection.Close();
            }

            #endregion SQL Statement

            return dataTable;
        }
    }
}
