/*
 * Builds a multi-column profit and loss statement from general-ledger balances for a date range.
 * SearchData queries the balances, adds any parent accounts that are missing, and appends summary
 * rows with negative keys. DisplayResult keeps the table in _dataTable, sorts it and wires a
 * banded report whose sections filter either on those summary keys or on top-level accounts of one
 * type code. When the report prints, PrepareReport expands template labels into one label per
 * amount column, and AddChildReport nests a band per sub-account level. Label names encode the
 * column and band names encode the account id, so the double-click handlers can parse them back
 * and open a transaction report for the clicked dates and accounts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Lorrania.Accounting.Report.Design;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Controls;
using Lorrania.Maintenance.UIManager;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Accounting.UIManager;
using System.Windows.Forms;
using System.Windows.Controls;
using Lorrania.Client.UIManager;
using ProfitAndLossReportDesign = Lorrania.Accounting.Report.Design.ProfitAndLossReport;
using ProfitAndLossReportShowEnum = Lorrania.BusinessObjects.Enums.AccountingDictionary.ProfitAndLossReportShowEnum;
using ProfitAndLossReportSortByEnum = Lorrania.BusinessObjects.Enums.AccountingDictionary.ProfitAndLossReportSortByEnum;

namespace Lorrania.Accounting
{
    /// <summary>
    /// Interaction logic for ProfitAndLossReport.xaml
    /// </summary>
    public partial class ProfitAndLossReport : LorraniaQueryWindowUserControl
    {
        /// <summary>
        /// Source of the balance table. It is assigned in Initialize and used only by SearchData.
        /// </summary>
        private IGeneralLedgerSummaryTotalManager _generalLedgerSummaryTotalManager;
        /// <summary>
        /// One criteria object reused for every search. SearchData resets and refills it, and the
        /// drill-down handlers read its Show value later while SetReportParameters reads its
        /// ToDate, so both reflect the last search rather than the controls' current state.
        /// </summary>
        private GeneralLedgerSummaryTotalSearchCriteria _criteria = new GeneralLedgerSummaryTotalSearchCriteria();
        /// <summary>
        /// Horizontal offset, in report units, that AddChildReport uses for nested levels.
        /// Account-text labels move right by it; amount detail labels are cloned this much further
        /// left and this much narrower.
        /// </summary>
        private int _indent = 10;
        /// <summary>
        /// Result of the last search, set in DisplayResult. AddChildReport, PrepareReport,
        /// AddChildId, the sort handler and the print path all read this one table, so each new
        /// search replaces what they work on.
        /// </summary>
        private DataTable _dataTable;

        public ProfitAndLossReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the balance manager and sets the report group code before the base initialization
        /// runs. SearchData calls the manager, so it has to be assigned before any search starts.
        /// </summary>
        public override void Initialize()
        {
            _generalLedgerSummaryTotalManager = ManagerFactory.GetInstance().GetManager<IGeneralLedgerSummaryTotalManager>();
            base.ReportGroupCode = "063";
            base.Initialize();
        }

        /// <summary>
        /// Fills the two option combo boxes and then lets the base class load its own control data.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadShowComboBox();
            LoadSortByComboBox();

            base.LoadControlsData();
        }

        /// <summary>
        /// Binds the Show options as key/value pairs, displayed by Value and selected by Key.
        /// SearchData stores that Key in the criteria, and the drill-down handlers later cast it to
        /// ProfitAndLossReportShowEnum.
        /// </summary>
        private void LoadShowComboBox()
        {
            // IsProcessing is raised while the item source changes, so selection handlers that
            // check it, such as SortByComboBox_SelectionChanged, return early instead of acting on
            // a half-loaded list.
            base.IsProcessing = true;
            // Clearing the source first makes the following assignment replace the items, even
            // when the same dictionary instance is assigned again.
            this.showComboBox.ItemsSource = null;
            this.showComboBox.ItemsSource = AccountingReportDictionary.ProfitAndLossReportShow;
            this.showComboBox.DisplayMemberPath = "Value";
            this.showComboBox.SelectedValuePath = "Key";
            base.IsProcessing = false;
        }

        /// <summary>
        /// Binds the sort options the same way. SortData casts the selected item to
        /// KeyValuePair&lt;ProfitAndLossReportSortByEnum, string&gt;, so this source must hold
        /// pairs of exactly that type.
        /// </summary>
        private void LoadSortByComboBox()
        {
            base.IsProcessing = true;
            this.sortByComboBox.ItemsSource = null;
            this.sortByComboBox.ItemsSource = AccountingReportDictionary.ProfitAndLossReportSortBy;
            this.sortByComboBox.DisplayMemberPath = "Value";
            this.sortByComboBox.SelectedValuePath = "Key";
            base.IsProcessing = false;
        }

        /// <summary>
        /// Sets the default range to the first day of the current month through today, selects the
        /// first entry in each combo box and runs an initial search. The processing flag is held
        /// while the selections change, so the sort handler ignores them.
        /// </summary>
        protected override void SetupControls()
        {
            base.IsProcessing = true;

            DateTime today = DateTime.Today;
            // AddDays(1 - Day) steps back to day 1 of the month. On day 17 it adds -16; on day 1
            // it adds 0 and leaves the date unchanged.
            this.dateDateRangePicker.StartDate = today.AddDays(1 - today.Day);
            this.dateDateRangePicker.EndDate = today;

            // Index -1 leaves the combo box without a selection when it has no items. Otherwise
            // the first entry is chosen.
            int selectedIndex = -1;
            if (this.showComboBox.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            this.showComboBox.SelectedIndex = selectedIndex;

            selectedIndex = -1;
            if (this.sortByComboBox.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            this.sortByComboBox.SelectedIndex = selectedIndex;

            // The flag is lowered before base.SetupControls and Search, so those run with handlers
            // active.
            base.IsProcessing = false;

            base.SetupControls();
            // Triggers the first search with the default range and the first Show and sort
            // options.
            Search();
        }

        /// <summary>
        /// Rejects a missing start date, a missing end date, or an end date earlier than the start.
        /// Each case shows a localized message, focuses the picker and returns false. Equal dates
        /// are accepted. SearchData reads both dates through Nullable.Value, which throws when no
        /// value is set, so it relies on this check having passed.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            if (!this.dateDateRangePicker.StartDate.HasValue)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ProfitAndLossReport", "BlankFromDateValidationDialogMessage"));
                this.dateDateRangePicker.Focus();
                return false;
            }
            else if (!this.dateDateRangePicker.EndDate.HasValue)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ProfitAndLossReport", "BlankToDateValidationDialogMessage"));
                this.dateDateRangePicker.Focus();
                return false;
            }
            else if (this.dateDateRangePicker.EndDate.Value < this.dateDateRangePicker.StartDate.Value)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ProfitAndLossReport", "InvalidToDateValidationDialogMessage"));
                this.dateDateRangePicker.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Queries balances for the selected range and Show option, then changes the returned table
        /// in place. Missing parent accounts are added with zero amounts, and summary rows with
        /// negative keys are appended for the report sections to filter on. Columns 0 to 3 are
        /// treated as descriptive, and every column from index 4 on is an amount column, one per
        /// report interval. A null table from the manager is returned unchanged.
        /// </summary>
        protected override object SearchData()
        {
            // ResetAll clears anything left from the previous search before the three fields are
            // set again.
            this._criteria.ResetAll();
            this._criteria.FromDate = this.dateDateRangePicker.StartDate.Value;
            this._criteria.ToDate = this.dateDateRangePicker.EndDate.Value;
            // SelectedValue is the Key of the chosen Show pair. It is null when the combo box has
            // no selection.
            this._criteria.Show = this.showComboBox.SelectedValue;

            DataTable resultDataTable = this._generalLedgerSummaryTotalManager.FindBalanceByCriteria(this._criteria);

            if (resultDataTable != null)
            {
                // The row count is captured before the loop, so rows appended by AddParentRow are
                // not visited here. AddParentRow walks up from each row it appends by itself.
                int rowCount = resultDataTable.Rows.Count;
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                {
                    DataRow dataRow = resultDataTable.Rows[rowIndex];
                    // Only sub-account rows need ancestors. AddParentRow adds any ancestor missing
                    // from the table, so every nested report level has a parent row to hang under.
                    if (dataRow["SubAccountOfFK"] != System.DBNull.Value)
                    {
                        int parentId = (int)dataRow["SubAccountOfFK"];
                        AddParentRow(resultDataTable, parentId);
                    }
                }

                DataRow totalRow = null;
                // Column count is read after the parent rows are added. AddParentRow adds rows but
                // no columns, so the count is the same as the query returned.
                int colunnCount = resultDataTable.Columns.Count;

                // Net Income
                totalRow = resultDataTable.NewRow();
                // Net income row, key -2. Each amount column holds (revenue - cost of goods -
                // expense) + (other income - other expense), where each term is a SUM over the
                // rows of one type code. Example: 1000, 400, 300, 50 and 20 give (1000 - 400 -
                // 300) + (50 - 20) = 330.
                totalRow["GeneralLedgerAccountPK"] = -2;
                // Starting at index 4 skips the descriptive columns. A table with four or fewer
                // columns gets summary rows with keys but no amounts.
                for (int columnIndex = 4; columnIndex < colunnCount; columnIndex++)
                {
                    DataColumn dataColumn = resultDataTable.Columns[columnIndex];
                    string dataColumnName = dataColumn.ColumnName;

                    decimal revenue = 0M;
                    // Compute returns DBNull when no row matches the filter, so each term defaults
                    // to 0. Parent rows added above carry zeros and summary rows have no
                    // AccountTypeCode, so neither changes these sums.
                    object revenueObj = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '011')");
                    if (revenueObj != System.DBNull.Value)
                    {
                        revenue = (decimal)revenueObj;
                    }

                    decimal costOfGoods = 0M;
                    object costOfGoodsObj = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '012')");
                    if (costOfGoodsObj != System.DBNull.Value)
                    {
                        costOfGoods = (decimal)costOfGoodsObj;
                    }

                    decimal expense = 0M;
                    object expenseObj = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '013')");
                    if (expenseObj != System.DBNull.Value)
                    {
                        expense = (decimal)expenseObj;
                    }

                    decimal otherIncome = 0M;
                    object otherIncomeObj = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '014')");
                    if (otherIncomeObj != System.DBNull.Value)
                    {
                        otherIncome = (decimal)otherIncomeObj;
                    }

                    decimal otherExpense = 0M;
                    object otherExpenseObj = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '015')");
                    if (otherExpenseObj != System.DBNull.Value)
                    {
                        otherExpense = (decimal)otherExpenseObj;
                    }

                    totalRow[dataColumnName] = (revenue - costOfGoods - expense) + (otherIncome - otherExpense);
                }
                // The row is added only after all its columns are computed. Because it has no
                // AccountTypeCode, it is left out of the type-filtered sums for the rows that
                // follow.
                resultDataTable.Rows.Add(totalRow);

                // Operating Income
                totalRow = resultDataTable.NewRow();
                // Operating income row, key -21. It is revenue - cost of goods - expense without
                // the other-income terms, so the example above gives 1000 - 400 - 300 = 300.
                totalRow["GeneralLedgerAccountPK"] = -21;
                for (int columnIndex = 4; columnIndex < colunnCount; columnIndex++)
                {
                    DataColumn dataColumn = resultDataTable.Columns[columnIndex];
                    string dataColumnName = dataColumn.ColumnName;

                    decimal revenue = 0M;
                    object revenueObj = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '011')");
                    if (revenueObj != System.DBNull.Value)
                    {
                        revenue = (decimal)revenueObj;
                    }

                    decimal costOfGoods = 0M;
                    object costOfGoodsObj = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '012')");
                    if (costOfGoodsObj != System.DBNull.Value)
                    {
                        costOfGoods = (decimal)costOfGoodsObj;
                    }

                    decimal expense = 0M;
                    object expenseObj = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '013')");
                    if (expenseObj != System.DBNull.Value)
                    {
                        expense = (decimal)expenseObj;
                    }

                    totalRow[dataColumnName] = (revenue - costOfGoods - expense);
                }
                resultDataTable.Rows.Add(totalRow);

                // Gross Profit
                totalRow = resultDataTable.NewRow();
                // Gross profit row, key -211. It is revenue - cost of goods, so the same example
                // gives 1000 - 400 = 600.
                totalRow["GeneralLedgerAccountPK"] = -211;
                for (int columnIndex = 4; columnIndex < colunnCount; columnIndex++)
                {
                    DataColumn dataColumn = resultDataTable.Columns[columnIndex];
                    string dataColumnName = dataColumn.ColumnName;

                    decimal revenue = 0M;
                    object revenueObj = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '011')");
                    if (revenueObj != System.DBNull.Value)
                    {
                        revenue = (decimal)revenueObj;
                    }

                    decimal costOfGoods = 0M;
                    object costOfGoodsObj = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '012')");
                    if (costOfGoodsObj != System.DBNull.Value)
                    {
                        costOfGoods = (decimal)costOfGoodsObj;
                    }
                    totalRow[dataColumnName] = (revenue - costOfGoods);
                }
                resultDataTable.Rows.Add(totalRow);

                // The per-type section rows -2111, -2112 and -212 are added only when at least one
                // account of that type is in the table. A section with no accounts then has no row
                // for its band filter to match. The combined rows -2, -21, -211 and -22 are added
                // unconditionally.
                int count = (int)resultDataTable.Compute("COUNT([GeneralLedgerAccountPK])", "(AccountTypeCode = '011')");
                if (count > 0)
                {
                    totalRow = resultDataTable.NewRow();
                    totalRow["GeneralLedgerAccountPK"] = -2111;
                    for (int columnIndex = 4; columnIndex < colunnCount; columnIndex++)
                    {
                        DataColumn dataColumn = resultDataTable.Columns[columnIndex];
                        string dataColumnName = dataColumn.ColumnName;

                        // The raw SUM result is stored without the DBNull-to-zero step used for
                        // the combined rows above.
                        totalRow[dataColumnName] = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '011')");
                    }
                    resultDataTable.Rows.Add(totalRow);
                }

                // Same present-only rule for the type code the combined rows treat as cost of
                // goods.
                count = (int)resultDataTable.Compute("COUNT([GeneralLedgerAccountPK])", "(AccountTypeCode = '012')");
                if (count > 0)
                {
                    totalRow = resultDataTable.NewRow();
                    totalRow["GeneralLedgerAccountPK"] = -2112;
                    for (int columnIndex = 4; columnIndex < colunnCount; columnIndex++)
                    {
                        DataColumn dataColumn = resultDataTable.Columns[columnIndex];
                        string dataColumnName = dataColumn.ColumnName;

                        totalRow[dataColumnName] = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '012')");
                    }
                    resultDataTable.Rows.Add(totalRow);
                }

                // Same present-only rule for the type code the combined rows treat as expense.
                count = (int)resultDataTable.Compute("COUNT([GeneralLedgerAccountPK])", "(AccountTypeCode = '013')");
                if (count > 0)
                {
                    totalRow = resultDataTable.NewRow();
                    totalRow["GeneralLedgerAccountPK"] = -212;
                    for (int columnIndex = 4; columnIndex < colunnCount; columnIndex++)
                    {
                        DataColumn dataColumn = resultDataTable.Columns[columnIndex];
                        string dataColumnName = dataColumn.ColumnName;

                        totalRow[dataColumnName] = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '013')");
                    }
                    resultDataTable.Rows.Add(totalRow);
                }

                // Other Income Expense
                totalRow = resultDataTable.NewRow();
                // Other income and expense row, key -22. It is other income - other expense, 50 -
                // 20 = 30 in the example, and 0 when neither type occurs.
                totalRow["GeneralLedgerAccountPK"] = -22;
                for (int columnIndex = 4; columnIndex < colunnCount; columnIndex++)
                {
                    DataColumn dataColumn = resultDataTable.Columns[columnIndex];
                    string dataColumnName = dataColumn.ColumnName;

                    decimal otherIncome = 0M;
                    object otherIncomeObj = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '014')");
                    if (otherIncomeObj != System.DBNull.Value)
                    {
                        otherIncome = (decimal)otherIncomeObj;
                    }

                    decimal otherExpense = 0M;
                    object otherExpenseObj = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '015')");
                    if (otherExpenseObj != System.DBNull.Value)
                    {
                        otherExpense = (decimal)otherExpenseObj;
                    }

                    totalRow[dataColumnName] = otherIncome - otherExpense;
                }
                resultDataTable.Rows.Add(totalRow);

                // The other-income row -221 and the other-expense row -222 follow the same
                // present-only rule as the earlier per-type rows.
                count = (int)resultDataTable.Compute("COUNT([GeneralLedgerAccountPK])", "(AccountTypeCode = '014')");
                if (count > 0)
                {
                    totalRow = resultDataTable.NewRow();
                    totalRow["GeneralLedgerAccountPK"] = -221;
                    for (int columnIndex = 4; columnIndex < colunnCount; columnIndex++)
                    {
                        DataColumn dataColumn = resultDataTable.Columns[columnIndex];
                        string dataColumnName = dataColumn.ColumnName;

                        totalRow[dataColumnName] = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '014')");
                    }
                    resultDataTable.Rows.Add(totalRow);
                }

                count = (int)resultDataTable.Compute("COUNT([GeneralLedgerAccountPK])", "(AccountTypeCode = '015')");
                if (count > 0)
                {
                    totalRow = resultDataTable.NewRow();
                    totalRow["GeneralLedgerAccountPK"] = -222;
                    for (int columnIndex = 4; columnIndex < colunnCount; columnIndex++)
                    {
                        DataColumn dataColumn = resultDataTable.Columns[columnIndex];
                        string dataColumnName = dataColumn.ColumnName;

                        totalRow[dataColumnName] = resultDataTable.Compute("SUM([" + dataColumnName + "])", "(AccountTypeCode = '015')");
                    }
                    resultDataTable.Rows.Add(totalRow);
                }
            }

            // The table is returned unsorted. DisplayResult and the sort-by handler set the order
            // through its default view.
            return resultDataTable;
        }

        /// <summary>
        /// Makes sure parentId and all its ancestors are rows in the table. If the parent already
        /// exists, it recurses to that row's own parent. If not, it builds the row from
        /// CachedData.GeneralLedgerAccountList with zero amounts and recurses on the new row's
        /// parent. The walk stops at an account with no parent or one missing from the cache.
        /// Example: with only 90 returned and 90 under 80 under 57, it adds 80 and then 57.
        /// </summary>
        private void AddParentRow(DataTable dataTable, int parentId)
        {
            // Verify that parent is not on the list
            DataView dataView = dataTable.DefaultView;
            // The shared DefaultView filter is used here as a lookup. It is reset to empty in both
            // branches so later readers of the view see every row.
            dataView.RowFilter = "(GeneralLedgerAccountPK = " + parentId + ")";
            int rowCount = dataView.Count;
            if (rowCount > 0)
            {
                // The row is taken from index 0 before the filter is cleared, because clearing the
                // filter changes which row index 0 refers to.
                DataRowView dataRowView = dataView[0];
                dataView.RowFilter = string.Empty;
                if (dataRowView["SubAccountOfFK"] != System.DBNull.Value)
                {
                    int nextParentId = (int)dataRowView["SubAccountOfFK"];
                    AddParentRow(dataTable, nextParentId);
                }
            }
            else
            {
                dataView.RowFilter = string.Empty;
                ObservableCollection<GeneralLedgerAccount> generalLedgerAccountCollection = CachedData.GeneralLedgerAccountList;
                // FirstOrDefault yields null for an id that is not cached. In that case no row is
                // added and the chain ends.
                GeneralLedgerAccount generalLedgerAccount = generalLedgerAccountCollection.Where(generalLedgerAccount1 => generalLedgerAccount1.GeneralLedgerAccountPK == parentId).FirstOrDefault();
                if (generalLedgerAccount != null)
                {
                    DataRow dataRow = dataTable.NewRow();
                    dataRow["GeneralLedgerAccountPK"] = generalLedgerAccount.Id;
                    if (generalLedgerAccount.SubAccountOfFK.HasValue)
                    {
                        dataRow["SubAccountOfFK"] = generalLedgerAccount.SubAccountOfFK.Value;
                    }
                    // The account text is "number - description", or only the description when the
                    // number is empty. For number 4000 and description Sales it is "4000 - Sales".
                    string account = generalLedgerAccount.AccountNumber;
                    if (account.Length > 0)
                    {
                        account += " - ";
                    }
                    account += generalLedgerAccount.Description;
                    dataRow["Account"] = account;
                    // AccountTypeCode stays DBNull when the account has no type or no code. Such a
                    // row is left out of every type-filtered sum and every account-list band.
                    if (generalLedgerAccount.GeneralLedgerAccountType != null && generalLedgerAccount.GeneralLedgerAccountType.Code != null)
                    {
                        dataRow["AccountTypeCode"] = generalLedgerAccount.GeneralLedgerAccountType.Code;
                    }
                    // Every amount column is set to 0, so the added parent contributes nothing to
                    // the summary rows SearchData computes afterwards.
                    int colunnCount = dataTable.Columns.Count;
                    for (int columnIndex = 4; columnIndex < colunnCount; columnIndex++)
                    {
                        DataColumn dataColumn = dataTable.Columns[columnIndex];
                        string dataColumnName = dataColumn.ColumnName;
                        dataRow[dataColumnName] = 0;
                    }
                    dataTable.Rows.Add(dataRow);

                    // Recursion continues from the newly added row, so grandparents and higher
                    // ancestors are added too.
                    if (dataRow["SubAccountOfFK"] != System.DBNull.Value)
                    {
                        int nextParentId = (int)dataRow["SubAccountOfFK"];
                        AddParentRow(dataTable, nextParentId);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the result in _dataTable, applies the chosen sort and builds the preview report.
        /// The root report's BeforePrint runs PrepareReport with drill-down on. Each of the five
        /// account-list bands calls Report_DataSourceRowChanged as its current row changes, and
        /// that handler nests sub-account levels. The filters tie each section band to one summary
        /// row from SearchData, or to the top-level accounts of one type code.
        /// </summary>
        protected override void DisplayResult(object resultData)
        {
            // The field is set before any report event can fire, because every handler reads this
            // field rather than the report's own data source.
            this._dataTable = resultData as DataTable;
            SortData(this._dataTable);
            ProfitAndLossReportDesign report = new ProfitAndLossReportDesign();
            // Layout happens at print time because PrepareReport needs the data table to know how
            // many amount columns to create.
            report.BeforePrint += new PrintEventHandler(this.ProfitAndLossReport_BeforePrint);
            report.ChildIncomeReport.DataSourceRowChanged += new DataSourceRowEventHandler(this.Report_DataSourceRowChanged);
            report.ChildCostOfGoodsSoldReport.DataSourceRowChanged += new DataSourceRowEventHandler(this.Report_DataSourceRowChanged);
            report.ChildExpenseReport.DataSourceRowChanged += new DataSourceRowEventHandler(this.Report_DataSourceRowChanged);
            report.ChildOtherIncomeReport.DataSourceRowChanged += new DataSourceRowEventHandler(this.Report_DataSourceRowChanged);
            report.ChildOtherExpenseReport.DataSourceRowChanged += new DataSourceRowEventHandler(this.Report_DataSourceRowChanged);
            this.SetReportParameters(report);
            report.DataSource = this._dataTable;

            // The root report shows only the net income row, -2.
            report.FilterString = "GeneralLedgerAccountPK = -2";
            report.OrdinaryIncomeExpenseReport.FilterString = "GeneralLedgerAccountPK = -21";
            report.GrossProfitReport.FilterString = "GeneralLedgerAccountPK = -211";
            report.IncomeReport.FilterString = "GeneralLedgerAccountPK = -2111";
            // Only top-level accounts are listed here. Sub-accounts appear in nested levels, whose
            // filters AddChildReport derives from this text by replacing the SubAccountOfFK
            // clause.
            report.ChildIncomeReport.FilterString = "(AccountTypeCode = '011') AND (SubAccountOfFK IS NULL)";
            report.CostOfGoodsSoldReport.FilterString = "GeneralLedgerAccountPK = -2112";
            report.ChildCostOfGoodsSoldReport.FilterString = "(AccountTypeCode = '012') AND (SubAccountOfFK IS NULL)";
            report.ExpenseReport.FilterString = "GeneralLedgerAccountPK = -212";
            report.ChildExpenseReport.FilterString = "(AccountTypeCode = '013') AND (SubAccountOfFK IS NULL)";
            report.OtherIncomeExpenseReport.FilterString = "GeneralLedgerAccountPK = -22";
            report.OtherIncomeReport.FilterString = "GeneralLedgerAccountPK = -221";
            report.ChildOtherIncomeReport.FilterString = "(AccountTypeCode = '014') AND (SubAccountOfFK IS NULL)";
            report.OtherExpenseReport.FilterString = "GeneralLedgerAccountPK = -222";
            report.ChildOtherExpenseReport.FilterString = "(AccountTypeCode = '015') AND (SubAccountOfFK IS NULL)";

            // Assigning the report to the preview control is the last step, after every handler
            // and filter is in place.
            this.reportPrintPreview.Report = report;
        }
        
        /// <summary>
        /// Passes the current row's account id of an account-list band to AddChildReport with
        /// drill-down on, so that account's sub-accounts get a nested band. A null key becomes -1,
        /// which AddChildReport ignores because it requires parentId &gt;= 0.
        /// </summary>
        private void Report_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            DetailReportBand report = sender as DetailReportBand;
            if (report != null)
            {
                DataRowView dataRowView = report.GetCurrentRow() as DataRowView;
                if (dataRowView != null)
                {
                    int parentId = -1;
                    if (dataRowView["GeneralLedgerAccountPK"] != System.DBNull.Value)
                    {
                        parentId = (int)dataRowView["GeneralLedgerAccountPK"];
                    }
                    this.AddChildReport(report, parentId, true);
                }
            }
        }

        /// <summary>
        /// Adds a nested DetailReportBand under parentReportBand that lists the direct sub-accounts
        /// of parentId. It uses a cloned detail band for the rows and a cloned footer band that
        /// shows "Total &lt;account&gt;" and, per amount column, the parent's own value plus its
        /// children's. Nothing is added unless these all hold: the band has bands; its containing
        /// report is a DetailReportBand with bands; the root report is a ProfitAndLossReportDesign;
        /// parentId has a child row in _dataTable; and both a DetailBand in this band and a
        /// ReportFooterBand in the containing report are found.
        /// </summary>
        private void AddChildReport(DetailReportBand parentReportBand, int parentId, bool allowDrillDown)
        {
            if (parentReportBand != null && parentReportBand.Bands.Count > 0 && parentId >= 0)
            {
                DetailReportBand clonedReport = parentReportBand.Report as DetailReportBand;
                if (clonedReport != null && clonedReport.Bands.Count > 0)
                {
                    ProfitAndLossReportDesign reportDesign = parentReportBand.RootReport as ProfitAndLossReportDesign;
                    if (reportDesign != null)
                    {
                        // Counts the direct children of parentId. An account with no sub-accounts
                        // gets no nested band.
                        object countObj = this._dataTable.Compute("COUNT(GeneralLedgerAccountPK)", "(SubAccountOfFK = " + parentId + ")");
                        if (countObj != System.DBNull.Value && (int)countObj > 0)
                        {
                            DetailBand detailBand = null;
                            ReportFooterBand reportFooterBand = null;
                            int bandCount = parentReportBand.Bands.Count;

                            // When several bands of the same type exist, the loop keeps the last
                            // one.
                            for (int bandIndex = 0; bandIndex < bandCount; bandIndex++)
                            {
                                Band band = parentReportBand.Bands[bandIndex];
                                if (band.GetType() == typeof(DetailBand))
                                {
                                    detailBand = band as DetailBand;
                                }
                            }

                            bandCount = clonedReport.Bands.Count;
                            for (int bandIndex = 0; bandIndex < bandCount; bandIndex++)
                            {
                                // The footer template is taken from the containing report, not
                                // from parentReportBand itself.
                                Band band = clonedReport.Bands[bandIndex];
                                if (band.GetType() == typeof(ReportFooterBand))
                                {
                                    reportFooterBand = band as ReportFooterBand;
                                }
                            }

                            if (detailBand != null && reportFooterBand != null)
                            {
                                DetailReportBand childReport = new DetailReportBand();
                                string parentReportName = parentReportBand.Name;

                                // The nested band's name puts the account id between "Level" and
                                // "Report", and FooterLabel_PreviewDoubleClick parses it back from
                                // there. The base part drops an earlier "Level..." suffix, or
                                // otherwise every "Report". A band named ChildIncomeReport with id
                                // 57 gives ChildIncomeLevel57Report; a band named
                                // ChildIncomeLevel57Report with id 80 gives
                                // ChildIncomeLevel80Report.
                                int prefixPosition = parentReportName.IndexOf("Level");
                                if (prefixPosition > 0)
                                {
                                    parentReportName = parentReportName.Substring(0, prefixPosition);
                                }
                                else
                                {
                                    parentReportName = parentReportName.Replace("Report", "");
                                }
                                parentReportName = parentReportName + "Level" + parentId.ToString() + "Report";
                                childReport.Name = parentReportName;

                                // The nested band prints nothing when its filter matches no rows.
                                childReport.PrintOnEmptyDataSource = false;
                                string filterString = parentReportBand.FilterString;
                                if (filterString.Length > 0)
                                {
                                    // The filter keeps everything before the "(" of the
                                    // SubAccountOfFK clause and appends a clause for this parent.
                                    // "(AccountTypeCode = '011') AND (SubAccountOfFK IS NULL)"
                                    // with id 57 becomes "(AccountTypeCode = '011') AND
                                    // (SubAccountOfFK = 57)". A filter without that clause at a
                                    // position after 0 leaves the nested band with no data source
                                    // and no filter.
                                    prefixPosition = filterString.IndexOf("SubAccountOfFK");
                                    if (prefixPosition > 0)
                                    {
                                        filterString = filterString.Substring(0, prefixPosition - 1) + "(SubAccountOfFK = " + parentId + ")";
                                        childReport.DataSource = this._dataTable;
                                        childReport.FilterString = filterString;
                                    }
                                }

                                // The loop below adds, for each bound label of the parent's detail
                                // band, one footer label and one detail label to these cloned
                                // bands.
                                DetailBand clonedDetailBand = reportDesign.CloneDetailBand(detailBand);
                                ReportFooterBand clonedReportFooterBand = reportDesign.CloneReportFooterBand(reportFooterBand);

                                bandCount = detailBand.Controls.Count;
                                for (int controlIndex = 0; controlIndex < bandCount; controlIndex++)
                                {
                                    XRLabel label = detailBand.Controls[controlIndex] as XRLabel;
                                    if (label != null)
                                    {
                                        string originalLabelName = label.Name;
                                        // Labels whose name contains "AccountLabel" carry the
                                        // account text; every other label is treated as an amount.
                                        // Only each label's first binding is copied, and labels
                                        // without bindings are skipped.
                                        bool detailLabelName = originalLabelName.IndexOf("AccountLabel") >= 0;
                                        XRBinding sourceLabelbinding = null;
                                        if (label.DataBindings.Count > 0)
                                        {
                                            sourceLabelbinding = label.DataBindings[0];
                                        }

                                        if (sourceLabelbinding != null)
                                        {
                                            XRBinding clonedLabelbinding = null;
                                            XRLabel clonedFooterLabel = reportDesign.CloneLabel(label);
                                            // Footer names put "Level<id>Footer" before "Label",
                                            // for example ChildIncomeXLabel becomes
                                            // ChildIncomeXLevel57FooterLabel. GetFooterRange cuts
                                            // at "Level" to recover the column part.
                                            clonedFooterLabel.Name = originalLabelName.Replace("Label", "Level" + parentId.ToString() + "FooterLabel");
                                            DataView dataView = this._dataTable.DefaultView;
                                            // The parent account's own row supplies the footer
                                            // values. In each branch that finds it, the shared
                                            // filter is cleared once the row has been read.
                                            dataView.RowFilter = "GeneralLedgerAccountPK = " + parentId;
                                            if (dataView.Count > 0)
                                            {
                                                DataRowView dataRowView = dataView[0];
                                                if (detailLabelName)
                                                {
                                                    // For the account label, the footer reads "Total "
                                                    // plus the parent's bound value, such as "Total 4000
                                                    // - Sales".
                                                    clonedFooterLabel.Text = "Total " + dataRowView[sourceLabelbinding.DataMember];
                                                    dataView.RowFilter = string.Empty;
                                                }
                                                else
                                                {
                                                    // Amount footers add the parent's own value to the
                                                    // SUM of the same column over the nested band's
                                                    // filter, which covers only its direct children. A
                                                    // parent holding 100 with children at 40 and 60
                                                    // shows 200. Grandchildren are not part of this sum.
                                                    decimal dataValue = 0M;
                                                    if (dataRowView[sourceLabelbinding.DataMember] != System.DBNull.Value)
                                                    {
                                                        dataValue = (decimal)dataRowView[sourceLabelbinding.DataMember];
                                                    }
                                                    dataView.RowFilter = string.Empty;
                                                    object filteredDataObj = this._dataTable.Compute("SUM([" + sourceLabelbinding.DataMember + "])", childReport.FilterString);
                                                    if (filteredDataObj != System.DBNull.Value)
                                                    {
                                                        dataValue += (decimal)filteredDataObj;
                                                    }
                                                    // The binding format such as "{0:$#,##0.00}" is
                                                    // reduced to the bare pattern for decimal.ToString.
                                                    // The substring runs from after ":" up to before the
                                                    // final brace: start 3, length 13 - 2 - 2 = 9,
                                                    // giving "$#,##0.00". A format without ":" is used
                                                    // unchanged.
                                                    string formatString = sourceLabelbinding.FormatString;
                                                    prefixPosition = formatString.IndexOf(":");
                                                    if (prefixPosition >= 0)
                                                    {
                                                        formatString = formatString.Substring(prefixPosition + 1, formatString.Length - prefixPosition - 2);
                                                    }
                                                    clonedFooterLabel.Text = dataValue.ToString(formatString);
                                                }
                                            }
                                            // Only amount footers get the drill-down handlers, and
                                            // only when allowDrillDown is set.
                                            if (!detailLabelName)
                                            {
                                                if (allowDrillDown)
                                                {
                                                    clonedFooterLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.FooterLabel_PreviewMouseMove);
                                                    clonedFooterLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.FooterLabel_PreviewDoubleClick);
                                                }
                                            }
                                            // The footer label is cloned before the indent change
                                            // below, so it keeps the template's position and
                                            // width.
                                            clonedReportFooterBand.Controls.Add(clonedFooterLabel);
                                            if (!detailLabelName)
                                            {
                                                // Amount labels are moved 10 left and made 10
                                                // narrower only for the clone, then restored, so the
                                                // template itself is unchanged. Left 300 and Width
                                                // 100 give a clone at Left 290 with Width 90.
                                                label.WidthF = label.WidthF - _indent;
                                                label.LeftF = label.LeftF - _indent;
                                            }

                                            // Add Detail Label
                                            XRLabel clonedDetailLabel = reportDesign.CloneLabel(label);
                                            if (!detailLabelName)
                                            {
                                                label.WidthF = label.WidthF + _indent;
                                                label.LeftF = label.LeftF + _indent;
                                            }
                                            clonedDetailLabel.Name = originalLabelName.Replace("Label", "Level" + parentId.ToString() + "Label");
                                            // The copied binding is replaced with one on the
                                            // nested band's data source, keeping the same
                                            // property, column and format.
                                            clonedDetailLabel.DataBindings.Clear();
                                            clonedLabelbinding = new XRBinding(sourceLabelbinding.PropertyName, childReport.DataSource, sourceLabelbinding.DataMember, sourceLabelbinding.FormatString);
                                            clonedDetailLabel.DataBindings.Add(clonedLabelbinding);
                                            // Amount cells get BeforePrint to record their row,
                                            // plus the hover and double-click handlers used for
                                            // drill-down.
                                            if (!detailLabelName)
                                            {
                                                if (allowDrillDown)
                                                {
                                                    clonedDetailLabel.BeforePrint += new PrintEventHandler(this.Label_BeforePrint);
                                                    clonedDetailLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.Label_PreviewMouseMove);
                                                    clonedDetailLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.Label_PreviewDoubleClick);
                                                }
                                            }
                                            if (detailLabelName)
                                            {
                                                // The account text label is moved 10 to the right to
                                                // show the nesting level.
                                                clonedDetailLabel.LeftF = clonedDetailLabel.LeftF + _indent;
                                            }
                                            clonedDetailBand.Controls.Add(clonedDetailLabel);
                                        }
                                    }
                                }

                                // The cloned bands are attached, and the nested band is added to
                                // the parent only after every label is in place.
                                childReport.Bands.Add(clonedDetailBand);
                                childReport.Bands.Add(clonedReportFooterBand);
                                parentReportBand.Bands.Add(childReport);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the default view by the chosen sort option's display text with its spaces removed,
        /// so that text must match a column name. A value "Account Number" would give
        /// "AccountNumber ASC". A null table is skipped.
        /// </summary>
        private void SortData(DataTable dataTable)
        {
            if (dataTable != null)
            {
                dataTable.DefaultView.Sort = ((KeyValuePair<ProfitAndLossReportSortByEnum, string>)this.sortByComboBox.SelectedItem).Value.Replace(" ", "") + " ASC";
            }
        }

        /// <summary>
        /// BeforePrint for the preview report. It lays out the amount columns with drill-down
        /// handlers attached.
        /// </summary>
        private void ProfitAndLossReport_BeforePrint(object sender, PrintEventArgs e)
        {
            ProfitAndLossReportDesign profitAndLossReport = sender as ProfitAndLossReportDesign;
            this.PrepareReport(profitAndLossReport, true);
        }

        /// <summary>
        /// Expands each template amount label into one label per amount column, starting at index
        /// 4. This covers the page header, the five account-list detail bands, the section footers,
        /// and the root detail and footer. For each column it names and binds the current label and
        /// attaches drill-down handlers when allowed. Unless the column is the last one, it clones
        /// the label 2 units to the right for the next column. Nothing happens when the report or
        /// _dataTable is null or the table has no columns.
        /// </summary>
        private void PrepareReport(ProfitAndLossReportDesign report, bool allowDrillDown)
        {
            if (report != null)
            {
                DataTable dataTable = this._dataTable;
                if (dataTable != null)
                {
                    int colunnCount = dataTable.Columns.Count;
                    if (colunnCount > 0)
                    {
                        XRBinding binding = null;
                        XRSummary summary = null;
                        // Column index 3 is the column the account-text labels are bound to below.
                        DataColumn dataColumn = dataTable.Columns[3];

                        // Each account-list detail band's account label is rebound to that column
                        // on the band's own data source. A label not found by its name is skipped.
                        XRLabel accountLabel = report.ChildIncomeDetail.Controls["incomeAccountLabel"] as XRLabel;
                        if (accountLabel != null)
                        {
                            accountLabel.DataBindings.Clear();
                            binding = new XRBinding("Text", report.ChildIncomeReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                            accountLabel.DataBindings.Add(binding);
                        }

                        accountLabel = report.ChildCostOfGoodsSoldDetail.Controls["costOfGoodsSoldAccountLabel"] as XRLabel;
                        if (accountLabel != null)
                        {
                            accountLabel.DataBindings.Clear();
                            binding = new XRBinding("Text", report.ChildCostOfGoodsSoldReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                            accountLabel.DataBindings.Add(binding);
                        }

                        accountLabel = report.ChildExpenseDetail.Controls["expenseAccountLabel"] as XRLabel;
                        if (accountLabel != null)
                        {
                            accountLabel.DataBindings.Clear();
                            binding = new XRBinding("Text", report.ChildExpenseReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                            accountLabel.DataBindings.Add(binding);
                        }

                        accountLabel = report.ChildOtherIncomeDetail.Controls["otherIncomeAccountLabel"] as XRLabel;
                        if (accountLabel != null)
                        {
                            accountLabel.DataBindings.Clear();
                            binding = new XRBinding("Text", report.ChildOtherIncomeReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                            accountLabel.DataBindings.Add(binding);
                        }

                        accountLabel = report.ChildOtherExpenseDetail.Controls["otherExpenseAccountLabel"] as XRLabel;
                        if (accountLabel != null)
                        {
                            accountLabel.DataBindings.Clear();
                            binding = new XRBinding("Text", report.ChildOtherExpenseReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                            accountLabel.DataBindings.Add(binding);
                        }

                        // Page Header Labels
                        XRLabel intervalHeaderLabel = report.PageHeader.Controls["intervalHeaderLabel"] as XRLabel;

                        // Detail Labels
                        XRLabel incomeIntervalLabel = report.ChildIncomeDetail.Controls["incomeIntervalLabel"] as XRLabel;

                        // Footer Labels
                        XRLabel incomeIntervalFooterLabel = report.IncomeReportFooter.Controls["incomeIntervalFooterLabel"] as XRLabel;

                        // Detail Labels
                        XRLabel costOfGoodsSoldIntervalLabel = report.ChildCostOfGoodsSoldDetail.Controls["costOfGoodsSoldIntervalLabel"] as XRLabel;

                        // Footer Labels
                        XRLabel costOfGoodsSoldIntervalFooterLabel = report.CostOfGoodsSoldReportFooter.Controls["costOfGoodsSoldIntervalFooterLabel"] as XRLabel;

                        // Footer Labels
                        XRLabel grossProfitIntervalFooterLabel = report.GrossProfitReportFooter.Controls["grossProfitIntervalFooterLabel"] as XRLabel;

                        // Detail Labels
                        XRLabel expenseIntervalLabel = report.ChildExpenseDetail.Controls["expenseIntervalLabel"] as XRLabel;

                        // Footer Labels
                        XRLabel expenseIntervalFooterLabel = report.ExpenseReportFooter.Controls["expenseIntervalFooterLabel"] as XRLabel;

                        // Footer Labels
                        XRLabel ordinaryIncomeExpenseIntervalFooterLabel = report.OrdinaryIncomeExpenseReportFooter.Controls["ordinaryIncomeExpenseIntervalFooterLabel"] as XRLabel;

                        // Detail Labels
                        XRLabel otherIncomeIntervalLabel = report.ChildOtherIncomeDetail.Controls["otherIncomeIntervalLabel"] as XRLabel;

                        // Footer Labels
                        XRLabel otherIncomeIntervalFooterLabel = report.OtherIncomeReportFooter.Controls["otherIncomeIntervalFooterLabel"] as XRLabel;

                        // Detail Labels
                        XRLabel otherExpenseIntervalLabel = report.ChildOtherExpenseDetail.Controls["otherExpenseIntervalLabel"] as XRLabel;

                        // Footer Labels
                        XRLabel otherExpenseIntervalFooterLabel = report.OtherExpenseReportFooter.Controls["otherExpenseIntervalFooterLabel"] as XRLabel;

                        // Footer Labels
                        XRLabel otherIncomeExpenseIntervalFooterLabel = report.OtherIncomeExpenseReportFooter.Controls["otherIncomeExpenseIntervalFooterLabel"] as XRLabel;

                        // Detail Labels
                        XRLabel intervalLabel = report.Detail.Controls["intervalLabel"] as XRLabel;

                        // Footer Labels
                        XRLabel intervalFooterLabel = report.ReportFooter.Controls["intervalFooterLabel"] as XRLabel;

                        // Each template label found above serves the first amount column; the loop
                        // then moves on to its clone. With three amount columns and a template at
                        // Left 200 and Width 80, the labels sit at 200, 282 and 364.
                        for (int columnIndex = 4; columnIndex < colunnCount; columnIndex++)
                        {
                            dataColumn = dataTable.Columns[columnIndex];
                            string dataColumnName = dataColumn.ColumnName;

                            XRLabel clonedLabel = null;

                            // Page Header Labels
                            if (intervalHeaderLabel != null)
                            {
                                // Header text is the column name itself, so each header shows the
                                // name of its amount column.
                                intervalHeaderLabel.Name = this.GetHeaderLabelName(dataColumnName);
                                intervalHeaderLabel.Text = dataColumnName;

                                // No clone is made after the last column, so N amount columns
                                // yield exactly N labels in each band.
                                if (columnIndex < colunnCount - 1)
                                {
                                    clonedLabel = report.CloneLabel(intervalHeaderLabel);
                                    report.PageHeader.Controls.Add(clonedLabel);
                                    clonedLabel.LeftF = intervalHeaderLabel.LeftF + intervalHeaderLabel.WidthF + 2;
                                    intervalHeaderLabel = clonedLabel;
                                }
                            }

                            // Detail Labels
                            string reportName = report.ChildIncomeReport.Name.Replace("Report", "");
                            // A detail label's name is the band name without "Report", then the
                            // column with "/" turned into "_", then "Label". GetRange reverses
                            // this to recover the column for drill-down.
                            if (incomeIntervalLabel != null)
                            {
                                incomeIntervalLabel.Name = this.GetLabelName(dataColumnName, reportName);
                                incomeIntervalLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.ChildIncomeReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                incomeIntervalLabel.DataBindings.Add(binding);

                                if (allowDrillDown)
                                {
                                    // BeforePrint stores the printed row for
                                    // Label_PreviewDoubleClick; hover and double-click enable the
                                    // drill-down.
                                    incomeIntervalLabel.BeforePrint += new PrintEventHandler(this.Label_BeforePrint);
                                    incomeIntervalLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.Label_PreviewMouseMove);
                                    incomeIntervalLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.Label_PreviewDoubleClick);
                                }

                                // The clone starts with the previous column's name and binding,
                                // and the next iteration overwrites both.
                                if (columnIndex < colunnCount - 1)
                                {
                                    clonedLabel = report.CloneLabel(incomeIntervalLabel);
                                    clonedLabel.LeftF = incomeIntervalLabel.LeftF + incomeIntervalLabel.WidthF + 2;
                                    report.ChildIncomeDetail.Controls.Add(clonedLabel);
                                    incomeIntervalLabel = clonedLabel;
                                }
                            }

                            // Footer Labels
                            reportName = report.IncomeReport.Name.Replace("Report", "");
                            if (incomeIntervalFooterLabel != null)
                            {
                                // Footer labels use GetFooterLabelName, whose "FooterLabel" suffix
                                // GetFooterRange strips again.
                                incomeIntervalFooterLabel.Name = this.GetFooterLabelName(dataColumnName, reportName);

                                incomeIntervalFooterLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.IncomeReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                incomeIntervalFooterLabel.DataBindings.Add(binding);

                                // Instead of a single row's value, the footer shows a report-level
                                // Sum of the bound column, formatted as currency.
                                summary = new XRSummary();
                                summary.Running = SummaryRunning.Report;
                                summary.Func = SummaryFunc.Sum;
                                summary.FormatString = "{0:$#,##0.00}";
                                incomeIntervalFooterLabel.Summary = summary;

                                if (allowDrillDown)
                                {
                                    incomeIntervalFooterLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.FooterLabel_PreviewMouseMove);
                                    incomeIntervalFooterLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.FooterLabel_PreviewDoubleClick);
                                }

                                if (columnIndex < colunnCount - 1)
                                {
                                    clonedLabel = report.CloneLabel(incomeIntervalFooterLabel);
                                    clonedLabel.LeftF = incomeIntervalFooterLabel.LeftF + incomeIntervalFooterLabel.WidthF + 2;
                                    report.IncomeReportFooter.Controls.Add(clonedLabel);
                                    incomeIntervalFooterLabel = clonedLabel;
                                }
                            }

                            // Detail Labels
                            reportName = report.ChildCostOfGoodsSoldReport.Name.Replace("Report", "");
                            // Same expansion for the account-list detail band of the cost-of-goods
                            // section.
                            if (costOfGoodsSoldIntervalLabel != null)
                            {
                                costOfGoodsSoldIntervalLabel.Name = this.GetLabelName(dataColumnName, reportName);

                                costOfGoodsSoldIntervalLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.ChildCostOfGoodsSoldReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                costOfGoodsSoldIntervalLabel.DataBindings.Add(binding);

                                if (allowDrillDown)
                                {
                                    costOfGoodsSoldIntervalLabel.BeforePrint += new PrintEventHandler(this.Label_BeforePrint);
                                    costOfGoodsSoldIntervalLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.Label_PreviewMouseMove);
                                    costOfGoodsSoldIntervalLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.Label_PreviewDoubleClick);
                                }

                                if (columnIndex < colunnCount - 1)
                                {
                                    clonedLabel = report.CloneLabel(costOfGoodsSoldIntervalLabel);
                                    clonedLabel.LeftF = costOfGoodsSoldIntervalLabel.LeftF + costOfGoodsSoldIntervalLabel.WidthF + 2;
                                    report.ChildCostOfGoodsSoldDetail.Controls.Add(clonedLabel);
                                    costOfGoodsSoldIntervalLabel = clonedLabel;
                                }
                            }

                            // Footer Labels
                            reportName = report.CostOfGoodsSoldReport.Name.Replace("Report", "");
                            // Same expansion for the cost-of-goods section footer, bound to that
                            // section's summary row.
                            if (costOfGoodsSoldIntervalFooterLabel != null)
                            {
                                costOfGoodsSoldIntervalFooterLabel.Name = this.GetFooterLabelName(dataColumnName, reportName);

                                costOfGoodsSoldIntervalFooterLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.CostOfGoodsSoldReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                costOfGoodsSoldIntervalFooterLabel.DataBindings.Add(binding);

                                summary = new XRSummary();
                                summary.Running = SummaryRunning.Report;
                                summary.Func = SummaryFunc.Sum;
                                summary.FormatString = "{0:$#,##0.00}";
                                costOfGoodsSoldIntervalFooterLabel.Summary = summary;

                                if (allowDrillDown)
                                {
                                    costOfGoodsSoldIntervalFooterLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.FooterLabel_PreviewMouseMove);
                                    costOfGoodsSoldIntervalFooterLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.FooterLabel_PreviewDoubleClick);
                                }

                                if (columnIndex < colunnCount - 1)
                                {
                                    clonedLabel = report.CloneLabel(costOfGoodsSoldIntervalFooterLabel);
                                    clonedLabel.LeftF = costOfGoodsSoldIntervalFooterLabel.LeftF + costOfGoodsSoldIntervalFooterLabel.WidthF + 2;
                                    report.CostOfGoodsSoldReportFooter.Controls.Add(clonedLabel);
                                    costOfGoodsSoldIntervalFooterLabel = clonedLabel;
                                }
                            }

                            // Footer Labels
                            reportName = report.GrossProfitReport.Name.Replace("Report", "");
                            // Gross profit has only a footer template, so no detail label is
                            // expanded for it. The ordinary and other income/expense sections are
                            // the same.
                            if (grossProfitIntervalFooterLabel != null)
                            {
                                grossProfitIntervalFooterLabel.Name = this.GetFooterLabelName(dataColumnName, reportName);

                                grossProfitIntervalFooterLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.GrossProfitReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                grossProfitIntervalFooterLabel.DataBindings.Add(binding);

                                summary = new XRSummary();
                                summary.Running = SummaryRunning.Report;
                                summary.Func = SummaryFunc.Sum;
                                summary.FormatString = "{0:$#,##0.00}";
                                grossProfitIntervalFooterLabel.Summary = summary;

                                if (allowDrillDown)
                                {
                                    grossProfitIntervalFooterLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.FooterLabel_PreviewMouseMove);
                                    grossProfitIntervalFooterLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.FooterLabel_PreviewDoubleClick);
                                }

                                if (columnIndex < colunnCount - 1)
                                {
                                    clonedLabel = report.CloneLabel(grossProfitIntervalFooterLabel);
                                    clonedLabel.LeftF = grossProfitIntervalFooterLabel.LeftF + grossProfitIntervalFooterLabel.WidthF + 2;
                                    report.GrossProfitReportFooter.Controls.Add(clonedLabel);
                                    grossProfitIntervalFooterLabel = clonedLabel;
                                }
                            }

                            // Detail Labels
                            reportName = report.ChildExpenseReport.Name.Replace("Report", "");
                            // Same expansion for the account-list detail band of the expense
                            // section.
                            if (expenseIntervalLabel != null)
                            {
                                expenseIntervalLabel.Name = this.GetLabelName(dataColumnName, reportName);

                                expenseIntervalLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.ChildExpenseReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                expenseIntervalLabel.DataBindings.Add(binding);

                                if (allowDrillDown)
                                {
                                    expenseIntervalLabel.BeforePrint += new PrintEventHandler(this.Label_BeforePrint);
                                    expenseIntervalLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.Label_PreviewMouseMove);
                                    expenseIntervalLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.Label_PreviewDoubleClick);
                                }

                                if (columnIndex < colunnCount - 1)
                                {
                                    clonedLabel = report.CloneLabel(expenseIntervalLabel);
                                    clonedLabel.LeftF = expenseIntervalLabel.LeftF + expenseIntervalLabel.WidthF + 2;
                                    report.ChildExpenseDetail.Controls.Add(clonedLabel);
                                    expenseIntervalLabel = clonedLabel;
                                }
                            }

                            // Footer Labels
                            reportName = report.ExpenseReport.Name.Replace("Report", "");
                            // Same expansion for the expense section footer.
                            if (expenseIntervalFooterLabel != null)
                            {
                                expenseIntervalFooterLabel.Name = this.GetFooterLabelName(dataColumnName, reportName);

                                expenseIntervalFooterLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.ExpenseReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                expenseIntervalFooterLabel.DataBindings.Add(binding);

                                summary = new XRSummary();
                                summary.Running = SummaryRunning.Report;
                                summary.Func = SummaryFunc.Sum;
                                summary.FormatString = "{0:$#,##0.00}";
                                expenseIntervalFooterLabel.Summary = summary;

                                if (allowDrillDown)
                                {
                                    expenseIntervalFooterLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.FooterLabel_PreviewMouseMove);
                                    expenseIntervalFooterLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.FooterLabel_PreviewDoubleClick);
                                }

                                if (columnIndex < colunnCount - 1)
                                {
                                    clonedLabel = report.CloneLabel(expenseIntervalFooterLabel);
                                    clonedLabel.LeftF = expenseIntervalFooterLabel.LeftF + expenseIntervalFooterLabel.WidthF + 2;
                                    report.ExpenseReportFooter.Controls.Add(clonedLabel);
                                    expenseIntervalFooterLabel = clonedLabel;
                                }
                            }

                            // Footer Labels
                            reportName = report.OrdinaryIncomeExpenseReport.Name.Replace("Report", "");
                            // Footer of the ordinary income section, which filters on summary row
                            // -21.
                            if (ordinaryIncomeExpenseIntervalFooterLabel != null)
                            {
                                ordinaryIncomeExpenseIntervalFooterLabel.Name = this.GetFooterLabelName(dataColumnName, reportName);

                                ordinaryIncomeExpenseIntervalFooterLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.OrdinaryIncomeExpenseReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                ordinaryIncomeExpenseIntervalFooterLabel.DataBindings.Add(binding);

                                summary = new XRSummary();
                                summary.Running = SummaryRunning.Report;
                                summary.Func = SummaryFunc.Sum;
                                summary.FormatString = "{0:$#,##0.00}";
                                ordinaryIncomeExpenseIntervalFooterLabel.Summary = summary;

                                if (allowDrillDown)
                                {
                                    ordinaryIncomeExpenseIntervalFooterLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.FooterLabel_PreviewMouseMove);
                                    ordinaryIncomeExpenseIntervalFooterLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.FooterLabel_PreviewDoubleClick);
                                }

                                if (columnIndex < colunnCount - 1)
                                {
                                    clonedLabel = report.CloneLabel(ordinaryIncomeExpenseIntervalFooterLabel);
                                    clonedLabel.LeftF = ordinaryIncomeExpenseIntervalFooterLabel.LeftF + ordinaryIncomeExpenseIntervalFooterLabel.WidthF + 2;
                                    report.OrdinaryIncomeExpenseReportFooter.Controls.Add(clonedLabel);
                                    ordinaryIncomeExpenseIntervalFooterLabel = clonedLabel;
                                }
                            }

                            // Detail Labels
                            reportName = report.ChildOtherIncomeReport.Name.Replace("Report", "");
                            // Same expansion for the account-list detail band of the other-income
                            // section.
                            if (otherIncomeIntervalLabel != null)
                            {
                                otherIncomeIntervalLabel.Name = this.GetLabelName(dataColumnName, reportName);

                                otherIncomeIntervalLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.ChildOtherIncomeReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                otherIncomeIntervalLabel.DataBindings.Add(binding);

                                if (allowDrillDown)
                                {
                                    otherIncomeIntervalLabel.BeforePrint += new PrintEventHandler(this.Label_BeforePrint);
                                    otherIncomeIntervalLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.Label_PreviewMouseMove);
                                    otherIncomeIntervalLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.Label_PreviewDoubleClick);
                                }

                                if (columnIndex < colunnCount - 1)
                                {
                                    clonedLabel = report.CloneLabel(otherIncomeIntervalLabel);
                                    clonedLabel.LeftF = otherIncomeIntervalLabel.LeftF + otherIncomeIntervalLabel.WidthF + 2;
                                    report.ChildOtherIncomeDetail.Controls.Add(clonedLabel);
                                    otherIncomeIntervalLabel = clonedLabel;
                                }
                            }

                            // Footer Labels
                            reportName = report.OtherIncomeReport.Name.Replace("Report", "");
                            // Same expansion for the other-income section footer.
                            if (otherIncomeIntervalFooterLabel != null)
                            {
                                otherIncomeIntervalFooterLabel.Name = this.GetFooterLabelName(dataColumnName, reportName);

                                otherIncomeIntervalFooterLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.OtherIncomeReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                otherIncomeIntervalFooterLabel.DataBindings.Add(binding);

                                summary = new XRSummary();
                                summary.Running = SummaryRunning.Report;
                                summary.Func = SummaryFunc.Sum;
                                summary.FormatString = "{0:$#,##0.00}";
                                otherIncomeIntervalFooterLabel.Summary = summary;

                                if (allowDrillDown)
                                {
                                    otherIncomeIntervalFooterLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.FooterLabel_PreviewMouseMove);
                                    otherIncomeIntervalFooterLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.FooterLabel_PreviewDoubleClick);
                                }

                                if (columnIndex < colunnCount - 1)
                                {
                                    clonedLabel = report.CloneLabel(otherIncomeIntervalFooterLabel);
                                    clonedLabel.LeftF = otherIncomeIntervalFooterLabel.LeftF + otherIncomeIntervalFooterLabel.WidthF + 2;
                                    report.OtherIncomeReportFooter.Controls.Add(clonedLabel);
                                    otherIncomeIntervalFooterLabel = clonedLabel;
                                }
                            }

                            // Detail Labels
                            reportName = report.ChildOtherExpenseReport.Name.Replace("Report", "");
                            // Same expansion for the account-list detail band of the other-expense
                            // section.
                            if (otherExpenseIntervalLabel != null)
                            {
                                otherExpenseIntervalLabel.Name = this.GetLabelName(dataColumnName, reportName);

                                otherExpenseIntervalLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.ChildOtherExpenseReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                otherExpenseIntervalLabel.DataBindings.Add(binding);

                                if (allowDrillDown)
                                {
                                    otherExpenseIntervalLabel.BeforePrint += new PrintEventHandler(this.Label_BeforePrint);
                                    otherExpenseIntervalLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.Label_PreviewMouseMove);
                                    otherExpenseIntervalLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.Label_PreviewDoubleClick);
                                }

                                if (columnIndex < colunnCount - 1)
                                {
                                    clonedLabel = report.CloneLabel(otherExpenseIntervalLabel);
                                    clonedLabel.LeftF = otherExpenseIntervalLabel.LeftF + otherExpenseIntervalLabel.WidthF + 2;
                                    report.ChildOtherExpenseDetail.Controls.Add(clonedLabel);
                                    otherExpenseIntervalLabel = clonedLabel;
                                }
                            }

                            // Footer Labels
                            reportName = report.OtherExpenseReport.Name.Replace("Report", "");
                            // Same expansion for the other-expense section footer.
                            if (otherExpenseIntervalFooterLabel != null)
                            {
                                otherExpenseIntervalFooterLabel.Name = this.GetFooterLabelName(dataColumnName, reportName);

                                otherExpenseIntervalFooterLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.OtherExpenseReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                otherExpenseIntervalFooterLabel.DataBindings.Add(binding);

                                summary = new XRSummary();
                                summary.Running = SummaryRunning.Report;
                                summary.Func = SummaryFunc.Sum;
                                summary.FormatString = "{0:$#,##0.00}";
                                otherExpenseIntervalFooterLabel.Summary = summary;

                                if (allowDrillDown)
                                {
                                    otherExpenseIntervalFooterLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.FooterLabel_PreviewMouseMove);
                                    otherExpenseIntervalFooterLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.FooterLabel_PreviewDoubleClick);
                                }

                                if (columnIndex < colunnCount - 1)
                                {
                                    clonedLabel = report.CloneLabel(otherExpenseIntervalFooterLabel);
                                    clonedLabel.LeftF = otherExpenseIntervalFooterLabel.LeftF + otherExpenseIntervalFooterLabel.WidthF + 2;
                                    report.OtherExpenseReportFooter.Controls.Add(clonedLabel);
                                    otherExpenseIntervalFooterLabel = clonedLabel;
                                }
                            }

                            // Footer Labels
                            reportName = report.OtherIncomeExpenseReport.Name.Replace("Report", "");
                            // Footer of the other income and expense section, which filters on
                            // summary row -22.
                            if (otherIncomeExpenseIntervalFooterLabel != null)
                            {
                                otherIncomeExpenseIntervalFooterLabel.Name = this.GetFooterLabelName(dataColumnName, reportName);

                                otherIncomeExpenseIntervalFooterLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.OtherIncomeExpenseReport.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                otherIncomeExpenseIntervalFooterLabel.DataBindings.Add(binding);

                                summary = new XRSummary();
                                summary.Running = SummaryRunning.Report;
                                summary.Func = SummaryFunc.Sum;
                                summary.FormatString = "{0:$#,##0.00}";
                                otherIncomeExpenseIntervalFooterLabel.Summary = summary;

                                if (allowDrillDown)
                                {
                                    otherIncomeExpenseIntervalFooterLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.FooterLabel_PreviewMouseMove);
                                    otherIncomeExpenseIntervalFooterLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.FooterLabel_PreviewDoubleClick);
                                }

                                if (columnIndex < colunnCount - 1)
                                {
                                    clonedLabel = report.CloneLabel(otherIncomeExpenseIntervalFooterLabel);
                                    clonedLabel.LeftF = otherIncomeExpenseIntervalFooterLabel.LeftF + otherIncomeExpenseIntervalFooterLabel.WidthF + 2;
                                    report.OtherIncomeExpenseReportFooter.Controls.Add(clonedLabel);
                                    otherIncomeExpenseIntervalFooterLabel = clonedLabel;
                                }
                            }

                            // Detail Labels
                            reportName = report.Name.Replace("Report", "");
                            // The root report's own detail and footer use report.Name without
                            // "Report" as the prefix, and the footer below reuses that same
                            // prefix.
                            if (intervalLabel != null)
                            {
                                intervalLabel.Name = this.GetLabelName(dataColumnName, reportName);
                                intervalLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                intervalLabel.DataBindings.Add(binding);

                                if (allowDrillDown)
                                {
                                    intervalLabel.BeforePrint += new PrintEventHandler(this.Label_BeforePrint);
                                    intervalLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.Label_PreviewMouseMove);
                                    intervalLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.Label_PreviewDoubleClick);
                                }

                                if (columnIndex < colunnCount - 1)
                                {
                                    clonedLabel = report.CloneLabel(intervalLabel);
                                    clonedLabel.LeftF = intervalLabel.LeftF + intervalLabel.WidthF + 2;
                                    report.Detail.Controls.Add(clonedLabel);
                                    intervalLabel = clonedLabel;
                                }
                            }

                            // Footer Labels
                            if (intervalFooterLabel != null)
                            {
                                intervalFooterLabel.Name = this.GetFooterLabelName(dataColumnName, reportName);
                                intervalFooterLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.DataSource, dataColumn.ColumnName, "{0:$#,##0.00}");
                                intervalFooterLabel.DataBindings.Add(binding);

                                summary = new XRSummary();
                                summary.Running = SummaryRunning.Report;
                                summary.Func = SummaryFunc.Sum;
                                summary.FormatString = "{0:$#,##0.00}";
                                intervalFooterLabel.Summary = summary;

                                if (allowDrillDown)
                                {
                                    intervalFooterLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.FooterLabel_PreviewMouseMove);
                                    intervalFooterLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.FooterLabel_PreviewDoubleClick);
                                }

                                if (columnIndex < colunnCount - 1)
                                {
                                    clonedLabel = report.CloneLabel(intervalFooterLabel);
                                    clonedLabel.LeftF = intervalFooterLabel.LeftF + intervalFooterLabel.WidthF + 2;
                                    report.ReportFooter.Controls.Add(clonedLabel);
                                    intervalFooterLabel = clonedLabel;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Header name is the column name with "-" replaced by "_", followed by "HeaderLabel". An
        /// empty column name gives an empty name. Header names are never parsed back.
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
        /// Detail name is prefix, then the column with "/" replaced by "_", then "Label". Prefix
        /// ChildIncome and column "a/b" give "ChildIncomea_bLabel". An empty column name gives an
        /// empty string.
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
        /// Records the row being printed in the label's Tag, which the preview carries into the
        /// brick value that Label_PreviewDoubleClick reads. Without it, the double-click finds no
        /// row and does nothing.
        /// </summary>
        private void Label_BeforePrint(object sender, PrintEventArgs e)
        {
            XRLabel label = sender as XRLabel;
            if (label != null)
            {
                XtraReportBase report = label.Report;
                if (report != null)
                {
                    // GetCurrentRow returns the row of the band the label belongs to at the moment
                    // it prints.
                    label.Tag = report.GetCurrentRow();
                }
            }
        }

        /// <summary>
        /// Shows a hand cursor over amount cells that can be drilled into.
        /// </summary>
        private void Label_PreviewMouseMove(object sender, PreviewMouseEventArgs e)
        {
            XRLabel label = sender as XRLabel;
            if (label != null)
            {
                e.PreviewControl.Parent.Cursor = System.Windows.Forms.Cursors.Hand;
            }
        }

        /// <summary>
        /// Opens the account transaction report for the clicked cell's account. The end date is the
        /// cell's column name, recovered from the label name and parsed as a date. The start date
        /// follows the Show option of the last search, and the account id comes from the row stored
        /// by Label_BeforePrint. Nothing happens when the label is not in a DetailReportBand, the
        /// column does not parse as a date, or no row was stored.
        /// </summary>
        private void Label_PreviewDoubleClick(object sender, PreviewMouseEventArgs e)
        {
            XRLabel label = sender as XRLabel;
            if (label != null)
            {
                DetailReportBand detailReportBand = label.Report as DetailReportBand;
                if (detailReportBand != null)
                {
                    string labelName = detailReportBand.Name;
                    string reportName = labelName;
                    // The prefix stripped from the label name is the band name up to "Level" for
                    // nested bands, or the band name without "Report" otherwise. This matches how
                    // PrepareReport and AddChildReport named the labels.
                    int position = reportName.IndexOf("Level");
                    if (position > 0)
                    {
                        reportName = reportName.Substring(0, position);
                    }
                    else
                    {
                        reportName = reportName.Replace("Report", "");
                    }

                    string labelRange = this.GetRange(label.Name, reportName);

                    DateTime fromDate = DateTime.Today;
                    DateTime toDate = DateTime.Today;
                    // TryParse uses the current culture, so the amount column names have to be
                    // dates that culture can read.
                    if (DateTime.TryParse(labelRange, out toDate))
                    {
                        DataRowView dataRowView = e.Brick.Value as DataRowView;
                        if (dataRowView != null)
                        {
                            int glAccountId = (int)dataRowView["GeneralLedgerAccountPK"];
                            // Show is the key stored by the last search, unboxed to the enum. The
                            // combo box is not read again.
                            ProfitAndLossReportShowEnum show = (ProfitAndLossReportShowEnum)this._criteria.Show;
                            switch (show)
                            {
                                // thisMonth starts on day 1 of the end date's month.
                                case ProfitAndLossReportShowEnum.thisMonth:
                                    fromDate = new DateTime(toDate.Year, toDate.Month, 1);
                                    break;

                                // thisQuarter goes back three months from that day 1, so an end
                                // date in month 6 starts on day 1 of month 3.
                                case ProfitAndLossReportShowEnum.thisQuarter:
                                    fromDate = new DateTime(toDate.Year, toDate.Month, 1);
                                    fromDate = fromDate.AddMonths(-3);
                                    break;

                                // thisYear starts on day 1 of month 1 of the end date's year. Any
                                // other Show value leaves the start at today.
                                case ProfitAndLossReportShowEnum.thisYear:
                                    fromDate = new DateTime(toDate.Year, 1, 1);
                                    break;
                            }

                            List<int> glAccountIdList = new List<int>();
                            glAccountIdList.Add(glAccountId);
                            // Only the clicked account is passed, without its sub-accounts, unlike
                            // the footer drill-down.
                            UIManager.UIManager.ShowAccountTransactionReportWindow(fromDate, toDate, glAccountIdList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recovers the column name from a detail label name. It cuts at "Level" for nested labels
        /// or removes "Label" otherwise, then removes the band prefix wherever it occurs and turns
        /// "_" back into "/". ChildIncomea_bLevel57Label and ChildIncomea_bLabel, each with prefix
        /// ChildIncome, both give "a/b". An empty name gives an empty string.
        /// </summary>
        private string GetRange(string labelName, string prefix)
        {
            string range = string.Empty;
            string userData = labelName;
            if (userData.Length > 0)
            {
                int position = userData.IndexOf("Level");
                if (position > 0)
                {
                    userData = userData.Substring(0, position);
                }
                else
                {
                    userData = userData.Replace("Label", "");
                }

                if (prefix.Length > 0)
                {
                    userData = userData.Replace(prefix, "");
                }

                userData = userData.Replace("_", "/");
                range = userData;
            }
            return range;
        }

        /// <summary>
        /// Shows a hand cursor over footer totals that can be drilled into.
        /// </summary>
        private void FooterLabel_PreviewMouseMove(object sender, PreviewMouseEventArgs e)
        {
            XRLabel label = sender as XRLabel;
            if (label != null)
            {
                e.PreviewControl.Parent.Cursor = System.Windows.Forms.Cursors.Hand;
            }
        }

        /// <summary>
        /// Opens the transaction report for a footer total. The end date comes from the footer
        /// label's column name. For a nested-level footer the accounts are that level's account
        /// plus all its descendants; otherwise they are the type codes of the clicked section. The
        /// start date follows the Show option, and nothing happens when the column does not parse
        /// as a date.
        /// </summary>
        private void FooterLabel_PreviewDoubleClick(object sender, PreviewMouseEventArgs e)
        {
            XRLabel label = sender as XRLabel;
            if (label != null)
            {
                ProfitAndLossReportDesign report = label.RootReport as ProfitAndLossReportDesign;
                XtraReportBase xtraReport = label.Report;
                if (report != null && xtraReport != null)
                {
                    DateTime fromDate = DateTime.Today;
                    DateTime toDate = DateTime.Today;
                    string xtraReportName = xtraReport.Name;
                    string reportName = string.Empty;
                    // "Level" in the band name marks a nested sub-account band that AddChildReport
                    // created.
                    int position = xtraReportName.IndexOf("Level");
                    if (position > 0)
                    {
                        reportName = xtraReportName.Substring(0, position);
                    }
                    else
                    {
                        reportName = xtraReportName.Replace("Report", "");
                    }
                    string labelRange = this.GetFooterRange(label.Name, reportName);
                    if (DateTime.TryParse(labelRange, out toDate))
                    {
                        ProfitAndLossReportShowEnum show = (ProfitAndLossReportShowEnum)this._criteria.Show;
                        switch (show)
                        {
                            case ProfitAndLossReportShowEnum.thisMonth:
                                fromDate = new DateTime(toDate.Year, toDate.Month, 1).AddDays(-1);
                                break;

                            case ProfitAndLossReportShowEnum.thisQuarter:
                                fromDate = new DateTime(toDate.Year, toDate.Month, 1).AddMonths(-3).AddDays(-1);
                                break;

                            case ProfitAndLossReportShowEnum.thisYear:
                                fromDate = toDate.AddYears(-1);
                                break;
                        }
                        // One day is added back to each case's start. thisMonth gives day 1 of the
                        // end date's month, thisQuarter gives day 1 three months earlier, thisYear
                        // gives the day after the same date one year back, and any other Show
                        // value gives tomorrow.
                        fromDate = fromDate.AddDays(1);

                        int length = 0;
                        if (position > 0)
                        {
                            // 5 is the length of "Level", and the text up to "Report" is the
                            // account id. For ChildIncomeLevel57Report the id starts at 11 + 5 =
                            // 16, "Report" is at 18, so the length is 2 and the id is 57.
                            // Top-level sections leave the length at 0.
                            position = position + 5;
                            int reportPosition = xtraReportName.IndexOf("Report");
                            length = reportPosition - position;
                        }

                        if (length > 0)
                        {
                            int glAccountId = -1;
                            // A band name whose id part is not a number opens nothing.
                            if (int.TryParse(xtraReportName.Substring(position, length), out glAccountId))
                            {
                                List<int> glAccountIdList = new List<int>();
                                glAccountIdList.Add(glAccountId);
                                // Descendants are added depth first, so the total covers the whole
                                // sub-account tree under the level's account.
                                this.AddChildId(glAccountId, glAccountIdList);
                                UIManager.UIManager.ShowAccountTransactionReportWindow(fromDate, toDate, glAccountIdList);
                            }
                        }
                        else
                        {
                            // Each section footer maps to the type codes its summary row was
                            // summed from in SearchData. The root report, and any name that
                            // matches no section, falls back to all five codes.
                            List<string> accountTypeList = new List<string>();
                            if (xtraReportName == report.OrdinaryIncomeExpenseReport.Name)
                            {
                                accountTypeList.Add("011");
                                accountTypeList.Add("012");
                                accountTypeList.Add("013");
                            }
                            else if (xtraReportName == report.GrossProfitReport.Name)
                            {
                                accountTypeList.Add("011");
                                accountTypeList.Add("012");
                            }
                            else if (xtraReportName == report.IncomeReport.Name)
                            {
                                accountTypeList.Add("011");
                            }
                            else if (xtraReportName == report.CostOfGoodsSoldReport.Name)
                            {
                                accountTypeList.Add("012");
                            }
                            else if (xtraReportName == report.ExpenseReport.Name)
                            {
                                accountTypeList.Add("013");
                            }
                            else if (xtraReportName == report.OtherIncomeExpenseReport.Name)
                            {
                                accountTypeList.Add("014");
                                accountTypeList.Add("015");
                            }
                            else if (xtraReportName == report.OtherIncomeReport.Name)
                            {
                                accountTypeList.Add("014");
                            }
                            else if (xtraReportName == report.OtherExpenseReport.Name)
                            {
                                accountTypeList.Add("015");
                            }
                            else
                            {
                                accountTypeList.Add("011");
                                accountTypeList.Add("012");
                                accountTypeList.Add("013");
                                accountTypeList.Add("014");
                                accountTypeList.Add("015");
                            }
                            if (accountTypeList.Count > 0)
                            {
                                UIManager.UIManager.ShowAccountTransactionReportWindow(fromDate, toDate, accountTypeList);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like GetRange for footer names. A nested footer keeps the text before "Level";
        /// otherwise "FooterLabel" is removed. The band prefix is then removed and "_" becomes "/".
        /// Incomea_bFooterLabel with prefix Income gives "a/b", and
        /// ChildIncomea_bLevel57FooterLabel with prefix ChildIncome also gives "a/b".
        /// </summary>
        private string GetFooterRange(string footerLabelName, string prefix)
        {
            string range = string.Empty;
            string userData = footerLabelName;
            if (userData.Length > 0)
            {
                int position = userData.IndexOf("Level");
                if (position > 0)
                {
                    userData = userData.Substring(0, position);
                }
                else
                {
                    userData = userData.Replace("FooterLabel", "");
                }

                if (prefix.Length > 0)
                {
                    userData = userData.Replace(prefix, "");
                }

                userData = userData.Replace("_", "/");
                range = userData;
            }
            return range;
        }

        /// <summary>
        /// Appends every descendant of parentId to idList, depth first. With 57 over 80 and 81, and
        /// 80 over 90, the list grows by 80, 90, 81.
        /// </summary>
        private void AddChildId(int parentId, List<int> idList)
        {
            List<int> currentIdList = new List<int>();
            DataView dataView = this._dataTable.DefaultView;
            // The shared default view is filtered to the direct children only for the copy loop
            // below.
            dataView.RowFilter = "SubAccountOfFK = " + parentId;
            int rowCount = dataView.Count;
            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                DataRowView dataRowView = dataView[rowIndex];
                if (dataRowView["GeneralLedgerAccountPK"] != System.DBNull.Value)
                {
                    int glAccountId = (int)dataRowView["GeneralLedgerAccountPK"];
                    currentIdList.Add(glAccountId);
                }
            }
            // The filter is cleared before recursing, because each recursive call resets this same
            // DefaultView filter and would otherwise change the rows being iterated. That is why
            // the ids are copied out first.
            dataView.RowFilter = string.Empty;

            rowCount = currentIdList.Count;
            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                int currentId = currentIdList[rowIndex];
                idList.Add(currentId);
                this.AddChildId(currentId, idList);
            }
        }

        /// <summary>
        /// Footer name is prefix, then the column with "/" replaced by "_", then "FooterLabel", the
        /// form GetFooterRange parses back.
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
        /// Returns the table from the last displayed search instead of querying again, so printing
        /// matches what the preview showed.
        /// </summary>
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            return this._dataTable;
        }

        /// <summary>
        /// Builds a separate report for printing with the same data source, row-change wiring and
        /// section filters as DisplayResult. Its BeforePrint runs PrepareReport without adding
        /// drill-down handlers to the expanded labels.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            ProfitAndLossReportDesign report = new ProfitAndLossReportDesign();
            report.BeforePrint += new PrintEventHandler(this.PrintOutProfitAndLossReport_BeforePrint);
            report.ChildIncomeReport.DataSourceRowChanged += new DataSourceRowEventHandler(this.Report_DataSourceRowChanged);
            report.ChildCostOfGoodsSoldReport.DataSourceRowChanged += new DataSourceRowEventHandler(this.Report_DataSourceRowChanged);
            report.ChildExpenseReport.DataSourceRowChanged += new DataSourceRowEventHandler(this.Report_DataSourceRowChanged);
            report.ChildOtherIncomeReport.DataSourceRowChanged += new DataSourceRowEventHandler(this.Report_DataSourceRowChanged);
            report.ChildOtherExpenseReport.DataSourceRowChanged += new DataSourceRowEventHandler(this.Report_DataSourceRowChanged);
            this.SetReportParameters(report);
            report.DataSource = this._dataTable;

            report.FilterString = "GeneralLedgerAccountPK = -2";
            report.OrdinaryIncomeExpenseReport.FilterString = "GeneralLedgerAccountPK = -21";
            report.GrossProfitReport.FilterString = "GeneralLedgerAccountPK = -211";
            report.IncomeReport.FilterString = "GeneralLedgerAccountPK = -2111";
            report.ChildIncomeReport.FilterString = "(AccountTypeCode = '011') AND (SubAccountOfFK IS NULL)";
            report.CostOfGoodsSoldReport.FilterString = "GeneralLedgerAccountPK = -2112";
            report.ChildCostOfGoodsSoldReport.FilterString = "(AccountTypeCode = '012') AND (SubAccountOfFK IS NULL)";
            report.ExpenseReport.FilterString = "GeneralLedgerAccountPK = -212";
            report.ChildExpenseReport.FilterString = "(AccountTypeCode = '013') AND (SubAccountOfFK IS NULL)";
            report.OtherIncomeExpenseReport.FilterString = "GeneralLedgerAccountPK = -22";
            report.OtherIncomeReport.FilterString = "GeneralLedgerAccountPK = -221";
            report.ChildOtherIncomeReport.FilterString = "(AccountTypeCode = '014') AND (SubAccountOfFK IS NULL)";
            report.OtherExpenseReport.FilterString = "GeneralLedgerAccountPK = -222";
            report.ChildOtherExpenseReport.FilterString = "(AccountTypeCode = '015') AND (SubAccountOfFK IS NULL)";

            return report;
        }

        /// <summary>
        /// BeforePrint for the printed report. It uses the same layout as the preview but attaches
        /// no hover or double-click handlers to the expanded labels.
        /// </summary>
        private void PrintOutProfitAndLossReport_BeforePrint(object sender, PrintEventArgs e)
        {
            ProfitAndLossReportDesign profitAndLossReport = sender as ProfitAndLossReportDesign;
            this.PrepareReport(profitAndLossReport, false);
        }

        /// <summary>
        /// Sets the division name and the report date, taking the date from the ToDate of the last
        /// search. Any exception while setting them is caught and ignored, so the report is still
        /// produced.
        /// </summary>
        protected override void SetReportParameters(LorraniaReport report)
        {
            try
            {
                report.Parameters["DivisionName"].Value = UserContext.CurrentDivision.Name;
                report.Parameters["ReportDate"].Value = this._criteria.ToDate;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Re-sorts the current table when another sort option is chosen, without querying again.
        /// The IsProcessing check skips selection changes made while the combo boxes are loaded or
        /// set up, and the flag is held during the sort so nested selection events return early.
        /// </summary>
        private void SortByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }
            this.IsProcessing = true;
            this.SortData(this._dataTable);
            this.IsProcessing = false;
        }
    }
}
