/*
 * Lays out the account transaction report: division and date parameters, then one column per
 * transaction field.
 */
namespace Lorrania.Accounting.Report.Design
{
    /// <summary>Plain layout of the account transactions (AccountTransactionReport gives the rows of IGeneralLedgerDetailManager.FindTransactionByCriteria).</summary>
    public class AccountTransactionReport : AccountingReportLayout
    {
        public AccountTransactionReport() : base("ACCOUNT TRANSACTIONS")
        {
            AddDivisionAndDateParameters();
            // Arguments come in caption and field pairs; "{0:d}" gives a short date and "{0:n2}"
            // two decimals.
            AddColumns(PageHeader, Detail, "Account", "Account", "Type", "TransactionType", "Number", "TransactionNumber", "Date", "Date:{0:d}",
                "Name", "Party", "Memo", "Memo", "Amount", "Amount:{0:n2}", "Balance", "Balance:{0:n2}");
        }
    }
}
