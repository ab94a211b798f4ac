/*
 * Builds and shows a company balance sheet as a DevExpress report inside a query window, with date
 * columns that open transaction detail on double-click. SearchData asks the general ledger manager
 * for one row per account with one amount column per interval. It then adds any missing parent
 * accounts and appends total rows with negative ids, which DisplayResult and CreateReport select
 * through band filter strings. PrepareReport runs before printing and turns each template label
 * into one label per amount column. AddChildReport nests bands for sub-accounts as rows are
 * printed. The drill-down handlers read the interval and account back out of the generated label
 * and band names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using System.Windows.Forms;
using Lorrania.Accounting.UIManager;
using Lorrania.Accounting.Report.Design;

namespace Lorrania.Accounting
{
    public partial class CompanyBalanceSheetReport : LorraniaQueryWindowUserControl
    {
        #region Fields

        /// <summary>
        /// Obtained in Initialize from the manager factory; SearchData uses it to fetch the balance
        /// table.
        /// </summary>
        IGeneralLedgerSummaryTotalManager _generalLedgerSummaryTotalManager;

        /// <summary>
        /// One criteria object is kept for the life of the window. SearchData resets and refills it
        /// on each search. Its Show value is read later by both double-click handlers to choose the
        /// date window, and its ToDate becomes the ReportDate parameter, so these reflect the last
        /// search run rather than the current control values.
        /// </summary>
        GeneralLedgerSummaryTotalSearchCriteria _criteria = new GeneralLedgerSummaryTotalSearchCriteria();

        /// <summary>
        /// The table from the last search, shared by every report callback. Its DefaultView is used
        /// for sorting (SortData) and temporarily re-filtered by AddParentRow, AddChildReport and
        /// AddChildId, which each clear RowFilter again after use.
        /// </summary>
        DataTable _dataTable = null;

        /// <summary>
        /// Horizontal shift, in report units, applied to labels cloned for nested sub-account
        /// bands, so each deeper level is offset from its parent.
        /// </summary>
        int _indent = 10;

        #endregion
        
        #region Constructors

        public CompanyBalanceSheetReport()
        {
            InitializeComponent();
        }

        #endregion

        #region Initialization Data

        /// <summary>
        /// Both the manager and the report group code are assigned before base.Initialize runs.
        /// </summary>
        public override void Initialize()
        {
            _generalLedgerSummaryTotalManager = ManagerFactory.GetInstance().GetManager<IGeneralLedgerSummaryTotalManager>();

            ReportGroupCode = "061"; // Company Balance Sheet Report

            base.Initialize();
        }

        /// <summary>
        /// Fills both combo boxes before the base class loads its own control data.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadShowComboBox();
            LoadSortByComboBox();

            base.LoadControlsData();
        }

        /// <summary>
        /// Binds the Show options. The items are key/value pairs: the text shown is Value and
        /// SelectedValue is Key, and that key is what SearchData stores in the criteria Show field.
        /// IsProcessing is raised while binding so selection-changed handlers ignore the change.
        /// </summary>
        private void LoadShowComboBox()
        {
            IsProcessing = true;

            // Clearing ItemsSource first forces the combo to rebind even when the same dictionary
            // instance is assigned again.
            showComboBox.ItemsSource = null;
            showComboBox.ItemsSource = AccountingReportDictionary.CompanyBalanceSheetReportShow;
            showComboBox.DisplayMemberPath = "Value";
            showComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        /// <summary>
        /// Same binding pattern as the Show combo. SortData later reads the selected item's Value
        /// text, not its Key, to build the sort expression.
        /// </summary>
        private void LoadSortByComboBox()
        {
            IsProcessing = true;

            sortByComboBox.ItemsSource = null;
            sortByComboBox.ItemsSource = AccountingReportDictionary.CompanyBalanceSheetReportSortBy;
            sortByComboBox.DisplayMemberPath = "Value";
            sortByComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        /// <summary>
        /// Sets default inputs and then runs a first search at once, so the window opens with
        /// today's balance sheet already shown.
        /// </summary>
        protected override void SetupControls()
        {
            IsProcessing = true;

            dateDatePicker.Value = DateTime.Today;
            // Selects the first item when the list has any, otherwise -1 (no selection). For
            // example, an empty sort list leaves SelectedIndex at -1.
            int index = -1;
            if (showComboBox.Items.Count > 0)
            {
                index = 0;
            }
            showComboBox.SelectedIndex = index;
            index = -1;
            if (sortByComboBox.Items.Count > 0)
            {
                index = 0;
            }
            sortByComboBox.SelectedIndex = index;

            // IsProcessing stays raised while the defaults are set, so
            // SortByComboBox_SelectionChanged does not re-sort a table that does not exist yet.
            IsProcessing = false;

            base.SetupControls();

            // Search runs after base.SetupControls, so the search sees the default date and
            // selections set above.
            Search();
        }

        /// <summary>
        /// A date is the only required input. Without one, an error box is shown, focus moves to
        /// the picker and false is returned. SearchData reads dateDatePicker.Value.Value directly
        /// and so depends on this check having passed.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            if (!dateDatePicker.Value.HasValue)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CompanyBalanceSheetReport", "BlankDateValidationDialogMessage"));
                dateDatePicker.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fetches the balance table and shapes it for the report layout. First, every account with
        /// a parent gets its ancestor chain added. Then synthetic total rows are appended, each
        /// marked by a negative GeneralLedgerAccountPK, with amount columns summed over account
        /// type codes. A null table is returned unchanged.
        /// </summary>
        protected override object SearchData()
        {
            // Clears values left from the previous search before the new range and Show value are
            // set.
            _criteria.ResetAll();
            DateTime asOfDate = dateDatePicker.Value.Value;
            // The range runs from the first day of the as-of year up to the as-of date. For
            // example, an as-of date in month 7 gives a range starting on day 1 of month 1 of that
            // same year.
            _criteria.FromDate = new DateTime(asOfDate.Year, 1, 1);
            _criteria.ToDate = asOfDate;
            // Stored as the raw selected Key object. The double-click handlers later cast it to
            // CompanyBalanceSheetReportShowEnum.
            _criteria.Show = showComboBox.SelectedValue;

            // The table is expected to hold GeneralLedgerAccountPK, SubAccountOfFK, Account and
            // AccountTypeCode among its first four columns, followed by one amount column per
            // interval from index 4 on. The loops below depend on that layout.
            DataTable balanceSheetDataTable = _generalLedgerSummaryTotalManager.FindBalanceByCriteria(_criteria);
            if (balanceSheetDataTable != null)
            {
                // The count is taken once, so parent rows appended inside the loop are not visited
                // by it. Their own ancestors are handled by AddParentRow's recursion instead.
                int rowsCount = balanceSheetDataTable.Rows.Count;
                for (int index = 0; index < rowsCount; index++)
                {
                    DataRow balanceSheetRow = balanceSheetDataTable.Rows[index];
                    // Only rows that have a parent start a walk up the hierarchy. Top-level
                    // accounts need no extra rows.
                    if (balanceSheetRow["SubAccountOfFK"] != DBNull.Value)
                    {
                        int parentId = (int)balanceSheetRow["SubAccountOfFK"];
                        AddParentRow(balanceSheetDataTable, parentId);
                    }
                }

                // From here on, each appended row is a total that has a negative id and no
                // AccountTypeCode. Because its type code stays null, none of the type-code filters
                // below match it, so later sums never count an earlier total twice.
                DataRow dataRow = null;
                int columnsCount = balanceSheetDataTable.Columns.Count;

                dataRow = balanceSheetDataTable.NewRow();
                // Id -2 is the row that DisplayResult and CreateReport select for AssetsReport. It
                // sums type codes 001 through 005.
                dataRow["GeneralLedgerAccountPK"] = -2;
                // Index 4 skips the non-amount columns. Each amount column is summed separately
                // with the same type filter. When no row matches, Compute returns DBNull and the
                // cell is left empty.
                for (int index = 4; index < columnsCount; index++ )
                {
                    DataColumn dataColumn = balanceSheetDataTable.Columns[index];
                    string columnName = dataColumn.ColumnName;

                    // The column name is bracketed so that names containing characters such as '/'
                    // or '-' still parse in the expression. Ancestor rows added by AddParentRow
                    // carry zero amounts, so they do not change these sums.
                    dataRow[columnName] = balanceSheetDataTable.Compute("SUM([" + columnName + "])", "(AccountTypeCode = '001') OR (AccountTypeCode = '002') OR (AccountTypeCode = '003') OR (AccountTypeCode = '004') OR (AccountTypeCode = '005')");
                }
                balanceSheetDataTable.Rows.Add(dataRow);

                dataRow = balanceSheetDataTable.NewRow();
                // Id -21 is the CurrentAssetsReport row and covers type codes 001 to 003. It is
                // always added, even when no such accounts exist.
                dataRow["GeneralLedgerAccountPK"] = -21;
                for (int index = 4; index < columnsCount; index++)
                {
                    DataColumn dataColumn = balanceSheetDataTable.Columns[index];
                    string columnName = dataColumn.ColumnName;

                    dataRow[columnName] = balanceSheetDataTable.Compute("SUM([" + columnName + "])", "(AccountTypeCode = '001') OR (AccountTypeCode = '002') OR (AccountTypeCode = '003')");
                }
                balanceSheetDataTable.Rows.Add(dataRow);

                // Compute COUNT returns an int, so the cast is direct. This subtotal, and the
                // other per-type subtotals below, are only added when at least one row has that
                // type, so a section with no accounts gets no -2xx row for its band filter to
                // find.
                rowsCount = (int)balanceSheetDataTable.Compute("COUNT([GeneralLedgerAccountPK])", "(AccountTypeCode = '001')");
                if (rowsCount > 0)
                {
                    dataRow = balanceSheetDataTable.NewRow();
                    // Id -211 is the row selected by the CheckingSavingsReport band in
                    // DisplayResult. Its amounts are the sums over type '001' rows only.
                    dataRow["GeneralLedgerAccountPK"] = -211;
                    for (int index = 4; index < columnsCount; index++)
                    {
                        DataColumn dataColumn = balanceSheetDataTable.Columns[index];
                        string columnName = dataColumn.ColumnName;

                        dataRow[columnName] = balanceSheetDataTable.Compute("SUM([" + columnName + "])", "(AccountTypeCode = '001')");
                    }
                    balanceSheetDataTable.Rows.Add(dataRow);
                }

                rowsCount = (int)balanceSheetDataTable.Compute("COUNT([GeneralLedgerAccountPK])", "(AccountTypeCode = '002')");
                if (rowsCount > 0)
                {
                    dataRow = balanceSheetDataTable.NewRow();
                    dataRow["GeneralLedgerAccountPK"] = -212;
                    for (int index = 4; index < columnsCount; index++)
                    {
                        DataColumn dataColumn = balanceSheetDataTable.Columns[index];
                        string columnName = dataColumn.ColumnName;

                        dataRow[columnName] = balanceSheetDataTable.Compute("SUM([" + columnName + "])", "(AccountTypeCode = '002')");
                    }
                    balanceSheetDataTable.Rows.Add(dataRow);
                }

                rowsCount = (int)balanceSheetDataTable.Compute("COUNT([GeneralLedgerAccountPK])", "(AccountTypeCode = '003')");
                if (rowsCount > 0)
                {
                    dataRow = balanceSheetDataTable.NewRow();
                    dataRow["GeneralLedgerAccountPK"] = -213;
                    for (int index = 4; index < columnsCount; index++)
                    {
                        DataColumn dataColumn = balanceSheetDataTable.Columns[index];
                        string columnName = dataColumn.ColumnName;

                        dataRow[columnName] = balanceSheetDataTable.Compute("SUM([" + columnName + "])", "(AccountTypeCode = '003')");
                    }
                    balanceSheetDataTable.Rows.Add(dataRow);
                }

                rowsCount = (int)balanceSheetDataTable.Compute("COUNT([GeneralLedgerAccountPK])", "(AccountTypeCode = '004') OR (AccountTypeCode = '005')");
                if (rowsCount > 0)
                {
                    dataRow = balanceSheetDataTable.NewRow();
                    // Id -22 backs OtherAssetsReport and combines type codes 004 and 005 into one
                    // subtotal. It is created when either type has a row.
                    dataRow["GeneralLedgerAccountPK"] = -22;
                    for (int index = 4; index < columnsCount; index++)
                    {
                        DataColumn dataColumn = balanceSheetDataTable.Columns[index];
                        string columnName = dataColumn.ColumnName;

                        dataRow[columnName] = balanceSheetDataTable.Compute("SUM([" + columnName + "])", "(AccountTypeCode = '004') OR (AccountTypeCode = '005')");
                    }
                    balanceSheetDataTable.Rows.Add(dataRow);
                }

                dataRow = balanceSheetDataTable.NewRow();
                // Id -3 is the LiabilitiesEquityReport row, summing type codes 006 through 015.
                // Like -2, it is added unconditionally.
                dataRow["GeneralLedgerAccountPK"] = -3;
                for (int index = 4; index < columnsCount; index++)
                {
                    DataColumn dataColumn = balanceSheetDataTable.Columns[index];
                    string columnName = dataColumn.ColumnName;

                    dataRow[columnName] = balanceSheetDataTable.Compute("SUM([" + columnName + "])", "(AccountTypeCode = '006') OR (AccountTypeCode = '007') OR (AccountTypeCode = '008') OR (AccountTypeCode = '009') OR (AccountTypeCode = '010') OR (AccountTypeCode = '011') OR (AccountTypeCode = '012') OR (AccountTypeCode = '013') OR (AccountTypeCode = '014') OR (AccountTypeCode = '015')");
                }
                balanceSheetDataTable.Rows.Add(dataRow);

                dataRow = balanceSheetDataTable.NewRow();
                // Id -31 backs LiabilitiesReport and sums type codes 006 to 009.
                dataRow["GeneralLedgerAccountPK"] = -31;
                for (int index = 4; index < columnsCount; index++)
                {
                    DataColumn dataColumn = balanceSheetDataTable.Columns[index];
                    string columnName = dataColumn.ColumnName;

                    dataRow[columnName] = balanceSheetDataTable.Compute("SUM([" + columnName + "])", "(AccountTypeCode = '006') OR (AccountTypeCode = '007') OR (AccountTypeCode = '008') OR (AccountTypeCode = '009')");
                }
                balanceSheetDataTable.Rows.Add(dataRow);

                dataRow = balanceSheetDataTable.NewRow();
                // Id -311 backs CurrentLiabilitiesReport and is computed with the same four type
                // codes as -31, so both rows carry identical amounts.
                dataRow["GeneralLedgerAccountPK"] = -311;
                for (int index = 4; index < columnsCount; index++)
                {
                    DataColumn dataColumn = balanceSheetDataTable.Columns[index];
                    string columnName = dataColumn.ColumnName;

                    dataRow[columnName] = balanceSheetDataTable.Compute("SUM([" + columnName + "])", "(AccountTypeCode = '006') OR (AccountTypeCode = '007') OR (AccountTypeCode = '008') OR (AccountTypeCode = '009')");
                }
                balanceSheetDataTable.Rows.Add(dataRow);

                rowsCount = (int)balanceSheetDataTable.Compute("COUNT([GeneralLedgerAccountPK])", "(AccountTypeCode = '006')");
                if (rowsCount > 0)
                {
                    dataRow = balanceSheetDataTable.NewRow();
                    // Ids -3111 to -3114 are the per-type rows for codes 006, 007, 008 and 009. In
                    // DisplayResult they are matched to the AccountsPayable, CreditCards,
                    // OtherCurrentLiabilities and LongTermLiabilities bands.
                    dataRow["GeneralLedgerAccountPK"] = -3111;
                    for (int index = 4; index < columnsCount; index++)
                    {
                        DataColumn dataColumn = balanceSheetDataTable.Columns[index];
                        string columnName = dataColumn.ColumnName;

                        dataRow[columnName] = balanceSheetDataTable.Compute("SUM([" + columnName + "])", "(AccountTypeCode = '006')");
                    }
                    balanceSheetDataTable.Rows.Add(dataRow);
                }

                rowsCount = (int)balanceSheetDataTable.Compute("COUNT([GeneralLedgerAccountPK])", "(AccountTypeCode = '007')");
                if (rowsCount > 0)
                {
                    dataRow = balanceSheetDataTable.NewRow();
                    dataRow["GeneralLedgerAccountPK"] = -3112;
                    for (int index = 4; index < columnsCount; index++)
                    {
                        DataColumn dataColumn = balanceSheetDataTable.Columns[index];
                        string columnName = dataColumn.ColumnName;

                        dataRow[columnName] = balanceSheetDataTable.Compute("SUM([" + columnName + "])", "(AccountTypeCode = '007')");
                    }
                    balanceSheetDataTable.Rows.Add(dataRow);
                }

                rowsCount = (int)balanceSheetDataTable.Compute("COUNT([GeneralLedgerAccountPK])", "(AccountTypeCode = '008')");
                if (rowsCount > 0)
                {
                    dataRow = balanceSheetDataTable.NewRow();
                    dataRow["GeneralLedgerAccountPK"] = -3113;
                    for (int index = 4; index < columnsCount; index++)
                    {
                        DataColumn dataColumn = balanceSheetDataTable.Columns[index];
                        string columnName = dataColumn.ColumnName;

                        dataRow[columnName] = balanceSheetDataTable.Compute("SUM([" + columnName + "])", "(AccountTypeCode = '008')");
                    }
                    balanceSheetDataTable.Rows.Add(dataRow);
                }

                rowsCount = (int)balanceSheetDataTable.Compute("COUNT([GeneralLedgerAccountPK])", "(AccountTypeCode = '009')");
                if (rowsCount > 0)
                {
                    dataRow = balanceSheetDataTable.NewRow();
                    dataRow["GeneralLedgerAccountPK"] = -3114;
                    for (int index = 4; index < columnsCount; index++)
                    {
                        DataColumn dataColumn = balanceSheetDataTable.Columns[index];
                        string columnName = dataColumn.ColumnName;

                        dataRow[columnName] = balanceSheetDataTable.Compute("SUM([" + columnName + "])", "(AccountTypeCode = '009')");
                    }
                    balanceSheetDataTable.Rows.Add(dataRow);
                }

                dataRow = balanceSheetDataTable.NewRow();
                // Id -32 backs EquityNetIncomeReport and sums type codes 010 to 015.
                dataRow["GeneralLedgerAccountPK"] = -32;
                for (int index = 4; index < columnsCount; index++)
                {
                    DataColumn dataColumn = balanceSheetDataTable.Columns[index];
                    string columnName = dataColumn.ColumnName;

                    dataRow[columnName] = balanceSheetDataTable.Compute("SUM([" + columnName + "])", "(AccountTypeCode = '010') OR (AccountTypeCode = '011') OR (AccountTypeCode = '012') OR (AccountTypeCode = '013') OR (AccountTypeCode = '014') OR (AccountTypeCode = '015')");
                }
                balanceSheetDataTable.Rows.Add(dataRow);

                rowsCount = (int)balanceSheetDataTable.Compute("COUNT([GeneralLedgerAccountPK])", "(AccountTypeCode = '010')");
                if (rowsCount > 0)
                {
                    dataRow = balanceSheetDataTable.NewRow();
                    // Id -321 backs EquityReport (type 010 only) and is added only when such
                    // accounts exist.
                    dataRow["GeneralLedgerAccountPK"] = -321;
                    for (int index = 4; index < columnsCount; index++)
                    {
                        DataColumn dataColumn = balanceSheetDataTable.Columns[index];
                        string columnName = dataColumn.ColumnName;

                        dataRow[columnName] = balanceSheetDataTable.Compute("SUM([" + columnName + "])", "(AccountTypeCode = '010')");
                    }
                    balanceSheetDataTable.Rows.Add(dataRow);
                }

                dataRow = balanceSheetDataTable.NewRow();
                // Id -322 backs NetIncomeReport and sums type codes 011 to 015. Unlike the
                // per-type rows, it is always added.
                dataRow["GeneralLedgerAccountPK"] = -322;
                for (int index = 4; index < columnsCount; index++)
                {
                    DataColumn dataColumn = balanceSheetDataTable.Columns[index];
                    string columnName = dataColumn.ColumnName;

                    dataRow[columnName] = balanceSheetDataTable.Compute("SUM([" + columnName + "])", "(AccountTypeCode = '011') OR (AccountTypeCode = '012') OR (AccountTypeCode = '013') OR (AccountTypeCode = '014') OR (AccountTypeCode = '015')");
                }
                balanceSheetDataTable.Rows.Add(dataRow);
            }

            // The same table instance is returned whether or not rows were added.
            return balanceSheetDataTable;
        }

        /// <summary>
        /// Makes sure the account parentId and all of its ancestors exist as rows in dataTable. If
        /// the parent row is already present, the walk moves up from that row. If it is missing, a
        /// zero-amount row is built from the cached account list, added, and the walk moves up from
        /// it. The walk stops at an account without a parent, or at an id the cache does not know.
        /// </summary>
        private void AddParentRow(DataTable dataTable, int parentId)
        {
            DataView dataView = dataTable.DefaultView;
            // The table's shared DefaultView is used as a lookup. Its filter is cleared on both
            // branches before any recursion, so the next call starts from an unfiltered view.
            dataView.RowFilter = "(GeneralLedgerAccountPK = " + parentId + ")";
            int rowsCount = dataView.Count;
            if (rowsCount > 0)
            {
                DataRowView dataRowView = dataView[0];
                // The found row is read through dataRowView after the filter is cleared.
                dataView.RowFilter = string.Empty;
                if (dataRowView["SubAccountOfFK"] != DBNull.Value)
                {
                    int subAccountOfId = (int)dataRowView["SubAccountOfFK"];
                    AddParentRow(dataTable, subAccountOfId);
                }
            }
            else
            {
                dataView.RowFilter = string.Empty;

                // The cache is the only source for accounts the search did not return. An id
                // missing from the cache is silently skipped, and no row is added for it.
                GeneralLedgerAccount generalLedgerAccount = CachedData.GeneralLedgerAccountList.Where(generalLedgerAccountItem => generalLedgerAccountItem.GeneralLedgerAccountPK == parentId).FirstOrDefault();
                if (generalLedgerAccount != null)
                {
                    DataRow dataRow = dataTable.NewRow();
                    dataRow["GeneralLedgerAccountPK"] = generalLedgerAccount.Id;
                    if (generalLedgerAccount.SubAccountOfFK.HasValue)
                    {
                        dataRow["SubAccountOfFK"] = generalLedgerAccount.SubAccountOfFK.Value;
                    }

                    // The display name is "number - description", or just the description when the
                    // account number is empty. For example, number "100" with description "Cash"
                    // gives "100 - Cash".
                    string accountName = generalLedgerAccount.AccountNumber;
                    if (accountName.Length > 0)
                    {
                        accountName += " - ";
                    }
                    accountName += generalLedgerAccount.Description;
                    dataRow["Account"] = accountName;

                    // The type code is copied so the added parent still falls under its section's
                    // type filters. Because of this, it is included in the COUNT checks in
                    // SearchData and can be listed by the report bands.
                    if ((generalLedgerAccount.GeneralLedgerAccountType != null) && (generalLedgerAccount.GeneralLedgerAccountType.Code != null))
                    {
                        dataRow["AccountTypeCode"] = generalLedgerAccount.GeneralLedgerAccountType.Code;
                    }

                    int columnsCount = dataTable.Columns.Count;
                    // Amount columns are set to 0, not left as DBNull. A parent row therefore
                    // shows zeros and adds nothing to the section sums.
                    for (int index = 4; index < columnsCount; index++)
                    {
                        DataColumn dataColumn = dataTable.Columns[index];
                        string columnName = dataColumn.ColumnName;

                        dataRow[columnName] = 0;
                    }
                    dataTable.Rows.Add(dataRow);

                    // Recursion continues from the newly added row, climbing toward the top-level
                    // account.
                    if (dataRow["SubAccountOfFK"] != DBNull.Value)
                    {
                        int subAccountOfId = (int)dataRow["SubAccountOfFK"];
                        AddParentRow(dataTable, subAccountOfId);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the on-screen report. It sorts the cached table and wires the hooks that run at
        /// print time: BeforePrint calls PrepareReport with drill-down enabled, and the row-changed
        /// events on the nine Child* bands nest sub-account bands. It then sets each band's filter
        /// to pick its rows from the single shared table.
        /// </summary>
        protected override void DisplayResult(Object resultData)
        {
            // The argument is treated as the DataTable that SearchData produced. Any other type
            // leaves _dataTable null, and PrepareReport then does nothing.
            _dataTable = resultData as DataTable;

            // The sort is applied to the table's DefaultView before the report is bound, so the
            // rows are printed in the chosen order.
            SortData(_dataTable);

            Lorrania.Accounting.Report.Design.CompanyBalanceSheetReport report = new Lorrania.Accounting.Report.Design.CompanyBalanceSheetReport();
            // PrepareReport needs the column set of the current table, so label generation is
            // deferred to BeforePrint instead of being done here.
            report.BeforePrint += new PrintEventHandler(CompanyBalanceSheetReport_BeforePrint);
            // Each Child* band lists individual accounts. On every row it prints,
            // Report_DataSourceRowChanged may attach a nested band listing that account's
            // sub-accounts.
            report.ChildCheckingSavingsReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            report.ChildAccountsReceivableReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            report.ChildOtherCurrentAssetsReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            report.ChildOtherAssetsReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            report.ChildAccountsPayableReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            report.ChildCreditCardsReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            report.ChildOtherCurrentLiabilitiesReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            report.ChildLongTermLiabilitiesReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            report.ChildEquityReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            SetReportParameters(report);
            report.DataSource = _dataTable;
            // Section header and total bands select the synthetic rows by negative id, and the
            // Child* bands select top-level accounts of their type (SubAccountOfFK IS NULL).
            // Deeper accounts are shown only through the nested bands that AddChildReport creates.
            report.AssetsReport.FilterString = "GeneralLedgerAccountPK = -2";
            report.CurrentAssetsReport.FilterString = "GeneralLedgerAccountPK = -21";
            report.CheckingSavingsReport.FilterString = "GeneralLedgerAccountPK = -211";
            report.ChildCheckingSavingsReport.FilterString = "(AccountTypeCode = '001') AND (SubAccountOfFK IS NULL)";
            report.AccountsReceivableReport.FilterString = "GeneralLedgerAccountPK = -212";
            report.ChildAccountsReceivableReport.FilterString = "(AccountTypeCode = '002') AND (SubAccountOfFK IS NULL)";
            report.OtherCurrentAssetsReport.FilterString = "GeneralLedgerAccountPK = -213";
            report.ChildOtherCurrentAssetsReport.FilterString = "(AccountTypeCode = '003') AND (SubAccountOfFK IS NULL)";
            report.OtherAssetsReport.FilterString = "GeneralLedgerAccountPK = -22";
            report.ChildOtherAssetsReport.FilterString = "((AccountTypeCode = '004') OR (AccountTypeCode = '005')) AND (SubAccountOfFK IS NULL)";
            report.LiabilitiesEquityReport.FilterString = "GeneralLedgerAccountPK = -3";
            report.LiabilitiesReport.FilterString = "GeneralLedgerAccountPK = -31";
            report.CurrentLiabilitiesReport.FilterString = "GeneralLedgerAccountPK = -311";
            report.AccountsPayableReport.FilterString = "GeneralLedgerAccountPK = -3111";
            report.ChildAccountsPayableReport.FilterString = "(AccountTypeCode = '006') AND (SubAccountOfFK IS NULL)";
            report.CreditCardsReport.FilterString = "GeneralLedgerAccountPK = -3112";
            report.ChildCreditCardsReport.FilterString = "(AccountTypeCode = '007') AND (SubAccountOfFK IS NULL)";
            report.OtherCurrentLiabilitiesReport.FilterString = "GeneralLedgerAccountPK = -3113";
            report.ChildOtherCurrentLiabilitiesReport.FilterString = "(AccountTypeCode = '008') AND (SubAccountOfFK IS NULL)";
            report.LongTermLiabilitiesReport.FilterString = "GeneralLedgerAccountPK = -3114";
            report.ChildLongTermLiabilitiesReport.FilterString = "(AccountTypeCode = '009') AND (SubAccountOfFK IS NULL)";
            report.EquityNetIncomeReport.FilterString = "GeneralLedgerAccountPK = -32";
            report.EquityReport.FilterString = "GeneralLedgerAccountPK = -321";
            report.ChildEquityReport.FilterString = "(AccountTypeCode = '010') AND (SubAccountOfFK IS NULL)";
            report.NetIncomeReport.FilterString = "GeneralLedgerAccountPK = -322";
            // Assigning the report to the preview control shows it, and triggers BeforePrint and
            // so PrepareReport.
            reportPrintPreview.Report = report;
        }

        #endregion

        #region CompanyBalanceSheetReport

        /// <summary>
        /// Runs as a Child* band (or a nested level band) moves to a new row. The current row's
        /// account id is read, with -1 when it is DBNull, and passed to AddChildReport with
        /// drill-down always enabled, whichever path created the report.
        /// </summary>
        private void Report_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            DetailReportBand detailReportBand = sender as DetailReportBand;
            if (detailReportBand != null)
            {
                DataRowView dataRowView = detailReportBand.GetCurrentRow() as DataRowView;
                if (dataRowView != null)
                {
                    int parentRowId = -1;
                    if (dataRowView["GeneralLedgerAccountPK"] != DBNull.Value)
                    {
                        parentRowId = (int)dataRowView["GeneralLedgerAccountPK"];
                    }

                    AddChildReport(detailReportBand, parentRowId, true);
                }
            }
        }
        
        /// <summary>
        /// Adds, under parentReportBand, a nested DetailReportBand listing the direct sub-accounts
        /// of parentId. The band is given a cloned detail band, a cloned footer, and labels copied
        /// from the parent's detail labels. It only does this when the parent band has bands,
        /// parentId is not negative (so the synthetic totals and -1 are skipped), the enclosing
        /// band is a DetailReportBand with bands, the root is the balance sheet design, and at
        /// least one row has SubAccountOfFK equal to parentId.
        /// </summary>
        private void AddChildReport(DetailReportBand parentReportBand, int parentId, bool allowDrillDown)
        {
            if (parentReportBand != null)
            {
                // A negative parentId is either a synthetic total row or a row without an id, and
                // neither can have sub-accounts in the table.
                if ((parentReportBand.Bands.Count > 0) && (parentId >= 0))
                {
                    // The footer template is taken from the band that contains parentReportBand,
                    // not from parentReportBand itself.
                    DetailReportBand detailReportBand = parentReportBand.Report as DetailReportBand;
                    if (detailReportBand != null)
                    {
                        if (detailReportBand.Bands.Count > 0)
                        {
                            // The root report supplies the CloneDetailBand, CloneReportFooterBand
                            // and CloneLabel helpers used below.
                            Lorrania.Accounting.Report.Design.CompanyBalanceSheetReport rootReport = parentReportBand.RootReport as Lorrania.Accounting.Report.Design.CompanyBalanceSheetReport;
                            if (rootReport != null)
                            {
                                // COUNT over the filter gives the number of direct children. With
                                // zero children, no nested band is added, so leaf accounts stop
                                // the recursion.
                                object obj = _dataTable.Compute("COUNT(GeneralLedgerAccountPK)", "(SubAccountOfFK = " + parentId + ")");
                                if (obj != DBNull.Value)
                                {
                                    if ((int)obj > 0)
                                    {
                                        //render child report
                                        DetailBand parentBand = null;
                                        ReportFooterBand parentFooter = null;

                                        // If several DetailBand instances are present, the last
                                        // one found is used. The exact type is compared, so
                                        // subclasses are not matched.
                                        int count = parentReportBand.Bands.Count;
                                        for (int index = 0; index < count; index++)
                                        {
                                            Band band = parentReportBand.Bands[index];
                                            if (band.GetType() == typeof(DevExpress.XtraReports.UI.DetailBand))
                                            {
                                                parentBand = band as DevExpress.XtraReports.UI.DetailBand;
                                            }
                                        }

                                        count = detailReportBand.Bands.Count;
                                        for (int index = 0; index < count; index++)
                                        {
                                            Band band = detailReportBand.Bands[index];
                                            if (band.GetType() == typeof(DevExpress.XtraReports.UI.ReportFooterBand))
                                            {
                                                parentFooter = band as DevExpress.XtraReports.UI.ReportFooterBand;
                                            }
                                        }

                                        if ((parentBand != null) && (parentFooter != null))
                                        {
                                            // Band names encode the account id, for example a band
                                            // named "ChildEquityReport" with parentId 42 becomes
                                            // "ChildEquityLevel42Report". A nested band built from
                                            // "ChildEquityLevel42Report" for account 57 becomes
                                            // "ChildEquityLevel57Report", so the name always has
                                            // one Level part. FooterLabel_PreviewDoubleClick
                                            // parses the id back out of this name.
                                            DetailReportBand reportBand = new DetailReportBand();
                                            string reportName = parentReportBand.Name;
                                            int index = reportName.IndexOf("Level");
                                            if (index > 0)
                                            {
                                                reportName = reportName.Substring(0, index);
                                            }
                                            else
                                            {
                                                reportName = reportName.Replace("Report", "");
                                            }
                                            reportName = reportName + "Level" + parentId.ToString() + "Report";
                                            reportBand.Name = reportName;
                                            // When a rendered parent happens to have no child rows
                                            // that pass the filter, the nested band prints
                                            // nothing.
                                            reportBand.PrintOnEmptyDataSource = false;

                                            // The parent's filter is reused up to its
                                            // SubAccountOfFK clause, which is swapped for this
                                            // parent's id. For example, "(AccountTypeCode = '010')
                                            // AND (SubAccountOfFK IS NULL)" becomes
                                            // "(AccountTypeCode = '010') AND (SubAccountOfFK =
                                            // 42)". The character before the clause, its opening
                                            // parenthesis, is dropped by index - 1 and then
                                            // written again.
                                            string filterString = parentReportBand.FilterString;
                                            if (filterString.Length > 0)
                                            {
                                                index = filterString.IndexOf("SubAccountOfFK");
                                                if (index > 0)
                                                {
                                                    // DataSource and FilterString are only set when the
                                                    // parent filter contains SubAccountOfFK after
                                                    // position 0. Every Child* filter set in
                                                    // DisplayResult and CreateReport does.
                                                    filterString = filterString.Substring(0, index - 1);
                                                    filterString = filterString + "(SubAccountOfFK = " + parentId + ")";
                                                    reportBand.DataSource = _dataTable;
                                                    reportBand.FilterString = filterString;
                                                }
                                            }

                                            // Controls are added to these clones below, while the
                                            // template band and footer stay unchanged.
                                            DevExpress.XtraReports.UI.DetailBand band = rootReport.CloneDetailBand(parentBand);
                                            DevExpress.XtraReports.UI.ReportFooterBand footerBand = rootReport.CloneReportFooterBand(parentFooter);
                                            count = parentBand.Controls.Count;
                                            for (int controlIndex = 0; controlIndex < count; controlIndex++)
                                            {
                                                XRLabel xrLabel = parentBand.Controls[controlIndex] as XRLabel;
                                                if (xrLabel != null)
                                                {
                                                    string controlName = xrLabel.Name;
                                                    // A label whose name contains "AccountLabel" is
                                                    // treated as the account-name column. Every other
                                                    // bound label is treated as an amount column. This
                                                    // decides the footer text, the indent direction, and
                                                    // whether drill-down handlers are attached.
                                                    bool boldFont = controlName.IndexOf("AccountLabel") >= 0;

                                                    XRBinding xrBinding = null;
                                                    if (xrLabel.DataBindings.Count > 0)
                                                    {
                                                        xrBinding = xrLabel.DataBindings[0];
                                                    }
                                                    if (xrBinding != null)
                                                    {
                                                        XRBinding childXrBinding = null;
                                                        // The footer label name replaces "Label" with
                                                        // "Level<id>FooterLabel", so GetFooterRange can cut
                                                        // the interval out of the name at "Level".
                                                        XRLabel xrFooterLabel = rootReport.CloneLabel(xrLabel);
                                                        xrFooterLabel.Name = controlName.Replace("Label", "Level" + parentId.ToString() + "FooterLabel");
                                                        DataView dataView = _dataTable.DefaultView;
                                                        // The parent account's own row supplies the footer
                                                        // values. The shared view filter is cleared after
                                                        // use so later lookups are not restricted.
                                                        dataView.RowFilter = "GeneralLedgerAccountPK = " + parentId;
                                                        if (dataView.Count > 0)
                                                        {
                                                            DataRowView dataRowView = dataView[0];
                                                            if (boldFont)
                                                            {
                                                                // For the name column, the footer reads "Total "
                                                                // followed by the parent account's name, for example
                                                                // "Total 100 - Cash".
                                                                xrFooterLabel.Text = "Total " + dataRowView[xrBinding.DataMember];
                                                                dataView.RowFilter = string.Empty;
                                                            }
                                                            else
                                                            {
                                                                // The footer amount is the parent row's own value
                                                                // plus the sum of its direct children under the
                                                                // nested band's filter. For example, a parent value
                                                                // of 0 (an added ancestor) with children of 150 and
                                                                // 50 gives 200. A DBNull on either side counts as
                                                                // nothing.
                                                                decimal amt = 0;
                                                                if (dataRowView[xrBinding.DataMember] != DBNull.Value)
                                                                {
                                                                    amt = (decimal)dataRowView[xrBinding.DataMember];
                                                                }
                                                                dataView.RowFilter = string.Empty;
                                                                object grandTotal = _dataTable.Compute("SUM([" + xrBinding.DataMember + "])", reportBand.FilterString);
                                                                if (grandTotal != DBNull.Value)
                                                                {
                                                                    amt += (decimal)grandTotal;
                                                                }

                                                                // Converts a composite format to a plain one for
                                                                // decimal.ToString. For "{0:$#,##0.00}" (13
                                                                // characters), ':' is at index 2, and Substring(3,
                                                                // 9) gives "$#,##0.00", which drops the trailing
                                                                // brace.
                                                                string formatString = xrBinding.FormatString;
                                                                index = formatString.IndexOf(":");
                                                                if (index >= 0)
                                                                {
                                                                    formatString = formatString.Substring(index + 1, formatString.Length - index - 2);
                                                                }
                                                                xrFooterLabel.Text = amt.ToString(formatString);
                                                            }
                                                        }

                                                        // Only amount footers get drill-down handlers, and
                                                        // only when allowDrillDown is set.
                                                        if (!boldFont)
                                                        {
                                                            if (allowDrillDown)
                                                            {
                                                                xrFooterLabel.PreviewMouseMove += FooterLabel_PreviewMouseMove;
                                                                xrFooterLabel.PreviewDoubleClick += FooterLabel_PreviewDoubleClick;
                                                            }
                                                        }

                                                        footerBand.Controls.Add(xrFooterLabel);

                                                        // The width and left position are reduced
                                                        // temporarily so that the clone taken next inherits
                                                        // the reduced values. They are restored right after,
                                                        // leaving the template label as it was.
                                                        if (!boldFont)
                                                        {
                                                            xrLabel.WidthF -= _indent;
                                                            xrLabel.LeftF -= _indent;
                                                        }

                                                        XRLabel childXrLabel = rootReport.CloneLabel(xrLabel);
                                                        if (!boldFont)
                                                        {
                                                            xrLabel.WidthF += _indent;
                                                            xrLabel.LeftF += _indent;
                                                        }
                                                        // The child label's name keeps the interval text
                                                        // before "Level", so GetRange can still recover the
                                                        // column and Label_PreviewDoubleClick can open that
                                                        // interval for this account.
                                                        childXrLabel.Name = controlName.Replace("Label", "Level" + parentId.ToString() + "Label");
                                                        childXrLabel.DataBindings.Clear();
                                                        // The binding is rebuilt against the nested band's
                                                        // data source with the same member and format, so
                                                        // the value comes from the child rows filtered for
                                                        // this parent.
                                                        childXrBinding = new XRBinding(xrBinding.PropertyName, reportBand.DataSource, xrBinding.DataMember, xrBinding.FormatString);
                                                        childXrLabel.DataBindings.Add(childXrBinding);

                                                        if (!boldFont)
                                                        {
                                                            if (allowDrillDown)
                                                            {
                                                                childXrLabel.BeforePrint += Label_BeforePrint;
                                                                childXrLabel.PreviewMouseMove += Label_PreviewMouseMove;
                                                                childXrLabel.PreviewDoubleClick += Label_PreviewDoubleClick;
                                                            }
                                                        }

                                                        // The name column is moved right by the indent,
                                                        // while amount columns were cloned moved left, so
                                                        // deeper levels are visibly offset from their
                                                        // parent.
                                                        if (boldFont)
                                                        {
                                                            childXrLabel.LeftF += _indent;
                                                        }

                                                        band.Controls.Add(childXrLabel);
                                                    }
                                                }
                                            }

                                            // The nested band is added to parentReportBand itself.
                                            // Rows it prints raise the same event handlers as
                                            // their parents, which lets the nesting continue to
                                            // any depth.
                                            reportBand.Bands.Add(band);
                                            reportBand.Bands.Add(footerBand);
                                            parentReportBand.Bands.Add(reportBand);
                                        }
                                    }
                                }
                            }
                        }
                    }
                } 
            }
        }

        /// <summary>
        /// Orders the table's DefaultView by the selected sort option. The option's display text,
        /// with spaces removed, must match a column name. For example, "Account Type Code" sorts by
        /// "AccountTypeCode ASC". The selected item must be a key/value pair of the sort-by enum
        /// and a string.
        /// </summary>
        private void SortData(DataTable dataTable)
        {
            if (dataTable != null)
            {
                dataTable.DefaultView.Sort = ((KeyValuePair<AccountingDictionary.CompanyBalanceSheetReportSortByEnum, string>)sortByComboBox.SelectedItem).Value.Replace(" ", "") + " ASC";
            }
        }

        /// <summary>
        /// BeforePrint for the on-screen report builds the interval labels with drill-down enabled.
        /// </summary>
        private void CompanyBalanceSheetReport_BeforePrint(object sender, PrintEventArgs e)
        {
            Lorrania.Accounting.Report.Design.CompanyBalanceSheetReport report = sender as Lorrania.Accounting.Report.Design.CompanyBalanceSheetReport;
            PrepareReport(report, true);
        }

        /// <summary>
        /// Lays out one label per amount column in the page header, in each Child* detail band and
        /// in each section footer. Each template label is renamed and bound to the first amount
        /// column, then, unless it is the last column, cloned 2 units to its right, and the clone
        /// serves as the template for the next column. With three amount columns (indexes 4 to 6),
        /// each template therefore ends up as three labels side by side.
        /// </summary>
        private void PrepareReport(Lorrania.Accounting.Report.Design.CompanyBalanceSheetReport report, bool allowDrillDown)
        {
            if (report != null)
            {
                DataTable dataTable = _dataTable;
                if (dataTable != null)
                {
                    int count = dataTable.Columns.Count;
                    if (count > 0)
                    {
                        // The root report's data source is cleared. Every label below binds
                        // through the DataSource of its own band instead.
                        report.DataSource = null;

                        //bindings
                        XRBinding xrBinding;
                        XRSummary xrSummary;

                        // Column 3 is bound to each Child* account-name label, using the same
                        // currency format string as the amounts.
                        DataColumn dataColumn = dataTable.Columns[3];
                        XRLabel xrLabel = report.ChildCheckingSavingsDetail.Controls["checkingSavingsAccountLabel"] as XRLabel;
                        if (xrLabel != null)
                        {
                            xrLabel.DataBindings.Clear();
                            xrBinding = new XRBinding("Text", report.ChildCheckingSavingsReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                            xrLabel.DataBindings.Add(xrBinding);
                        }

                        xrLabel = report.ChildAccountsReceivableDetail.Controls["accountsReceivableAccountLabel"] as XRLabel;
                        if (xrLabel != null)
                        {
                            xrLabel.DataBindings.Clear();
                            xrBinding = new XRBinding("Text", report.ChildAccountsReceivableReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                            xrLabel.DataBindings.Add(xrBinding);
                        }

                        xrLabel = report.ChildOtherCurrentAssetsDetail.Controls["otherCurrentAssetsAccountLabel"] as XRLabel;
                        if (xrLabel != null)
                        {
                            xrLabel.DataBindings.Clear();
                            xrBinding = new XRBinding("Text", report.ChildOtherCurrentAssetsReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                            xrLabel.DataBindings.Add(xrBinding);
                        }

                        xrLabel = report.ChildOtherAssetsDetail.Controls["otherAssetsAccountLabel"] as XRLabel;
                        if (xrLabel != null)
                        {
                            xrLabel.DataBindings.Clear();
                            xrBinding = new XRBinding("Text", report.ChildOtherAssetsReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                            xrLabel.DataBindings.Add(xrBinding);
                        }

                        xrLabel = report.ChildAccountsPayableDetail.Controls["accountsPayableAccountLabel"] as XRLabel;
                        if (xrLabel != null)
                        {
                            xrLabel.DataBindings.Clear();
                            xrBinding = new XRBinding("Text", report.ChildAccountsPayableReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                            xrLabel.DataBindings.Add(xrBinding);
                        }

                        xrLabel = report.ChildCreditCardsDetail.Controls["creditCardsAccountLabel"] as XRLabel;
                        if (xrLabel != null)
                        {
                            xrLabel.DataBindings.Clear();
                            xrBinding = new XRBinding("Text", report.ChildCreditCardsReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                            xrLabel.DataBindings.Add(xrBinding);
                        }

                        xrLabel = report.ChildOtherCurrentLiabilitiesDetail.Controls["otherCurrentLiabilitiesAccountLabel"] as XRLabel;
                        if (xrLabel != null)
                        {
                            xrLabel.DataBindings.Clear();
                            xrBinding = new XRBinding("Text", report.ChildOtherCurrentLiabilitiesReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                            xrLabel.DataBindings.Add(xrBinding);
                        }

                        xrLabel = report.ChildLongTermLiabilitiesDetail.Controls["longTermLiabilitiesAccountLabel"] as XRLabel;
                        if (xrLabel != null)
                        {
                            xrLabel.DataBindings.Clear();
                            xrBinding = new XRBinding("Text", report.ChildLongTermLiabilitiesReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                            xrLabel.DataBindings.Add(xrBinding);
                        }

                        xrLabel = report.ChildEquityDetail.Controls["equityAccountLabel"] as XRLabel;
                        if (xrLabel != null)
                        {
                            xrLabel.DataBindings.Clear();
                            xrBinding = new XRBinding("Text", report.ChildEquityReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                            xrLabel.DataBindings.Add(xrBinding);
                        }

                        XRLabel xrDetailLabel, xrFooterLabel;

                        // The templates are fetched once by their designer names. A template that
                        // is missing (null) is skipped for every column while the other sections
                        // still get their labels.
                        XRLabel intervalHeaderXrLabel = report.PageHeader.Controls["intervalHeaderLabel"] as XRLabel;

                        XRLabel checkingSavingsIntervalXrLabel = report.ChildCheckingSavingsDetail.Controls["checkingSavingsIntervalLabel"] as XRLabel;
                        XRLabel checkingSavingsIntervalFooterXrLabel = report.CheckingSavingsReportFooter.Controls["checkingSavingsIntervalFooterLabel"] as XRLabel;

                        XRLabel accountsReceivableIntervalXrLabel = report.ChildAccountsReceivableDetail.Controls["accountsReceivableIntervalLabel"] as XRLabel;
                        XRLabel accountsReceivableIntervalFooterXrLabel = report.AccountsReceivableReportFooter.Controls["accountsReceivableIntervalFooterLabel"] as XRLabel;

                        XRLabel otherCurrentAssetsIntervalXrLabel = report.ChildOtherCurrentAssetsDetail.Controls["otherCurrentAssetsIntervalLabel"] as XRLabel;
                        XRLabel otherCurrentAssetsIntervalFooterXrLabel = report.OtherCurrentAssetsReportFooter.Controls["otherCurrentAssetsIntervalFooterLabel"] as XRLabel;
                        XRLabel currentAssetsIntervalFooterXrLabel = report.CurrentAssetsReportFooter.Controls["currentAssetsIntervalFooterLabel"] as XRLabel;

                        XRLabel otherAssetsIntervalXrLabel = report.ChildOtherAssetsDetail.Controls["otherAssetsIntervalLabel"] as XRLabel;
                        XRLabel otherAssetsIntervalFooterXrLabel = report.OtherAssetsReportFooter.Controls["otherAssetsIntervalFooterLabel"] as XRLabel;
                        XRLabel assetsIntervalFooterXrLabel = report.AssetsReportFooter.Controls["assetsIntervalFooterLabel"] as XRLabel;

                        XRLabel accountsPayableIntervalXrLabel = report.ChildAccountsPayableDetail.Controls["accountsPayableIntervalLabel"] as XRLabel;
                        XRLabel accountsPayableIntervalFooterXrLabel = report.AccountsPayableReportFooter.Controls["accountsPayableIntervalFooterLabel"] as XRLabel;

                        XRLabel creditCardsIntervalXrLabel = report.ChildCreditCardsDetail.Controls["creditCardsIntervalLabel"] as XRLabel;
                        XRLabel creditCardsIntervalFooterXrLabel = report.CreditCardsReportFooter.Controls["creditCardsIntervalFooterLabel"] as XRLabel;

                        XRLabel otherCurrentLiabilitiesIntervalXrLabel = report.ChildOtherCurrentLiabilitiesDetail.Controls["otherCurrentLiabilitiesIntervalLabel"] as XRLabel;
                        XRLabel otherCurrentLiabilitiesIntervalFooterXrLabel = report.OtherCurrentLiabilitiesReportFooter.Controls["otherCurrentLiabilitiesIntervalFooterLabel"] as XRLabel;

                        XRLabel longTermLiabilitiesIntervalXrLabel = report.ChildLongTermLiabilitiesDetail.Controls["longTermLiabilitiesIntervalLabel"] as XRLabel;
                        XRLabel longTermLiabilitiesIntervalFooterXrLabel = report.LongTermLiabilitiesReportFooter.Controls["longTermLiabilitiesIntervalFooterLabel"] as XRLabel;
                        XRLabel currentLiabilitiesIntervalFooterXrLabel = report.CurrentLiabilitiesReportFooter.Controls["currentLiabilitiesIntervalFooterLabel"] as XRLabel;
                        XRLabel liabilitiesIntervalFooterXrLabel = report.LiabilitiesReportFooter.Controls["liabilitiesIntervalFooterLabel"] as XRLabel;

                        XRLabel equityIntervalXrLabel = report.ChildEquityDetail.Controls["equityIntervalLabel"] as XRLabel;
                        XRLabel netIncomeIntervalFooterXrLabel = report.NetIncomeReportFooter.Controls["netIncomeIntervalFooterLabel"] as XRLabel;
                        XRLabel equityNetIncomeIntervalFooterXrLabel = report.EquityNetIncomeReportFooter.Controls["equityNetIncomeIntervalFooterLabel"] as XRLabel;
                        XRLabel liabilitiesEquityIntervalFooterXrLabel = report.LiabilitiesEquityReportFooter.Controls["liabilitiesEquityIntervalFooterLabel"] as XRLabel;

                        // Iterates the amount columns. The column name is both the header text and
                        // the interval key that drill-down later parses back out of the label
                        // names.
                        for (int index = 4; index < count; index++)
                        {
                            dataColumn = dataTable.Columns[index];
                            string label = dataColumn.ColumnName;

                            if (intervalHeaderXrLabel != null)
                            {
                                // The header label's name uses GetHeaderLabelName, which maps '-'
                                // to '_' rather than '/'. No handler reads header names back.
                                intervalHeaderXrLabel.Name = GetHeaderLabelName(label);
                                intervalHeaderXrLabel.Text = label;

                                // The clone is placed at the previous label's left plus its width
                                // plus a 2-unit gap. The last column gets no clone, so no empty
                                // label is left over.
                                if (index < count - 1)
                                {
                                    xrDetailLabel = report.CloneLabel(intervalHeaderXrLabel);
                                    report.PageHeader.Controls.Add(xrDetailLabel);
                                    xrDetailLabel.LeftF = intervalHeaderXrLabel.LeftF + intervalHeaderXrLabel.WidthF + 2;
                                    intervalHeaderXrLabel = xrDetailLabel;
                                }
                            }

                            // The prefix is the band name without "Report", for example
                            // "ChildCheckingSavings" for a band named
                            // "ChildCheckingSavingsReport". Label_PreviewDoubleClick derives the
                            // same prefix from the band and strips it off again.
                            string prefix = report.ChildCheckingSavingsReport.Name.Replace("Report", "");
                            if (checkingSavingsIntervalXrLabel != null)
                            {
                                // Renaming to prefix + column + "Label" is what lets GetRange
                                // recover the column. For example, column "x/y" becomes
                                // "ChildCheckingSavingsx_yLabel".
                                checkingSavingsIntervalXrLabel.Name = GetLabelName(label, prefix);
                                checkingSavingsIntervalXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.ChildCheckingSavingsReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                checkingSavingsIntervalXrLabel.DataBindings.Add(xrBinding);

                                // BeforePrint stores the current row in the label's Tag. The
                                // double-click handler then expects the clicked brick's Value to
                                // be that row, so all three handlers are wired together.
                                if (allowDrillDown)
                                {
                                    checkingSavingsIntervalXrLabel.BeforePrint += Label_BeforePrint;
                                    checkingSavingsIntervalXrLabel.PreviewMouseMove += Label_PreviewMouseMove;
                                    checkingSavingsIntervalXrLabel.PreviewDoubleClick += Label_PreviewDoubleClick;
                                }

                                // The clone inherits the binding and handlers just set. They are
                                // overwritten when the clone is processed for the next column.
                                if (index < count - 1)
                                {
                                    xrDetailLabel = report.CloneLabel(checkingSavingsIntervalXrLabel);
                                    xrDetailLabel.LeftF = checkingSavingsIntervalXrLabel.LeftF + checkingSavingsIntervalXrLabel.WidthF + 2;
                                    report.ChildCheckingSavingsDetail.Controls.Add(xrDetailLabel);
                                    checkingSavingsIntervalXrLabel = xrDetailLabel;
                                }
                            }

                            // The footer labels use their section band's name as prefix and
                            // GetFooterLabelName's "FooterLabel" suffix, which GetFooterRange
                            // strips again.
                            prefix = report.CheckingSavingsReport.Name.Replace("Report", "");
                            if (checkingSavingsIntervalFooterXrLabel != null)
                            {
                                checkingSavingsIntervalFooterXrLabel.Name = GetFooterLabelName(label, prefix);
                                checkingSavingsIntervalFooterXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.CheckingSavingsReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                checkingSavingsIntervalFooterXrLabel.DataBindings.Add(xrBinding);

                                // A Sum summary with Report running turns the bound column into a
                                // total over the rows of the footer's band, formatted like the
                                // detail values.
                                xrSummary = new XRSummary(DevExpress.XtraReports.UI.SummaryRunning.Report,
                                    DevExpress.XtraReports.UI.SummaryFunc.Sum, "{0:$#,##0.00}");
                                checkingSavingsIntervalFooterXrLabel.Summary = xrSummary;

                                if (allowDrillDown)
                                {
                                    checkingSavingsIntervalFooterXrLabel.PreviewMouseMove += FooterLabel_PreviewMouseMove;
                                    checkingSavingsIntervalFooterXrLabel.PreviewDoubleClick += FooterLabel_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrFooterLabel = report.CloneLabel(checkingSavingsIntervalFooterXrLabel);
                                    xrFooterLabel.LeftF = checkingSavingsIntervalFooterXrLabel.LeftF + checkingSavingsIntervalFooterXrLabel.WidthF + 2;
                                    report.CheckingSavingsReportFooter.Controls.Add(xrFooterLabel);
                                    checkingSavingsIntervalFooterXrLabel = xrFooterLabel;
                                }
                            }

                            prefix = report.ChildAccountsReceivableReport.Name.Replace("Report", "");
                            if (accountsReceivableIntervalXrLabel != null)
                            {
                                accountsReceivableIntervalXrLabel.Name = GetLabelName(label, prefix);
                                accountsReceivableIntervalXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.ChildAccountsReceivableReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                accountsReceivableIntervalXrLabel.DataBindings.Add(xrBinding);

                                if (allowDrillDown)
                                {
                                    accountsReceivableIntervalXrLabel.BeforePrint += Label_BeforePrint;
                                    accountsReceivableIntervalXrLabel.PreviewMouseMove += Label_PreviewMouseMove;
                                    accountsReceivableIntervalXrLabel.PreviewDoubleClick += Label_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrDetailLabel = report.CloneLabel(accountsReceivableIntervalXrLabel);
                                    xrDetailLabel.LeftF = accountsReceivableIntervalXrLabel.LeftF + accountsReceivableIntervalXrLabel.WidthF + 2;
                                    report.ChildAccountsReceivableDetail.Controls.Add(xrDetailLabel);
                                    accountsReceivableIntervalXrLabel = xrDetailLabel;
                                }
                            }

                            prefix = report.AccountsReceivableReport.Name.Replace("Report", "");
                            if (accountsReceivableIntervalFooterXrLabel != null)
                            {
                                accountsReceivableIntervalFooterXrLabel.Name = GetFooterLabelName(label, prefix);
                                accountsReceivableIntervalFooterXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.AccountsReceivableReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                accountsReceivableIntervalFooterXrLabel.DataBindings.Add(xrBinding);

                                xrSummary = new XRSummary(DevExpress.XtraReports.UI.SummaryRunning.Report,
                                    DevExpress.XtraReports.UI.SummaryFunc.Sum, "{0:$#,##0.00}");
                                accountsReceivableIntervalFooterXrLabel.Summary = xrSummary;

                                if (allowDrillDown)
                                {
                                    accountsReceivableIntervalFooterXrLabel.PreviewMouseMove += FooterLabel_PreviewMouseMove;
                                    accountsReceivableIntervalFooterXrLabel.PreviewDoubleClick += FooterLabel_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrFooterLabel = report.CloneLabel(accountsReceivableIntervalFooterXrLabel);
                                    xrFooterLabel.LeftF = accountsReceivableIntervalFooterXrLabel.LeftF + accountsReceivableIntervalFooterXrLabel.WidthF + 2;
                                    report.AccountsReceivableReportFooter.Controls.Add(xrFooterLabel);
                                    accountsReceivableIntervalFooterXrLabel = xrFooterLabel;
                                }
                            }

                            prefix = report.ChildOtherCurrentAssetsReport.Name.Replace("Report", "");
                            if (otherCurrentAssetsIntervalXrLabel != null)
                            {
                                otherCurrentAssetsIntervalXrLabel.Name = GetLabelName(label, prefix);
                                otherCurrentAssetsIntervalXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.ChildOtherCurrentAssetsReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                otherCurrentAssetsIntervalXrLabel.DataBindings.Add(xrBinding);

                                if (allowDrillDown)
                                {
                                    otherCurrentAssetsIntervalXrLabel.BeforePrint += Label_BeforePrint;
                                    otherCurrentAssetsIntervalXrLabel.PreviewMouseMove += Label_PreviewMouseMove;
                                    otherCurrentAssetsIntervalXrLabel.PreviewDoubleClick += Label_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrDetailLabel = report.CloneLabel(otherCurrentAssetsIntervalXrLabel);
                                    xrDetailLabel.LeftF = otherCurrentAssetsIntervalXrLabel.LeftF + otherCurrentAssetsIntervalXrLabel.WidthF + 2;
                                    report.ChildOtherCurrentAssetsDetail.Controls.Add(xrDetailLabel);
                                    otherCurrentAssetsIntervalXrLabel = xrDetailLabel;
                                }
                            }

                            prefix = report.OtherCurrentAssetsReport.Name.Replace("Report", "");
                            if (otherCurrentAssetsIntervalFooterXrLabel != null)
                            {
                                otherCurrentAssetsIntervalFooterXrLabel.Name = GetFooterLabelName(label, prefix);
                                otherCurrentAssetsIntervalFooterXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.OtherCurrentAssetsReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                otherCurrentAssetsIntervalFooterXrLabel.DataBindings.Add(xrBinding);

                                xrSummary = new XRSummary(DevExpress.XtraReports.UI.SummaryRunning.Report,
                                    DevExpress.XtraReports.UI.SummaryFunc.Sum, "{0:$#,##0.00}");
                                otherCurrentAssetsIntervalFooterXrLabel.Summary = xrSummary;

                                if (allowDrillDown)
                                {
                                    otherCurrentAssetsIntervalFooterXrLabel.PreviewMouseMove += FooterLabel_PreviewMouseMove;
                                    otherCurrentAssetsIntervalFooterXrLabel.PreviewDoubleClick += FooterLabel_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrFooterLabel = report.CloneLabel(otherCurrentAssetsIntervalFooterXrLabel);
                                    xrFooterLabel.LeftF = otherCurrentAssetsIntervalFooterXrLabel.LeftF + otherCurrentAssetsIntervalFooterXrLabel.WidthF + 2;
                                    report.OtherCurrentAssetsReportFooter.Controls.Add(xrFooterLabel);
                                    otherCurrentAssetsIntervalFooterXrLabel = xrFooterLabel;
                                }
                            }

                            prefix = report.ChildOtherAssetsReport.Name.Replace("Report", "");
                            if (otherAssetsIntervalXrLabel != null)
                            {
                                otherAssetsIntervalXrLabel.Name = GetLabelName(label, prefix);
                                otherAssetsIntervalXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.ChildOtherAssetsReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                otherAssetsIntervalXrLabel.DataBindings.Add(xrBinding);

                                if (allowDrillDown)
                                {
                                    otherAssetsIntervalXrLabel.BeforePrint += Label_BeforePrint;
                                    otherAssetsIntervalXrLabel.PreviewMouseMove += Label_PreviewMouseMove;
                                    otherAssetsIntervalXrLabel.PreviewDoubleClick += Label_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrDetailLabel = report.CloneLabel(otherAssetsIntervalXrLabel);
                                    xrDetailLabel.LeftF = otherAssetsIntervalXrLabel.LeftF + otherAssetsIntervalXrLabel.WidthF + 2;
                                    report.ChildOtherAssetsDetail.Controls.Add(xrDetailLabel);
                                    otherAssetsIntervalXrLabel = xrDetailLabel;
                                }
                            }

                            prefix = report.OtherAssetsReport.Name.Replace("Report", "");
                            if (otherAssetsIntervalFooterXrLabel != null)
                            {
                                otherAssetsIntervalFooterXrLabel.Name = GetFooterLabelName(label, prefix);
                                otherAssetsIntervalFooterXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.OtherAssetsReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                otherAssetsIntervalFooterXrLabel.DataBindings.Add(xrBinding);

                                xrSummary = new XRSummary(DevExpress.XtraReports.UI.SummaryRunning.Report,
                                    DevExpress.XtraReports.UI.SummaryFunc.Sum, "{0:$#,##0.00}");
                                otherAssetsIntervalFooterXrLabel.Summary = xrSummary;

                                if (allowDrillDown)
                                {
                                    otherAssetsIntervalFooterXrLabel.PreviewMouseMove += FooterLabel_PreviewMouseMove;
                                    otherAssetsIntervalFooterXrLabel.PreviewDoubleClick += FooterLabel_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrFooterLabel = report.CloneLabel(otherAssetsIntervalFooterXrLabel);
                                    xrFooterLabel.LeftF = otherAssetsIntervalFooterXrLabel.LeftF + otherAssetsIntervalFooterXrLabel.WidthF + 2;
                                    report.OtherAssetsReportFooter.Controls.Add(xrFooterLabel);
                                    otherAssetsIntervalFooterXrLabel = xrFooterLabel;
                                }
                            }

                            // Group-level footers such as current assets, assets, current
                            // liabilities, liabilities, net income, equity plus net income and the
                            // overall total follow the same pattern. Each one sums the column over
                            // its own band's rows.
                            prefix = report.CurrentAssetsReport.Name.Replace("Report", "");
                            if (currentAssetsIntervalFooterXrLabel != null)
                            {
                                currentAssetsIntervalFooterXrLabel.Name = GetFooterLabelName(label, prefix);
                                currentAssetsIntervalFooterXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.CurrentAssetsReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                currentAssetsIntervalFooterXrLabel.DataBindings.Add(xrBinding);

                                xrSummary = new XRSummary(DevExpress.XtraReports.UI.SummaryRunning.Report,
                                    DevExpress.XtraReports.UI.SummaryFunc.Sum, "{0:$#,##0.00}");
                                currentAssetsIntervalFooterXrLabel.Summary = xrSummary;

                                if (allowDrillDown)
                                {
                                    currentAssetsIntervalFooterXrLabel.PreviewMouseMove += FooterLabel_PreviewMouseMove;
                                    currentAssetsIntervalFooterXrLabel.PreviewDoubleClick += FooterLabel_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrFooterLabel = report.CloneLabel(currentAssetsIntervalFooterXrLabel);
                                    xrFooterLabel.LeftF = currentAssetsIntervalFooterXrLabel.LeftF + currentAssetsIntervalFooterXrLabel.WidthF + 2;
                                    report.CurrentAssetsReportFooter.Controls.Add(xrFooterLabel);
                                    currentAssetsIntervalFooterXrLabel = xrFooterLabel;
                                }
                            }

                            prefix = report.AssetsReport.Name.Replace("Report", "");
                            if (assetsIntervalFooterXrLabel != null)
                            {
                                assetsIntervalFooterXrLabel.Name = GetFooterLabelName(label, prefix);
                                assetsIntervalFooterXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.AssetsReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                assetsIntervalFooterXrLabel.DataBindings.Add(xrBinding);

                                xrSummary = new XRSummary(DevExpress.XtraReports.UI.SummaryRunning.Report,
                                    DevExpress.XtraReports.UI.SummaryFunc.Sum, "{0:$#,##0.00}");
                                assetsIntervalFooterXrLabel.Summary = xrSummary;

                                if (allowDrillDown)
                                {
                                    assetsIntervalFooterXrLabel.PreviewMouseMove += FooterLabel_PreviewMouseMove;
                                    assetsIntervalFooterXrLabel.PreviewDoubleClick += FooterLabel_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrFooterLabel = report.CloneLabel(assetsIntervalFooterXrLabel);
                                    xrFooterLabel.LeftF = assetsIntervalFooterXrLabel.LeftF + assetsIntervalFooterXrLabel.WidthF + 2;
                                    report.AssetsReportFooter.Controls.Add(xrFooterLabel);
                                    assetsIntervalFooterXrLabel = xrFooterLabel;
                                }
                            }

                            prefix = report.ChildAccountsPayableReport.Name.Replace("Report", "");
                            if (accountsPayableIntervalXrLabel != null)
                            {
                                accountsPayableIntervalXrLabel.Name = GetLabelName(label, prefix);
                                accountsPayableIntervalXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.ChildAccountsPayableReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                accountsPayableIntervalXrLabel.DataBindings.Add(xrBinding);

                                if (allowDrillDown)
                                {
                                    accountsPayableIntervalXrLabel.BeforePrint += Label_BeforePrint;
                                    accountsPayableIntervalXrLabel.PreviewMouseMove += Label_PreviewMouseMove;
                                    accountsPayableIntervalXrLabel.PreviewDoubleClick += Label_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrDetailLabel = report.CloneLabel(accountsPayableIntervalXrLabel);
                                    xrDetailLabel.LeftF = accountsPayableIntervalXrLabel.LeftF + accountsPayableIntervalXrLabel.WidthF + 2;
                                    report.ChildAccountsPayableDetail.Controls.Add(xrDetailLabel);
                                    accountsPayableIntervalXrLabel = xrDetailLabel;
                                }
                            }

                            prefix = report.AccountsPayableReport.Name.Replace("Report", "");
                            if (accountsPayableIntervalFooterXrLabel != null)
                            {
                                accountsPayableIntervalFooterXrLabel.Name = GetFooterLabelName(label, prefix);
                                accountsPayableIntervalFooterXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.AccountsPayableReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                accountsPayableIntervalFooterXrLabel.DataBindings.Add(xrBinding);

                                xrSummary = new XRSummary(DevExpress.XtraReports.UI.SummaryRunning.Report,
                                    DevExpress.XtraReports.UI.SummaryFunc.Sum, "{0:$#,##0.00}");
                                accountsPayableIntervalFooterXrLabel.Summary = xrSummary;

                                if (allowDrillDown)
                                {
                                    accountsPayableIntervalFooterXrLabel.PreviewMouseMove += FooterLabel_PreviewMouseMove;
                                    accountsPayableIntervalFooterXrLabel.PreviewDoubleClick += FooterLabel_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrFooterLabel = report.CloneLabel(accountsPayableIntervalFooterXrLabel);
                                    xrFooterLabel.LeftF = accountsPayableIntervalFooterXrLabel.LeftF + accountsPayableIntervalFooterXrLabel.WidthF + 2;
                                    report.AccountsPayableReportFooter.Controls.Add(xrFooterLabel);
                                    accountsPayableIntervalFooterXrLabel = xrFooterLabel;
                                }
                            }

                            prefix = report.ChildCreditCardsReport.Name.Replace("Report", "");
                            if (creditCardsIntervalXrLabel != null)
                            {
                                creditCardsIntervalXrLabel.Name = GetLabelName(label, prefix);
                                creditCardsIntervalXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.ChildCreditCardsReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                creditCardsIntervalXrLabel.DataBindings.Add(xrBinding);

                                if (allowDrillDown)
                                {
                                    creditCardsIntervalXrLabel.BeforePrint += Label_BeforePrint;
                                    creditCardsIntervalXrLabel.PreviewMouseMove += Label_PreviewMouseMove;
                                    creditCardsIntervalXrLabel.PreviewDoubleClick += Label_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrDetailLabel = report.CloneLabel(creditCardsIntervalXrLabel);
                                    xrDetailLabel.LeftF = creditCardsIntervalXrLabel.LeftF + creditCardsIntervalXrLabel.WidthF + 2;
                                    report.ChildCreditCardsDetail.Controls.Add(xrDetailLabel);
                                    creditCardsIntervalXrLabel = xrDetailLabel;
                                }
                            }

                            prefix = report.CreditCardsReport.Name.Replace("Report", "");
                            if (creditCardsIntervalFooterXrLabel != null)
                            {
                                creditCardsIntervalFooterXrLabel.Name = GetFooterLabelName(label, prefix);
                                creditCardsIntervalFooterXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.CreditCardsReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                creditCardsIntervalFooterXrLabel.DataBindings.Add(xrBinding);

                                xrSummary = new XRSummary(DevExpress.XtraReports.UI.SummaryRunning.Report,
                                    DevExpress.XtraReports.UI.SummaryFunc.Sum, "{0:$#,##0.00}");
                                creditCardsIntervalFooterXrLabel.Summary = xrSummary;

                                if (allowDrillDown)
                                {
                                    creditCardsIntervalFooterXrLabel.PreviewMouseMove += FooterLabel_PreviewMouseMove;
                                    creditCardsIntervalFooterXrLabel.PreviewDoubleClick += FooterLabel_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrFooterLabel = report.CloneLabel(creditCardsIntervalFooterXrLabel);
                                    xrFooterLabel.LeftF = creditCardsIntervalFooterXrLabel.LeftF + creditCardsIntervalFooterXrLabel.WidthF + 2;
                                    report.CreditCardsReportFooter.Controls.Add(xrFooterLabel);
                                    creditCardsIntervalFooterXrLabel = xrFooterLabel;
                                }
                            }

                            prefix = report.ChildOtherCurrentLiabilitiesReport.Name.Replace("Report", "");
                            if (otherCurrentLiabilitiesIntervalXrLabel != null)
                            {
                                otherCurrentLiabilitiesIntervalXrLabel.Name = GetLabelName(label, prefix);
                                otherCurrentLiabilitiesIntervalXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.ChildOtherCurrentLiabilitiesReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                otherCurrentLiabilitiesIntervalXrLabel.DataBindings.Add(xrBinding);

                                if (allowDrillDown)
                                {
                                    otherCurrentLiabilitiesIntervalXrLabel.BeforePrint += Label_BeforePrint;
                                    otherCurrentLiabilitiesIntervalXrLabel.PreviewMouseMove += Label_PreviewMouseMove;
                                    otherCurrentLiabilitiesIntervalXrLabel.PreviewDoubleClick += Label_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrDetailLabel = report.CloneLabel(otherCurrentLiabilitiesIntervalXrLabel);
                                    xrDetailLabel.LeftF = otherCurrentLiabilitiesIntervalXrLabel.LeftF + otherCurrentLiabilitiesIntervalXrLabel.WidthF + 2;
                                    report.ChildOtherCurrentLiabilitiesDetail.Controls.Add(xrDetailLabel);
                                    otherCurrentLiabilitiesIntervalXrLabel = xrDetailLabel;
                                }
                            }

                            prefix = report.OtherCurrentLiabilitiesReport.Name.Replace("Report", "");
                            if (otherCurrentLiabilitiesIntervalFooterXrLabel != null)
                            {
                                otherCurrentLiabilitiesIntervalFooterXrLabel.Name = GetFooterLabelName(label, prefix);
                                otherCurrentLiabilitiesIntervalFooterXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.OtherCurrentLiabilitiesReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                otherCurrentLiabilitiesIntervalFooterXrLabel.DataBindings.Add(xrBinding);

                                xrSummary = new XRSummary(DevExpress.XtraReports.UI.SummaryRunning.Report,
                                    DevExpress.XtraReports.UI.SummaryFunc.Sum, "{0:$#,##0.00}");
                                otherCurrentLiabilitiesIntervalFooterXrLabel.Summary = xrSummary;

                                if (allowDrillDown)
                                {
                                    otherCurrentLiabilitiesIntervalFooterXrLabel.PreviewMouseMove += FooterLabel_PreviewMouseMove;
                                    otherCurrentLiabilitiesIntervalFooterXrLabel.PreviewDoubleClick += FooterLabel_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrFooterLabel = report.CloneLabel(otherCurrentLiabilitiesIntervalFooterXrLabel);
                                    xrFooterLabel.LeftF = otherCurrentLiabilitiesIntervalFooterXrLabel.LeftF + otherCurrentLiabilitiesIntervalFooterXrLabel.WidthF + 2;
                                    report.OtherCurrentLiabilitiesReportFooter.Controls.Add(xrFooterLabel);
                                    otherCurrentLiabilitiesIntervalFooterXrLabel = xrFooterLabel;
                                }
                            }

                            prefix = report.ChildLongTermLiabilitiesReport.Name.Replace("Report", "");
                            if (longTermLiabilitiesIntervalXrLabel != null)
                            {
                                longTermLiabilitiesIntervalXrLabel.Name = GetLabelName(label, prefix);
                                longTermLiabilitiesIntervalXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.ChildLongTermLiabilitiesReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                longTermLiabilitiesIntervalXrLabel.DataBindings.Add(xrBinding);

                                if (allowDrillDown)
                                {
                                    longTermLiabilitiesIntervalXrLabel.BeforePrint += Label_BeforePrint;
                                    longTermLiabilitiesIntervalXrLabel.PreviewMouseMove += Label_PreviewMouseMove;
                                    longTermLiabilitiesIntervalXrLabel.PreviewDoubleClick += Label_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrDetailLabel = report.CloneLabel(longTermLiabilitiesIntervalXrLabel);
                                    xrDetailLabel.LeftF = longTermLiabilitiesIntervalXrLabel.LeftF + longTermLiabilitiesIntervalXrLabel.WidthF + 2;
                                    report.ChildLongTermLiabilitiesDetail.Controls.Add(xrDetailLabel);
                                    longTermLiabilitiesIntervalXrLabel = xrDetailLabel;
                                }
                            }

                            prefix = report.LongTermLiabilitiesReport.Name.Replace("Report", "");
                            if (longTermLiabilitiesIntervalFooterXrLabel != null)
                            {
                                longTermLiabilitiesIntervalFooterXrLabel.Name = GetFooterLabelName(label, prefix);
                                longTermLiabilitiesIntervalFooterXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.LongTermLiabilitiesReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                longTermLiabilitiesIntervalFooterXrLabel.DataBindings.Add(xrBinding);

                                xrSummary = new XRSummary(DevExpress.XtraReports.UI.SummaryRunning.Report,
                                    DevExpress.XtraReports.UI.SummaryFunc.Sum, "{0:$#,##0.00}");
                                longTermLiabilitiesIntervalFooterXrLabel.Summary = xrSummary;

                                if (allowDrillDown)
                                {
                                    longTermLiabilitiesIntervalFooterXrLabel.PreviewMouseMove += FooterLabel_PreviewMouseMove;
                                    longTermLiabilitiesIntervalFooterXrLabel.PreviewDoubleClick += FooterLabel_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrFooterLabel = report.CloneLabel(longTermLiabilitiesIntervalFooterXrLabel);
                                    xrFooterLabel.LeftF = longTermLiabilitiesIntervalFooterXrLabel.LeftF + longTermLiabilitiesIntervalFooterXrLabel.WidthF + 2;
                                    report.LongTermLiabilitiesReportFooter.Controls.Add(xrFooterLabel);
                                    longTermLiabilitiesIntervalFooterXrLabel = xrFooterLabel;
                                }
                            }

                            prefix = report.CurrentLiabilitiesReport.Name.Replace("Report", "");
                            if (currentLiabilitiesIntervalFooterXrLabel != null)
                            {
                                currentLiabilitiesIntervalFooterXrLabel.Name = GetFooterLabelName(label, prefix);
                                currentLiabilitiesIntervalFooterXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.CurrentLiabilitiesReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                currentLiabilitiesIntervalFooterXrLabel.DataBindings.Add(xrBinding);

                                xrSummary = new XRSummary(DevExpress.XtraReports.UI.SummaryRunning.Report,
                                    DevExpress.XtraReports.UI.SummaryFunc.Sum, "{0:$#,##0.00}");
                                currentLiabilitiesIntervalFooterXrLabel.Summary = xrSummary;

                                if (allowDrillDown)
                                {
                                    currentLiabilitiesIntervalFooterXrLabel.PreviewMouseMove += FooterLabel_PreviewMouseMove;
                                    currentLiabilitiesIntervalFooterXrLabel.PreviewDoubleClick += FooterLabel_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrFooterLabel = report.CloneLabel(currentLiabilitiesIntervalFooterXrLabel);
                                    xrFooterLabel.LeftF = currentLiabilitiesIntervalFooterXrLabel.LeftF + currentLiabilitiesIntervalFooterXrLabel.WidthF + 2;
                                    report.CurrentLiabilitiesReportFooter.Controls.Add(xrFooterLabel);
                                    currentLiabilitiesIntervalFooterXrLabel = xrFooterLabel;
                                }
                            }

                            prefix = report.LiabilitiesReport.Name.Replace("Report", "");
                            if (liabilitiesIntervalFooterXrLabel != null)
                            {
                                liabilitiesIntervalFooterXrLabel.Name = GetFooterLabelName(label, prefix);
                                liabilitiesIntervalFooterXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.LiabilitiesReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                liabilitiesIntervalFooterXrLabel.DataBindings.Add(xrBinding);

                                xrSummary = new XRSummary(DevExpress.XtraReports.UI.SummaryRunning.Report,
                                    DevExpress.XtraReports.UI.SummaryFunc.Sum, "{0:$#,##0.00}");
                                liabilitiesIntervalFooterXrLabel.Summary = xrSummary;

                                if (allowDrillDown)
                                {
                                    liabilitiesIntervalFooterXrLabel.PreviewMouseMove += FooterLabel_PreviewMouseMove;
                                    liabilitiesIntervalFooterXrLabel.PreviewDoubleClick += FooterLabel_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrFooterLabel = report.CloneLabel(liabilitiesIntervalFooterXrLabel);
                                    xrFooterLabel.LeftF = liabilitiesIntervalFooterXrLabel.LeftF + liabilitiesIntervalFooterXrLabel.WidthF + 2;
                                    report.LiabilitiesReportFooter.Controls.Add(xrFooterLabel);
                                    liabilitiesIntervalFooterXrLabel = xrFooterLabel;
                                }
                            }

                            prefix = report.ChildEquityReport.Name.Replace("Report", "");
                            if (equityIntervalXrLabel != null)
                            {
                                equityIntervalXrLabel.Name = GetLabelName(label, prefix);
                                equityIntervalXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.ChildEquityReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                equityIntervalXrLabel.DataBindings.Add(xrBinding);

                                if (allowDrillDown)
                                {
                                    equityIntervalXrLabel.BeforePrint += Label_BeforePrint;
                                    equityIntervalXrLabel.PreviewMouseMove += Label_PreviewMouseMove;
                                    equityIntervalXrLabel.PreviewDoubleClick += Label_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrDetailLabel = report.CloneLabel(equityIntervalXrLabel);
                                    xrDetailLabel.LeftF = equityIntervalXrLabel.LeftF + equityIntervalXrLabel.WidthF + 2;
                                    report.ChildEquityDetail.Controls.Add(xrDetailLabel);
                                    equityIntervalXrLabel = xrDetailLabel;
                                }
                            }

                            prefix = report.NetIncomeReport.Name.Replace("Report", "");
                            if (netIncomeIntervalFooterXrLabel != null)
                            {
                                netIncomeIntervalFooterXrLabel.Name = GetFooterLabelName(label, prefix);
                                netIncomeIntervalFooterXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.NetIncomeReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                netIncomeIntervalFooterXrLabel.DataBindings.Add(xrBinding);

                                xrSummary = new XRSummary(DevExpress.XtraReports.UI.SummaryRunning.Report,
                                    DevExpress.XtraReports.UI.SummaryFunc.Sum, "{0:$#,##0.00}");
                                netIncomeIntervalFooterXrLabel.Summary = xrSummary;

                                if (allowDrillDown)
                                {
                                    netIncomeIntervalFooterXrLabel.PreviewMouseMove += FooterLabel_PreviewMouseMove;
                                    netIncomeIntervalFooterXrLabel.PreviewDoubleClick += FooterLabel_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrFooterLabel = report.CloneLabel(netIncomeIntervalFooterXrLabel);
                                    xrFooterLabel.LeftF = netIncomeIntervalFooterXrLabel.LeftF + netIncomeIntervalFooterXrLabel.WidthF + 2;
                                    report.NetIncomeReportFooter.Controls.Add(xrFooterLabel);
                                    netIncomeIntervalFooterXrLabel = xrFooterLabel;
                                }
                            }

                            prefix = report.EquityNetIncomeReport.Name.Replace("Report", "");
                            if (equityNetIncomeIntervalFooterXrLabel != null)
                            {
                                equityNetIncomeIntervalFooterXrLabel.Name = GetFooterLabelName(label, prefix);
                                equityNetIncomeIntervalFooterXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.EquityNetIncomeReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                equityNetIncomeIntervalFooterXrLabel.DataBindings.Add(xrBinding);

                                xrSummary = new XRSummary(DevExpress.XtraReports.UI.SummaryRunning.Report,
                                    DevExpress.XtraReports.UI.SummaryFunc.Sum, "{0:$#,##0.00}");
                                equityNetIncomeIntervalFooterXrLabel.Summary = xrSummary;

                                if (allowDrillDown)
                                {
                                    equityNetIncomeIntervalFooterXrLabel.PreviewMouseMove += FooterLabel_PreviewMouseMove;
                                    equityNetIncomeIntervalFooterXrLabel.PreviewDoubleClick += FooterLabel_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrFooterLabel = report.CloneLabel(equityNetIncomeIntervalFooterXrLabel);
                                    xrFooterLabel.LeftF = equityNetIncomeIntervalFooterXrLabel.LeftF + equityNetIncomeIntervalFooterXrLabel.WidthF + 2;
                                    report.EquityNetIncomeReportFooter.Controls.Add(xrFooterLabel);
                                    equityNetIncomeIntervalFooterXrLabel = xrFooterLabel;
                                }
                            }

                            prefix = report.LiabilitiesEquityReport.Name.Replace("Report", "");
                            if (liabilitiesEquityIntervalFooterXrLabel != null)
                            {
                                liabilitiesEquityIntervalFooterXrLabel.Name = GetFooterLabelName(label, prefix);
                                liabilitiesEquityIntervalFooterXrLabel.DataBindings.Clear();
                                xrBinding = new XRBinding("Text", report.LiabilitiesEquityReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                liabilitiesEquityIntervalFooterXrLabel.DataBindings.Add(xrBinding);

                                xrSummary = new XRSummary(DevExpress.XtraReports.UI.SummaryRunning.Report,
                                    DevExpress.XtraReports.UI.SummaryFunc.Sum, "{0:$#,##0.00}");
                                liabilitiesEquityIntervalFooterXrLabel.Summary = xrSummary;

                                if (allowDrillDown)
                                {
                                    liabilitiesEquityIntervalFooterXrLabel.PreviewMouseMove += FooterLabel_PreviewMouseMove;
                                    liabilitiesEquityIntervalFooterXrLabel.PreviewDoubleClick += FooterLabel_PreviewDoubleClick;
                                }

                                if (index < count - 1)
                                {
                                    xrFooterLabel = report.CloneLabel(liabilitiesEquityIntervalFooterXrLabel);
                                    xrFooterLabel.LeftF = liabilitiesEquityIntervalFooterXrLabel.LeftF + liabilitiesEquityIntervalFooterXrLabel.WidthF + 2;
                                    report.LiabilitiesEquityReportFooter.Controls.Add(xrFooterLabel);
                                    liabilitiesEquityIntervalFooterXrLabel = xrFooterLabel;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns field + "HeaderLabel" with '-' turned into '_', or an empty string for an empty
        /// field name.
        /// </summary>
        private string GetHeaderLabelName(string fieldName)
        {
            string labelName = string.Empty;

            if (fieldName.Length > 0)
            {
                labelName = fieldName.Replace("-", "_") + "HeaderLabel";
            }

            return labelName;
        }

        /// <summary>
        /// Builds a detail label name as prefix + field + "Label", with '/' turned into '_' so the
        /// name holds no slash. GetRange reverses this. An empty field name gives an empty name.
        /// </summary>
        private string GetLabelName(string fieldName, string prefix)
        {
            string labelName = string.Empty;

            if (fieldName.Length > 0)
            {
                labelName = prefix + fieldName.Replace("/", "_") + "Label";
            }

            return labelName;
        }

        /// <summary>
        /// Captures the data row this label is printing, so that a later double-click knows which
        /// account was clicked.
        /// </summary>
        private void Label_BeforePrint(object sender, PrintEventArgs e)
        {
            XRLabel xrLabel = sender as XRLabel;
            if (xrLabel != null)
            {
                XtraReportBase xtraReportBase = xrLabel.Report;
                if (xtraReportBase != null)
                {
                    xrLabel.Tag = xtraReportBase.GetCurrentRow();
                }
            }
        }

        /// <summary>
        /// Shows a hand cursor over clickable amount labels in the preview.
        /// </summary>
        private void Label_PreviewMouseMove(object sender, PreviewMouseEventArgs e)
        {
            XRLabel xrLabel = sender as XRLabel;
            if (xrLabel != null)
            {
                e.PreviewControl.Parent.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Opens the account transaction window for one account and one interval. The interval end
        /// comes from the clicked label's name, the start from the Show mode, and the account id
        /// from the row stored with the brick. Nothing happens if the name does not parse as a date
        /// or no row is attached.
        /// </summary>
        private void Label_PreviewDoubleClick(object sender, PreviewMouseEventArgs e)
        {
            XRLabel xrLabel = sender as XRLabel;
            if (xrLabel != null)
            {
                DetailReportBand detailReportBand = xrLabel.Report as DetailReportBand;
                if (detailReportBand != null)
                {
                    string reportName = detailReportBand.Name;
                    string prefix = reportName;
                    // Recovers the same prefix that PrepareReport or AddChildReport used for this
                    // band. For example, "ChildEquityLevel42Report" and "ChildEquityReport" both
                    // give "ChildEquity".
                    int index = prefix.IndexOf("Level");
                    if (index > 0)
                    {
                        prefix = prefix.Substring(0, index);
                    }
                    else
                    {
                        prefix = prefix.Replace("Report", "");
                    }
                    string range = GetRange(xrLabel.Name, prefix);
                    DateTime fromDate = DateTime.Today; ;
                    DateTime labelDate = DateTime.Today;
                    // The interval text recovered from the name must parse as a date. Non-date
                    // column names, or names that picked up other text, make the double-click do
                    // nothing.
                    if (DateTime.TryParse(range, out labelDate))
                    {
                        DataRowView dataRowView = e.Brick.Value as DataRowView;
                        if (dataRowView != null)
                        {
                            int generalLedgerAccountId = (int)dataRowView["GeneralLedgerAccountPK"];

                            // The Show value from the last search decides the window start. Any
                            // other enum value leaves fromDate as today.
                            AccountingDictionary.CompanyBalanceSheetReportShowEnum showEnum = (AccountingDictionary.CompanyBalanceSheetReportShowEnum)_criteria.Show;
                            switch (showEnum)
                            {
                                case AccountingDictionary.CompanyBalanceSheetReportShowEnum.MonthOnMonth:
                                    // MonthOnMonth starts on day 1 of the label's month. For
                                    // example, a label on day 30 of month 6 gives a start on day 1
                                    // of month 6.
                                    fromDate = new DateTime(labelDate.Year, labelDate.Month, 1);
                                    break;
                                // QuarterAtAGlance starts three months before the first of the
                                // label's month. For example, a label in month 6 gives a start on
                                // day 1 of month 3.
                                case AccountingDictionary.CompanyBalanceSheetReportShowEnum.QuarterAtAGlance:
                                    fromDate = new DateTime(labelDate.Year, labelDate.Month, 1);
                                    fromDate = fromDate.AddMonths(-3);
                                    break;
                                case AccountingDictionary.CompanyBalanceSheetReportShowEnum.YTDAtAGlance:
                                    fromDate = new DateTime(labelDate.Year, 1, 1);
                                    break;
                            }

                            // A single-id list is passed, so only the clicked account is shown,
                            // without its sub-accounts. The footer handler adds descendants.
                            List<int> generalLedgerAccountIdList = new List<int>();
                            generalLedgerAccountIdList.Add(generalLedgerAccountId);
                            UIManager.UIManager.ShowAccountTransactionReportWindow(fromDate, labelDate, generalLedgerAccountIdList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reverses GetLabelName. It cuts the name at "Level" (nested labels) or strips "Label",
        /// removes the band prefix, and turns '_' back into '/'. For example,
        /// "ChildEquityx_yLevel42Label" with prefix "ChildEquity" gives "x/y". An empty name gives
        /// an empty string.
        /// </summary>
        private string GetRange(string labelName, string prefix)
        {
            string result = string.Empty;

            string value = labelName;
            if (value.Length > 0)
            {
                int index = value.IndexOf("Level");
                if (index > 0)
                {
                    value = value.Substring(0, index);
                }
                else
                {
                    value = value.Replace("Label", "");
                }

                if (prefix.Length > 0)
                {
                    value = value.Replace(prefix, "");
                }
                value = value.Replace("_", "/");

                result = value;
            }

            return result;
        }

        /// <summary>
        /// Shows a hand cursor over clickable footer totals.
        /// </summary>
        private void FooterLabel_PreviewMouseMove(object sender, PreviewMouseEventArgs e)
        {
            XRLabel xrLabel = sender as XRLabel;
            if (xrLabel != null)
            {
                e.PreviewControl.Parent.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Opens the transaction window for a footer total. For nested level bands the account id
        /// is parsed from the band name and its descendants are added. For fixed section footers a
        /// list of account type codes is chosen by matching the band's name against the root
        /// report's section bands. The interval is derived from the footer label name and the Show
        /// mode.
        /// </summary>
        private void FooterLabel_PreviewDoubleClick(object sender, PreviewMouseEventArgs e)
        {
            XRLabel xrLabel = sender as XRLabel;
            if (xrLabel != null)
            {
                Lorrania.Accounting.Report.Design.CompanyBalanceSheetReport rootReport = xrLabel.RootReport as Lorrania.Accounting.Report.Design.CompanyBalanceSheetReport;
                DetailReportBand rootDetailReportBand = xrLabel.Report as DetailReportBand;
                if (rootReport != null && rootDetailReportBand != null)
                {
                    DateTime fromDate = DateTime.Today; ;
                    DateTime toDate = DateTime.Today;

                    string reportName = rootDetailReportBand.Name;
                    string prefix = string.Empty;
                    // The same Level/Report parsing as Label_PreviewDoubleClick. The index is
                    // kept, because below it marks where the account id starts in a nested band's
                    // name.
                    int index = reportName.IndexOf("Level");
                    if (index > 0)
                    {
                        prefix = reportName.Substring(0, index);
                    }
                    else
                    {
                        prefix = reportName.Replace("Report", "");
                    }
                    string range = GetFooterRange(xrLabel.Name, prefix);
                    if (DateTime.TryParse(range, out toDate))
                    {
                        AccountingDictionary.CompanyBalanceSheetReportShowEnum showEnum = (AccountingDictionary.CompanyBalanceSheetReportShowEnum)_criteria.Show;
                        switch (showEnum)
                        {
                            case AccountingDictionary.CompanyBalanceSheetReportShowEnum.MonthOnMonth:
                                // MonthOnMonth first steps back to the last day of the previous
                                // month, and the +1 below brings it to day 1 of toDate's month.
                                fromDate = new DateTime(toDate.Year, toDate.Month, 1).AddDays(-1);
                                break;
                            case AccountingDictionary.CompanyBalanceSheetReportShowEnum.QuarterAtAGlance:
                                // QuarterAtAGlance goes to three months before the first of
                                // toDate's month, minus a day, and the +1 then gives day 1 of that
                                // month. A toDate in month 6 gives a start on day 1 of month 3.
                                fromDate = new DateTime(toDate.Year, toDate.Month, 1).AddMonths(-3).AddDays(-1);
                                break;
                            case AccountingDictionary.CompanyBalanceSheetReportShowEnum.YTDAtAGlance:
                                // YTDAtAGlance takes the year up to toDate. For example, a toDate
                                // on day 31 of month 3 in year Y gives, after the +1 day, day 1 of
                                // month 4 in year Y-1. For other Show values the start becomes
                                // tomorrow.
                                fromDate = toDate.AddYears(-1);
                                break;
                        }
                        fromDate = fromDate.AddDays(1);

                        int generalLedgerAccountId = 0;
                        // Computes the length of the id text between "Level" and "Report". For
                        // "ChildEquityLevel42Report", "Level" is at 11, so the id starts at 16,
                        // "Report" is at 18, and the length is 2, which gives "42". When "Level"
                        // is absent, the length stays 0 and the type-code branch is used.
                        if (index > 0)
                        {
                            index += 5;
                            int index1 = reportName.IndexOf("Report");
                            generalLedgerAccountId = index1 - index;
                        }

                        if (generalLedgerAccountId > 0)
                        {
                            int accountId = -1;
                            if (int.TryParse(reportName.Substring(index, generalLedgerAccountId), out accountId))
                            {
                                List<int> generalLedgerAccountIdList = new List<int>();
                                generalLedgerAccountIdList.Add(accountId);
                                // The clicked account and all its descendants (via AddChildId) are
                                // shown together, matching the footer total, which covers the
                                // whole subtree at that level.
                                AddChildId(accountId, generalLedgerAccountIdList);

                                UIManager.UIManager.ShowAccountTransactionReportWindow(fromDate, toDate, generalLedgerAccountIdList);
                            }
                        }
                        else
                        {
                            // Fixed section footers map to the type codes their totals were built
                            // from in SearchData. A band name that matches none of the sections
                            // leaves the list empty, and no window is opened.
                            List<string> accountTypeCodeList = new List<string>();

                            if ((reportName == rootReport.AssetsReport.Name) ||
                                (reportName == rootReport.CurrentAssetsReport.Name))
                            {
                                accountTypeCodeList.Add("001");
                                accountTypeCodeList.Add("002");
                                accountTypeCodeList.Add("003");
                                if (reportName == rootReport.AssetsReport.Name)
                                {
                                    accountTypeCodeList.Add("004");
                                    accountTypeCodeList.Add("005");
                                }
                            }
                            else if (reportName == rootReport.CheckingSavingsReport.Name)
                            {
                                accountTypeCodeList.Add("001");
                            }
                            else if (reportName == rootReport.AccountsReceivableReport.Name)
                            {
                                accountTypeCodeList.Add("002");
                            }
                            else if (reportName == rootReport.OtherCurrentAssetsReport.Name)
                            {
                                accountTypeCodeList.Add("003");
                            }
                            else if (reportName == rootReport.OtherAssetsReport.Name)
                            {
                                accountTypeCodeList.Add("004");
                                accountTypeCodeList.Add("005");
                            }
                            else if (reportName == rootReport.LiabilitiesEquityReport.Name)
                            {
                                accountTypeCodeList.Add("006");
                                accountTypeCodeList.Add("007");
                                accountTypeCodeList.Add("008");
                                accountTypeCodeList.Add("009");
                                accountTypeCodeList.Add("010");
                                accountTypeCodeList.Add("011");
                                accountTypeCodeList.Add("012");
                                accountTypeCodeList.Add("013");
                                accountTypeCodeList.Add("014");
                                accountTypeCodeList.Add("015");
                            }
                            else if ((reportName == rootReport.LiabilitiesReport.Name) ||
                                (reportName == rootReport.CurrentLiabilitiesReport.Name))
                            {
                                accountTypeCodeList.Add("006");
                                accountTypeCodeList.Add("007");
                                accountTypeCodeList.Add("008");
                                accountTypeCodeList.Add("009");
                            }
                            else if (reportName == rootReport.AccountsPayableReport.Name)
                            {
                                accountTypeCodeList.Add("006");
                            }
                            else if (reportName == rootReport.CreditCardsReport.Name)
                            {
                                accountTypeCodeList.Add("007");
                            }
                            else if (reportName == rootReport.OtherCurrentLiabilitiesReport.Name)
                            {
                                accountTypeCodeList.Add("008");
                            }
                            else if (reportName == rootReport.LongTermLiabilitiesReport.Name)
                            {
                                accountTypeCodeList.Add("009");
                            }
                            else if (reportName == rootReport.EquityNetIncomeReport.Name)
                            {
                                accountTypeCodeList.Add("010");
                                accountTypeCodeList.Add("011");
                                accountTypeCodeList.Add("012");
                                accountTypeCodeList.Add("013");
                                accountTypeCodeList.Add("014");
                                accountTypeCodeList.Add("015");
                            }
                            else if (reportName == rootReport.EquityReport.Name)
                            {
                                accountTypeCodeList.Add("010");
                            }
                            else if (reportName == rootReport.NetIncomeReport.Name)
                            {
                                accountTypeCodeList.Add("011");
                                accountTypeCodeList.Add("012");
                                accountTypeCodeList.Add("013");
                                accountTypeCodeList.Add("014");
                                accountTypeCodeList.Add("015");
                            }

                            if (accountTypeCodeList.Count > 0)
                            {
                                UIManager.UIManager.ShowAccountTransactionReportWindow(fromDate, toDate, accountTypeCodeList);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reverses GetFooterLabelName in the same way GetRange does, stripping "FooterLabel"
        /// instead of "Label" when there is no Level part. For example,
        /// "CheckingSavingsx_yFooterLabel" with prefix "CheckingSavings" gives "x/y".
        /// </summary>
        private string GetFooterRange(string footerLabelName, string prefix)
        {
            string result = string.Empty;

            string value = footerLabelName;
            if (value.Length > 0)
            {
                int index = value.IndexOf("Level");
                if (index > 0)
                {
                    value = value.Substring(0, index);
                }
                else
                {
                    value = value.Replace("FooterLabel", "");
                }

                if (prefix.Length > 0)
                {
                    value = value.Replace(prefix, "");
                }
                value = value.Replace("_", "/");

                result = value;
            }

            return result;
        }

        /// <summary>
        /// Appends to idList every descendant of parentId found in _dataTable, depth first. Each
        /// child is listed before its own children.
        /// </summary>
        private void AddChildId(int parentId, List<int> idList)
        {
            // The direct children are copied into a local list before any recursion. Each
            // recursive call re-filters and then clears the same shared DefaultView, so reading
            // the view while recursing would see the wrong rows.
            List<int> value = new List<int>();

            DataView dataView = _dataTable.DefaultView;
            dataView.RowFilter = "SubAccountOfFK = " + parentId;
            int count = dataView.Count;
            for (int index = 0; index < count; index++)
            {
                DataRowView dataRowView = dataView[index];
                if (dataRowView["GeneralLedgerAccountPK"] != DBNull.Value)
                {
                    int id = (int)dataRowView["GeneralLedgerAccountPK"];
                    value.Add(id);
                }
            }
            // The filter is cleared before recursing, so the view is unfiltered again when this
            // call returns.
            dataView.RowFilter = string.Empty;

            count = value.Count;
            for (int index = 0; index < count; index++)
            {
                int id = value[index];
                idList.Add(id);

                AddChildId(id, idList);
            }
        }

        /// <summary>
        /// Builds prefix + field + "FooterLabel" with '/' turned into '_'. GetFooterRange reverses
        /// this. An empty field name gives an empty name.
        /// </summary>
        private string GetFooterLabelName(string fieldName, string prefix)
        {
            string labelName = string.Empty;

            if (fieldName.Length > 0)
            {
                labelName = prefix + fieldName.Replace("/", "_") + "FooterLabel";
            }

            return labelName;
        }

        /// <summary>
        /// Printing and export reuse the table from the last search without querying again.
        /// </summary>
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            return _dataTable;
        }

        /// <summary>
        /// Builds the print-out variant. Its BeforePrint runs PrepareReport without drill-down, and
        /// several section bands filter directly by type code instead of by synthetic total id. The
        /// Child* row-changed handlers are still attached, so nested sub-account bands are produced
        /// here as well.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            Lorrania.Accounting.Report.Design.CompanyBalanceSheetReport report = new Lorrania.Accounting.Report.Design.CompanyBalanceSheetReport();
            report.BeforePrint += new PrintEventHandler(PrintOutCompanyBalanceSheetReport_BeforePrint);
            report.ChildCheckingSavingsReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            report.ChildAccountsReceivableReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            report.ChildOtherCurrentAssetsReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            report.ChildOtherAssetsReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            report.ChildAccountsPayableReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            report.ChildCreditCardsReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            report.ChildOtherCurrentLiabilitiesReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            report.ChildLongTermLiabilitiesReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            report.ChildEquityReport.DataSourceRowChanged += Report_DataSourceRowChanged;
            SetReportParameters(report);
            report.DataSource = _dataTable;
            report.AssetsReport.FilterString = "GeneralLedgerAccountPK = -2";
            report.CurrentAssetsReport.FilterString = "GeneralLedgerAccountPK = -21";
            // In this variant CheckingSavingsReport lists top-level type '001' accounts itself,
            // instead of selecting the -211 total row as in DisplayResult.
            report.CheckingSavingsReport.FilterString = "(AccountTypeCode = '001') AND (SubAccountOfFK IS NULL)";
            report.AccountsReceivableReport.FilterString = "(AccountTypeCode = '002') AND (SubAccountOfFK IS NULL)";
            report.OtherCurrentAssetsReport.FilterString = "(AccountTypeCode = '003') AND (SubAccountOfFK IS NULL)";
            report.OtherAssetsReport.FilterString = "((AccountTypeCode = '004') OR (AccountTypeCode = '005')) AND (SubAccountOfFK IS NULL)";
            report.LiabilitiesEquityReport.FilterString = "GeneralLedgerAccountPK = -3";
            report.LiabilitiesReport.FilterString = "GeneralLedgerAccountPK = -31";
            report.CurrentLiabilitiesReport.FilterString = "GeneralLedgerAccountPK = -311";
            report.AccountsPayableReport.FilterString = "(AccountTypeCode = '006') AND (SubAccountOfFK IS NULL)";
            report.CreditCardsReport.FilterString = "(AccountTypeCode = '007') AND (SubAccountOfFK IS NULL)";
            report.OtherCurrentLiabilitiesReport.FilterString = "(AccountTypeCode = '008') AND (SubAccountOfFK IS NULL)";
            report.LongTermLiabilitiesReport.FilterString = "(AccountTypeCode = '009') AND (SubAccountOfFK IS NULL)";
            report.EquityNetIncomeReport.FilterString = "GeneralLedgerAccountPK = -32";
            report.EquityReport.FilterString = "(AccountTypeCode = '010') AND (SubAccountOfFK IS NULL)";
            report.NetIncomeReport.FilterString = "((AccountTypeCode = '011') OR (AccountTypeCode = '012') OR (AccountTypeCode = '013') OR (AccountTypeCode = '014') OR (AccountTypeCode = '015')) AND (SubAccountOfFK IS NULL)";

            return report;
        }

        /// <summary>
        /// The print-out report gets the same label layout as the screen version, but without hover
        /// or double-click handlers on the top-level labels.
        /// </summary>
        private void PrintOutCompanyBalanceSheetReport_BeforePrint(object sender, PrintEventArgs e)
        {
            Lorrania.Accounting.Report.Design.CompanyBalanceSheetReport report = sender as Lorrania.Accounting.Report.Design.CompanyBalanceSheetReport;
            PrepareReport(report, false);
        }

        /// <summary>
        /// Passes the current division name and the search's end date to the report. Any exception
        /// while setting them is swallowed, and if setting DivisionName throws, ReportDate is not
        /// set.
        /// </summary>
        protected override void SetReportParameters(LorraniaReport report)
        {
            try
            {
                report.Parameters["DivisionName"].Value = UserContext.CurrentDivision.Name;
                report.Parameters["ReportDate"].Value = _criteria.ToDate;
            }
            catch { }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Re-sorts the cached table when the user picks a new sort option. Changes made while
        /// IsProcessing is set, such as during combo setup, are ignored, and the flag is raised
        /// during the sort so nested selection events are ignored too.
        /// </summary>
        private void SortByComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;

            SortData(_dataTable);

            IsProcessing = false;
        }

        #endregion
    }
}
