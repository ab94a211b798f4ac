/*
 * Runs a customer aging detail report inside a query window and lets the user open the source
 * documents behind its lines. The constructor stores optional start date, interval, through, id
 * and range values. SetupControls fills the controls from those values or from defaults and starts
 * a search at once. SearchData turns the controls into criteria and asks the aging manager for a
 * DataTable. DisplayResult sorts that table by the chosen option and binds it to a new report
 * whose detail labels are wired, before printing, to show a hand cursor and to open an invoice,
 * payment or journal entry on double-click. Changing the sort option re-sorts the cached table and
 * rebuilds the report without querying again.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Accounting.Service;
using Lorrania.Persistence.AccountingParameters;
using Lorrania.Client.Dictionary;
using Lorrania.Resources;
using Lorrania.Accounting.UIManager;
using Lorrania.Invoices.UIManager;
using CustomerAgingDetailReportSortByEnum = Lorrania.BusinessObjects.Enums.AccountingDictionary.CustomerAgingDetailReportSortByEnum;
using ClientUIManager = Lorrania.Client.UIManager.UIManager;
using AccountingUIManager = Lorrania.Accounting.UIManager.UIManager;
using InvoicesUIManager = Lorrania.Invoices.UIManager.UIManager;

namespace Lorrania.Accounting
{
	/// <summary>
	/// Interaction logic for CustomerAgingDetailReport.xaml
	/// </summary>
	public partial class CustomerAgingDetailReport : LorraniaQueryWindowUserControl
	{
        #region Services
        /// <summary>
        /// Resolved in Initialize; SearchData calls it, so Initialize has to run before any search.
        /// </summary>
        ICustomerAgingManager _customerAgingManager;
        #endregion

		#region Private Variables
		/// <summary>
		/// Holds the last search result, so sort changes and print preview can reuse it without
		/// another query.
		/// </summary>
		private DataTable _dataTable;
        private DateTime? _startDate = null;
        private int? _interval = null;
        private int? _through = null;
        private int? _id = null;
        /// <summary>
        /// Any value other than an empty string, including null, makes the interval and through
        /// boxes read-only in SetupControls.
        /// </summary>
        private string _range = string.Empty;
        /// <summary>
        /// One criteria instance is reused; SearchData clears it with ResetAll before each search,
        /// and SetReportParameters reads its StartDate.
        /// </summary>
        private CustomerAgingSearchCriteria _criteria = new CustomerAgingSearchCriteria();
		#endregion

        /// <summary>
        /// Each nullable argument left null is replaced by a default in SetupControls.
        /// </summary>
        public CustomerAgingDetailReport(DateTime? startDate, int? interval, int? through, int? id, string range)
        {
            _startDate = startDate;
            _interval = interval;
            _through = through;
            _id = id;
            _range = range;

            // Required to initialize variables
            InitializeComponent();
        }

        #region Initialize
        public override void Initialize()
        {
            // SearchData uses this manager to fetch the detail rows.
            _customerAgingManager = ManagerFactory.GetInstance().GetManager<ICustomerAgingManager>();

            ReportGroupCode = "060";
            base.Initialize();
        }
        #endregion

        #region Load Controls Data
        protected override void LoadControlsData()
        {
            LoadSortByComboBox();
            base.LoadControlsData();
        }

        private void LoadSortByComboBox()
        {
            // The flag makes SortByComboBox_SelectionChanged return early while the items are
            // rebound.
            IsProcessing = true;
            sortByComboBox.ItemsSource = null;
            sortByComboBox.ItemsSource = AccountingReportDictionary.CustomerAgingDetailReportSortBy;
            // Items are key/value pairs; SortData casts SelectedItem to that pair type and builds
            // the sort clause from its Value text.
            sortByComboBox.DisplayMemberPath = "Value";
            sortByComboBox.SelectedValuePath = "Key";
            IsProcessing = false;
        }
        #endregion

        #region Setup Controls
        // This step is done to set the Controls specific properties before the user puts in the necessary data. Setting the default values of the Controls is done in this step.
        protected override void SetupControls()
        {
            IsProcessing = true;

            // Defaults apply only where the constructor got null: today, an interval of 30 and a
            // through of 90.
            if (_startDate.HasValue)
            {
                dateDatePicker.Value = _startDate.Value;
            }
            else
            {
                dateDatePicker.Value = DateTime.Today;
            }

            if (_interval.HasValue)
            {
                intervalTextBox.Value = _interval.Value;
            }
            else
            {
                intervalTextBox.Value = 30;
            }

            if (_through.HasValue)
            {
                throughTextBox.Value = _through.Value;
            }
            else
            {
                throughTextBox.Value = 90;
            }

            // With a range given, interval and through keep the values passed in and cannot be
            // edited.
            if (_range != string.Empty)
            {
                intervalTextBox.IsReadOnly = true;
                throughTextBox.IsReadOnly = true;
            }

            // The first sort option is chosen when any exist; with no items the selection is
            // cleared with -1.
            int sortBySelectedIndex = -1;
            if (sortByComboBox.Items.Count > 0)
            {
                sortBySelectedIndex = 0;
            }

            sortByComboBox.SelectedIndex = sortBySelectedIndex;
            IsProcessing = false;
            base.SetupControls();

            // The search runs straight away, so the report appears as soon as the window is set
            // up.
            Search();
        }
        #endregion

		#region Validations
		protected override bool ValidateSearchData()
		{
			if (dateDatePicker.Value == null)
			{
                ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerAgingDetailReport", "BlankDateValidationDialogMessage"));
                dateDatePicker.Focus();
				return false;
			}

            // An empty box counts as 0, so a blank interval fails the positive-value check just
            // like 0 or -5.
            int interval = 0;
            if (intervalTextBox.Value != null)
            {
                interval = (int)intervalTextBox.Value;
            }

            if (interval <= 0)
            {
                ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerAgingDetailReport", "InvalidIntervalValidationDialogMessage"));
                intervalTextBox.Focus();
                return false;
            }

            int through = 0;
            if (throughTextBox.Value != null)
            {
                through = (int)throughTextBox.Value;
            }

            if (through <= 0)
            {
                ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerAgingDetailReport", "InvalidThroughtValidationDialogMessage"));
                throughTextBox.Focus();
                return false;
            }

			return true;
		}
		#endregion

		#region Service Manager Calls
        protected override object SearchData()
        {
            _criteria.ResetAll();

            // The int casts expect non-null values in both boxes, which ValidateSearchData checks.
            _criteria.StartDate = dateDatePicker.Value;
            _criteria.Interval = (int)intervalTextBox.Value;
            _criteria.Through = (int)throughTextBox.Value;
            _criteria.Id = _id;
            _criteria.Range = _range;

            DataTable dataTable = _customerAgingManager.FindDetailByCriteria(_criteria);
            return dataTable;
        }
		#endregion
		
		#region Display Result
		protected override void DisplayResult(object resultData)
		{
			// A result that is not a DataTable becomes null, and SortData then does nothing.
			_dataTable = resultData as DataTable;
            // Only DefaultView.Sort is set; the rows in the table keep their stored order.
            SortData(_dataTable);
			Report.Design.CustomerAgingDetailReport report = new Report.Design.CustomerAgingDetailReport();
            // Labels are wired just before printing, through PrepareReport, rather than here.
            report.BeforePrint += CustomerAgingDetailReport_BeforePrint;
            SetReportParameters(report);
			report.DataSource = _dataTable;
			reportPrintPreview.Report = report;
		}

        private void SortData(DataTable dataTable)
        {
            if (dataTable != null)
            {
                KeyValuePair<CustomerAgingDetailReportSortByEnum, string> sortBy = (KeyValuePair<CustomerAgingDetailReportSortByEnum, string>)sortByComboBox.SelectedItem;
                // The display text without spaces is used as the column name, so a text of "Due
                // Period" would give "DuePeriod DESC".
                string sortClause = sortBy.Value.Replace(" ", "");

                // Balance, Amount and DuePeriod sort largest first; every other option sorts
                // ascending.
                if (sortBy.Key == CustomerAgingDetailReportSortByEnum.Balance || sortBy.Key == CustomerAgingDetailReportSortByEnum.Amount || sortBy.Key == CustomerAgingDetailReportSortByEnum.DuePeriod)
                {
                    sortClause += " DESC";
                }
                else
                {
                    sortClause += " ASC";
                }

                dataTable.DefaultView.Sort = sortClause;
            }
        }

        private void CustomerAgingDetailReport_BeforePrint(object sender, PrintEventArgs e)
        {
            Report.Design.CustomerAgingDetailReport report = sender as Report.Design.CustomerAgingDetailReport;
            PrepareReport(report);
        }

        private void PrepareReport(Report.Design.CustomerAgingDetailReport report)
        {
            if (report != null)
            {
                // Only direct children of the Detail band that are XRLabel get the handlers.
                int controlsCount = report.Detail.Controls.Count;
                for (int i = 0; i < controlsCount; i++)
                {
                    XRLabel label = report.Detail.Controls[i] as XRLabel;
                    if (label != null)
                    {
                        // Each handler is removed before it is added, so repeated BeforePrint
                        // passes never attach it twice.
                        label.BeforePrint -= Label_BeforePrint;
                        label.PreviewMouseMove -= Label_PreviewMouseMove;
                        label.PreviewDoubleClick -= Label_PreviewDoubleClick;
                        label.BeforePrint += Label_BeforePrint;
                        label.PreviewMouseMove += Label_PreviewMouseMove;
                        label.PreviewDoubleClick += Label_PreviewDoubleClick;
                    }
                }
            }
        }

        private void Label_BeforePrint(object sender, PrintEventArgs e)
        {
            XRLabel label = sender as XRLabel;
            if (label != null)
            {
                XtraReportBase report = label.Report;
                if (report != null)
                {
                    // The current data row is stored in Tag so the double-click handler can read
                    // it back from the printed brick's value.
                    label.Tag = report.GetCurrentRow();
                }
            }
        }

        private void Label_PreviewMouseMove(object sender, PreviewMouseEventArgs e)
        {
            XRLabel label = sender as XRLabel;
            if (label != null)
            {
                // Every wired label shows a hand cursor to show it can be double-clicked.
                e.PreviewControl.Parent.Cursor = System.Windows.Forms.Cursors.Hand;
            }
        }

        private void Label_PreviewDoubleClick(object sender, PreviewMouseEventArgs e)
        {
            XRLabel label = sender as XRLabel;
            if (label != null)
            {
                XtraReportBase report = label.Report;
                if (report != null)
                {
                    DataRowView dataRowView = e.Brick.Value as DataRowView;
                    if (dataRowView != null)
                    {
                        DataRow dataRow = dataRowView.Row;

                        // The keys are checked in a fixed order: invoice, then customer payment,
                        // then journal entry. A row with none of them does nothing.
                        if (!dataRow.IsNull("InvoiceFK"))
                        {
                            InvoicesUIManager.ShowInvoiceWindow((int)dataRow["InvoiceFK"], InvoiceMode.View);
                        }
                        else if (!dataRow.IsNull("CustomerPaymentFK"))
                        {
                            AccountingUIManager.ShowCustomerPaymentMaintenanceWindow((int)dataRow["CustomerPaymentFK"]);
                        }
                        else if (!dataRow.IsNull("GeneralJournalEntryFK"))
                        {
                            AccountingUIManager.ShowGeneralJournalEntryMaintenanceWindow((int)dataRow["GeneralJournalEntryFK"]);
                        }
                    }
                }
            }
        }
		#endregion

		#region Print Preview Methods
		/// <summary>
		/// Print preview reuses the cached search result instead of querying again.
		/// </summary>
		protected override object LoadReportData(ReportDivision reportDivision)
		{
			return _dataTable;
		}

		protected override LorraniaReport CreateReport(ReportDivision reportDivision)
		{
			// A fresh designer report is returned; its parameters are filled separately by
			// SetReportParameters.
			Report.Design.CustomerAgingDetailReport report = new Report.Design.CustomerAgingDetailReport();
			return report;
		}

		protected override void SetReportParameters(LorraniaReport report)
		{
            // The empty catch swallows any failure, such as a missing parameter name or no current
            // division, and the report keeps whatever parameter values it already had.
            try
            {
                report.Parameters["DivisionName"].Value = UserContext.CurrentDivision.Name;
                report.Parameters["ReportDate"].Value = _criteria.StartDate;
            }
            catch { }
		}
		#endregion

        #region Event Handlers
        #region Selection Changed Events
        /// <summary>
        /// The IsProcessing guard ignores changes made during loading or setup and stops re-entry
        /// while the report is rebuilt.
        /// </summary>
        private void SortByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;
            // The cached table is re-sorted and shown again, with no call to the aging manager.
            SortData(_dataTable);
            if (_dataTable != null)
            {
                DisplayResult(_dataTable);
            }
            IsProcessing = false;
        }
        #endregion
        #endregion
    }
}
