/*
 * Shows general ledger transactions for a date range, and for the id and code lists passed in, as
 * a report with a running balance per account. The constructor stores the dates and lists.
 * SetupControls fills the date picker, picks the first sort option and calls Search. SearchData
 * fills the shared _criteria, fetches a DataTable and writes a Balance value into each row.
 * DisplayResult caches that table in _dataTable, sorts it by the chosen option and binds it to a
 * new report, whose BeforePrint wiring makes each detail label open the row's source document on
 * double-click.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using AccountTransactionReportDesign = Lorrania.Accounting.Report.Design.AccountTransactionReport;

namespace Lorrania.Accounting
{
    public partial class AccountTransactionReport : LorraniaQueryWindowUserControl
    {
        #region Constructors

        /// <summary>
        /// Null dates are not rejected here; SetupControls replaces them with today's date. The
        /// lists are stored as given and later handed to the search criteria.
        /// </summary>
        public AccountTransactionReport(DateTime? fromDate, DateTime? toDate, List<Int32> idList, List<String> codeList)
        {
            _fromDate = fromDate;
            _toDate = toDate;
            this._idList = idList;
            this._codeList = codeList;
            InitializeComponent();
        }
        #endregion

        #region Public Methods

        public override void Initialize()
        {
            // The manager must be set before SearchData runs, because SearchData calls it without
            // checking for null.
            _generalLedgerDetailManager = ManagerFactory.GetInstance().GetManager<IGeneralLedgerDetailManager>();
            this.ReportGroupCode = "062";
            base.Initialize();
        }

        #endregion

        #region Protected Methods

        protected override void LoadControlsData()
        {
            LoadSortByComboBox();
            base.LoadControlsData();
        }

        protected override void SetupControls()
        {
            // While IsProcessing is true, SortByComboBox_SelectionChanged returns at once, so
            // setting SelectedIndex below does not re-sort or redisplay.
            this.IsProcessing = true;

            if (_fromDate.HasValue)
            {
                dateDateRangePicker.StartDate = _fromDate.Value;
            }
            else
            {
                dateDateRangePicker.StartDate = DateTime.Today;
            }

            if (_toDate.HasValue)
            {
                dateDateRangePicker.EndDate = _toDate.Value;
            }
            else
            {
                dateDateRangePicker.EndDate = DateTime.Today;
            }

            // An empty sort list leaves the selection at -1, meaning no item is selected.
            int selectedIndex = -1;
            if (sortByComboBox.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            sortByComboBox.SelectedIndex = selectedIndex;

            this.IsProcessing = false;
            base.SetupControls();
            // Searching straight away means the window opens with results for the preset dates.
            Search();
        }

        protected override bool ValidateSearchData()
        {
            // Both ends of the range must be set before the order of the range can be compared
            // below.
            if (dateDateRangePicker.StartDate == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("AccountTransactionReport", "BlankFromDateValidationDialogMessage"));
                dateDateRangePicker.Focus();
                return false;
            }

            if (dateDateRangePicker.EndDate == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("AccountTransactionReport", "BlankToDateValidationDialogMessage"));
                dateDateRangePicker.Focus();
                return false;
            }

            // A range that starts and ends on the same day passes; only an end date before the
            // start date is refused.
            if (dateDateRangePicker.EndDate.Value < dateDateRangePicker.StartDate.Value)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("AccountTransactionReport", "InvalidToDateValidationDialogMessage"));
                dateDateRangePicker.Focus();
                return false;
            }
            return true;
        }

        protected override object SearchData()
        {
            // _criteria is one object reused across searches, so it is cleared first and stale
            // values from an earlier search cannot leak in. SetReportParameters later reads its
            // ToDate.
            _criteria.ResetAll();
            _criteria.FromDate = dateDateRangePicker.StartDate.Value;
            _criteria.ToDate = dateDateRangePicker.EndDate.Value;
            _criteria.IdList = _idList;
            _criteria.CodeList = _codeList;

            DataTable result = _generalLedgerDetailManager.FindTransactionByCriteria(_criteria);
            if (result != null)
            {
                #region Balance
                DataView dataView = result.DefaultView;
                // Sorting by Account makes each account's rows adjacent, so the loop can detect
                // where one account ends by comparing names.
                dataView.Sort = "Account";
                if (dataView != null)
                {
                    string accountName = string.Empty;
                    // beginBalance starts at -1 and rollingBalance at 0 until the first named
                    // account is reached; rows with a null Account keep the current account's
                    // balances.
                    decimal beginBalance = -1;
                    decimal rollingBalance = 0;
                    for (int i = 0, count = dataView.Count; i < count; i++)
                    {
                        DataRowView rowView = dataView[i];
                        if (!((rowView["Account"] == DBNull.Value)))
                        {
                            string nextAccountName = (String)rowView["Account"];
                            // Example: account A with BeginBalance 100 and amounts 20 and -5 gives
                            // balances 120 and 115. Account B with a null BeginBalance starts from
                            // 0, so an amount of 10 gives 10.
                            if (nextAccountName != accountName)
                            {
                                accountName = nextAccountName;
                                if (!((rowView["BeginBalance"] == DBNull.Value)))
                                {
                                    beginBalance = (decimal)rowView["BeginBalance"];
                                }
                                else
                                {
                                    beginBalance = 0;
                                }
                                rollingBalance = 0;
                            }
                        }
                        decimal amount = 0;
                        // A null Amount counts as 0, so the row repeats the previous balance.
                        if (!((rowView["Amount"] == DBNull.Value)))
                        {
                            amount = (decimal)rowView["Amount"];
                        }
                        rollingBalance = rollingBalance + amount;
                        // The value is written through the view into the underlying row, so the
                        // result table must already have a Balance column.
                        rowView["Balance"] = beginBalance + rollingBalance;
                    }
                    // The Account sort is only needed for this pass; DisplayResult applies the
                    // user's chosen sort to the same DefaultView afterwards.
                    dataView.Sort = string.Empty;
                }
                #endregion
            }
            return result;
        }

        protected override void DisplayResult(Object resultData)
        {
            // The table is cached so that LoadReportData and a later change of sort order can
            // reuse it without searching again.
            _dataTable = resultData as DataTable;
            SortData(_dataTable);
            // A new report is built on every call, so the BeforePrint handler is attached once per
            // report instance.
            var report = new AccountTransactionReportDesign();
            report.BeforePrint += new System.Drawing.Printing.PrintEventHandler(AccountTransactionReport_BeforePrint);
            SetReportParameters(report);
            report.DataSource = _dataTable;
            this.reportPrintPreview.Report = report;
        }

        protected override Object LoadReportData(ReportDivision reportDivision)
        {
            return _dataTable;
        }

        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            AccountTransactionReportDesign report = new AccountTransactionReportDesign();
            return report;
        }

        protected override void SetReportParameters(LorraniaReport report)
        {
            try
            {
                report.Parameters["DivisionName"].Value = UserContext.CurrentDivision.Name;
                // The report date is the end of the searched range, taken from the last criteria
                // that SearchData built.
                report.Parameters["ReportDate"].Value = _criteria.ToDate;
            }
            catch { }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Load the sorting criteria into the comboBox
        /// </summary>
        private void LoadSortByComboBox()
        {
            this.IsProcessing = true;

            this.sortByComboBox.ItemsSource = null;
            sortByComboBox.ItemsSource = AccountingReportDictionary.AccountTransactionReportSortBy;
            // Key holds the enum value and Value holds the display text; SortData turns that text
            // into a column name.
            sortByComboBox.DisplayMemberPath = "Value";
            sortByComboBox.SelectedValuePath = "Key";

            this.IsProcessing = false;
        }

        private void SortData(DataTable dataTable)
        {
            if (dataTable != null)
            {
                // The display text with its spaces removed must equal a column name. For example,
                // "Posting Date" becomes "PostingDate ASC".
                dataTable.DefaultView.Sort = ((KeyValuePair<AccountingDictionary.AccountTransactionReportSortByEnum, String>)sortByComboBox.SelectedItem).
                                                Value.Replace(" ", "") + " ASC";
            }
        }

        private void AccountTransactionReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            var accountTransactionReport = sender as AccountTransactionReportDesign;
            // This runs each time the report prints, so the label handlers are attached before any
            // detail row is rendered.
            PrepareReport(accountTransactionReport);
        }

        private void PrepareReport(AccountTransactionReportDesign report)
        {
            if (report != null)
            {
                int controlCount;
                controlCount = report.Detail.Controls.Count;
                for (int i = 0; i < controlCount; i++)
                {
                    var label = report.Detail.Controls[i] as XRLabel;
                    if (label != null)
                    {
                        // Removing each handler before adding it keeps exactly one subscription
                        // per label, even when BeforePrint fires more than once for the same
                        // report.
                        label.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(Label_BeforePrint);
                        label.PreviewMouseMove -= new PreviewMouseEventHandler(Label_PreviewMouseMove);
                        label.PreviewDoubleClick -= new PreviewMouseEventHandler(Label_PreviewDoubleClick);
                        label.BeforePrint += new System.Drawing.Printing.PrintEventHandler(Label_BeforePrint);
                        label.PreviewMouseMove += new PreviewMouseEventHandler(Label_PreviewMouseMove);
                        label.PreviewDoubleClick += new PreviewMouseEventHandler(Label_PreviewDoubleClick);
                    }
                }
            }
        }

        private void Label_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            var label = sender as XRLabel;
            if (label != null)
            {
                var report = label.Report;
                if (report != null)
                {
                    // The row being printed is stored in Tag; Label_PreviewDoubleClick reads it
                    // back from the clicked brick's Value.
                    label.Tag = report.GetCurrentRow();
                }
            }
        }

        private void Label_PreviewMouseMove(object sender, PreviewMouseEventArgs e)
        {
            var label = sender as XRLabel;
            if (label != null)
            {
                // The hand cursor shows that the label can be double-clicked to open its source
                // document.
                e.PreviewControl.Parent.Cursor = System.Windows.Forms.Cursors.Hand;
            }
        }

        private void Label_PreviewDoubleClick(object sender, PreviewMouseEventArgs e)
        {
            var label = sender as XRLabel;
            if (label != null)
            {
                var report = label.Report as AccountTransactionReportDesign;
                if (report != null)
                {
                    // Without a stored row there is nothing to open, and the double-click is
                    // ignored.
                    var rowView = e.Brick.Value as DataRowView;
                    if (rowView != null)
                    {
                        var row = rowView.Row;
                        // The links are checked in a fixed order: invoice, then customer payment,
                        // then general journal entry. Only the first non-null link is opened, and
                        // the result must contain all three columns.
                        if (row["InvoiceFK"] != DBNull.Value)
                        {
                            Lorrania.Invoices.UIManager.UIManager.ShowInvoiceWindow((Int32)row["InvoiceFK"], InvoiceMode.ReadOnly);
                            return;
                        }
                        if (row["CustomerPaymentFK"] != DBNull.Value)
                        {
                            Lorrania.Accounting.UIManager.UIManager.ShowCustomerPaymentMaintenanceWindow((Int32)row["CustomerPaymentFK"]);
                            return;
                        }
                        if (row["GeneralJournalEntryFK"] != DBNull.Value)
                        {
                            Lorrania.Accounting.UIManager.UIManager.ShowGeneralJournalEntryMaintenanceWindow((Int32)row["GeneralJournalEntryFK"]);
                        }
                    }
                }
            }
        }
        #endregion

        #region Events Handler

        private void SortByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips changes made by code (LoadSortByComboBox, SetupControls) and prevents re-entry
            // while a redisplay is in progress.
            if(this.IsProcessing)
                return;

            this.IsProcessing = true;
            SortData(_dataTable);
            if (_dataTable != null)
            {
                // The report is rebuilt so the preview shows the new order. DisplayResult calls
                // SortData again on the same table, which sets the same sort string a second time.
                DisplayResult(_dataTable);
            }
            this.IsProcessing = false;
        }


        #endregion
        #region Internal Resources

        private IGeneralLedgerDetailManager _generalLedgerDetailManager;
        private List<Int32> _idList;
        private List<String> _codeList;
        private DataTable _dataTable;
        #endregion

        #region Private Members

        private DateTime? _fromDate = null;
        private DateTime? _toDate = null;
        /// <summary>
        /// This object is shared between SearchData, which fills it, and SetReportParameters, which
        /// reads ToDate from it.
        /// </summary>
        private GeneralLedgerDetailSearchCriteria _criteria = new GeneralLedgerDetailSearchCriteria();
        #endregion
    }
}
