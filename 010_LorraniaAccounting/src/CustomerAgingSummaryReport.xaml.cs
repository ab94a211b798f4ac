/*
 * Fetches a customer aging summary as a DataTable for a start date, interval and through value,
 * sorts it by the chosen key, and shows it in a DevExpress print preview. Initialize gets the
 * manager, LoadControlsData fills the sort list, and SetupControls sets defaults and calls Search;
 * SearchData queries and DisplayResult builds a fresh report. The aging columns are laid out at
 * print time: a BeforePrint handler clones one template label per column in the header, detail and
 * footer bands. In preview, each label's name encodes its column, and double-clicking decodes it
 * into a range for a detail report. The _criteria field is shared by searching, report parameters
 * and drill-down.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Persistence.AccountingParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Accounting.Service;

namespace Lorrania.Accounting
{
    /// <summary>
    /// Interaction logic for CustomerAgingSummaryReport.xaml
    /// </summary>
    public partial class CustomerAgingSummaryReport : LorraniaQueryWindowUserControl
    {
        /// <summary>
        /// Assigned in Initialize and null before that, so SearchData needs Initialize to have run
        /// first.
        /// </summary>
        private ICustomerAgingManager _customerAgingManager;
        /// <summary>
        /// Reset and refilled on every SearchData call. Drill-down and SetReportParameters read it,
        /// so they use the last searched values rather than whatever the controls show now.
        /// </summary>
        private CustomerAgingSearchCriteria _criteria = new CustomerAgingSearchCriteria();

        /// <summary>
        /// Result of the last search. It is reused when the sort changes and for printing, and is
        /// null before any search or when the result was not a DataTable.
        /// </summary>
        private DataTable _dataTable;

        public CustomerAgingSummaryReport()
        {
            InitializeComponent();
        }

        #region 初始化
        /// <summary>
        /// 初始化画面
        /// </summary>
        /// <remarks></remarks>
        public override void Initialize()
        {
            _customerAgingManager = ManagerFactory.GetInstance().GetManager<ICustomerAgingManager>();

            //设定报表编号
            ReportGroupCode = "059";

            //调用父类的初始化方法
            base.Initialize();
        }

        /// <summary>
        /// 装载控件静态数据
        /// </summary>
        /// <remarks></remarks>
        protected override void LoadControlsData()
        {

            LoadSortByComboBox();

            base.LoadControlsData();
        }

        /// <summary>
        /// 初始化"排序键"列表数据
        /// </summary>
        /// <remarks></remarks>
        private void LoadSortByComboBox()
        {
            // IsProcessing makes SortByComboBox_SelectionChanged ignore the selection changes
            // caused by rebinding the list.
            IsProcessing = true;
            sortByComboBox.ItemsSource = null;
            // Items are KeyValuePairs of the sort enum and a display string. SortData builds its
            // sort expression from the Value text, so that text must match a column name once
            // spaces are removed.
            sortByComboBox.ItemsSource = AccountingReportDictionary.CustomerAgingSummaryReportSortBy;
            sortByComboBox.DisplayMemberPath = "Value";
            sortByComboBox.SelectedValuePath = "Key";
            IsProcessing = false;
        }

        /// <summary>
        /// 设定控件最初始显示
        /// </summary>
        /// <remarks></remarks>
        protected override void SetupControls()
        {

            // Guards the selection handler so setting the default index does not trigger a re-sort
            // before any data exists.
            IsProcessing = true;
            dateDatePicker.Value = DateTime.Today;
            // Defaults are a 30-day interval with a through value of 90.
            intervalTextBox.Value = 30;
            throughTextBox.Value = 90;
            // Selects the first sort key when the list has items; otherwise -1 leaves nothing
            // selected.
            int idx = -1;
            if (sortByComboBox.Items.Count > 0)
            {
                idx = 0;
            }
            sortByComboBox.SelectedIndex = idx;
            IsProcessing = false;

            base.SetupControls();

            // Runs a search with the defaults so a report is shown as soon as the window opens.
            Search();
        }
        #endregion

        #region 检索
        protected override bool ValidateSearchData()
        {

            // Checks run in the order date, interval, through. The first failure shows a message,
            // focuses that field and returns false.
            if (!dateDatePicker.Value.HasValue)
            { 
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerAgingSummaryReport", "BlankDateValidationDialogMessage"));
                dateDatePicker.Focus();
                 return false;     
            }

            int interval = 0;
            // An empty box is treated as 0, so it fails the positive check below with the same
            // message as a zero or negative entry.
            if (intervalTextBox.Value != null) interval = (int)intervalTextBox.Value;
            if (interval <= 0)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerAgingSummaryReport", "InvalidIntervalValidationDialogMessage"));
                intervalTextBox.Focus();
                return false;     
            }

            int through = 0;
            if (throughTextBox.Value != null) through = (int)throughTextBox.Value;
            // Through is only required to be positive; it is not compared with the interval.
            if (through <= 0)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerAgingSummaryReport", "InvalidThroughtValidationDialogMessage"));
                throughTextBox.Focus();
                return false;     
            }
            return true;

        }

        protected override object SearchData()
        {
            // The casts below assume ValidateSearchData has passed; an empty date or number box
            // would throw here.
            _criteria.ResetAll();
            _criteria.StartDate = dateDatePicker.Value.Value;
            _criteria.Interval = (int)intervalTextBox.Value;
            _criteria.Through = (int)throughTextBox.Value;

            DataTable dataTable = _customerAgingManager.FindSummaryByCriteria(_criteria);
            return dataTable;
        }

        protected override void DisplayResult(object resultData)
        {

            // The as-cast gives null for any other result type; SortData and PrepareReport both
            // skip a null table.
            _dataTable = resultData as DataTable;
            SortData(_dataTable);

            // A new report is built on every display because PrepareReport adds cloned labels to
            // the bands, and reusing one report would stack them.
            Lorrania.Accounting.Report.Design.CustomerAgingSummaryReport report = new Lorrania.Accounting.Report.Design.CustomerAgingSummaryReport();
            // On-screen preview builds its columns with drill-down enabled.
            report.BeforePrint += new System.Drawing.Printing.PrintEventHandler(CustomerAgingSummaryReport_BeforePrint);

            SetReportParameters(report);
            report.DataSource = _dataTable;
            reportPrintPreview.Report = report;
        }

        /// <summary>
        /// 排序数据
        /// </summary>
        /// <param name="dataTable"></param>
        /// <remarks></remarks>
        private void SortData(DataTable dataTable)
        {
            if (dataTable != null)
            {
                // The sort expression is the display text without spaces plus " ASC", for example
                // "Customer Name" becomes "CustomerName ASC". Unboxing a null SelectedItem to the
                // KeyValuePair throws, so a selection must exist.
                dataTable.DefaultView.Sort = ((KeyValuePair<Lorrania.BusinessObjects.Enums.AccountingDictionary.CustomerAgingSummaryReportSortByEnum, string>)sortByComboBox.SelectedItem).Value.Replace(" ", "") + " ASC";
            }
        }

        /// <summary>
        /// 打印报表事件，用于动态创建列
        /// </summary>
        private void CustomerAgingSummaryReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            Lorrania.Accounting.Report.Design.CustomerAgingSummaryReport report = sender as Lorrania.Accounting.Report.Design.CustomerAgingSummaryReport;
            // true attaches the hover and double-click handlers used for drill-down in the
            // preview.
            PrepareReport(report, true);  
        }

        /// <summary>
        /// 作成报表
        /// </summary>
        /// <param name="report"></param>
        /// <param name="allowDrillDown"></param>
        /// <remarks></remarks>
        private void PrepareReport(Lorrania.Accounting.Report.Design.CustomerAgingSummaryReport report, bool allowDrillDown)
        {
            if (report != null)
            {
                // 获得报表数据
                DataTable rptData = report.DataSource as DataTable;
                if (rptData != null)
                {
                    // 获得明细的列
                    int columnCnt = rptData.Columns.Count;
                    if (columnCnt > 0)
                    {
                        XRBinding binding = null;
                        XRSummary summary = null;
                        // Column 1 feeds the name label and column 0 is not displayed; the aging
                        // columns start at index 2.
                        DataColumn column = rptData.Columns[1];
                        
                        // 对第二列名称进行赋值
                        XRLabel nameLabel = report.Detail.Controls["nameLabel"] as XRLabel;
                        if (nameLabel != null)
                        {
                            nameLabel.DataBindings.Clear();
                            binding = new XRBinding("Text", report.DataSource, column.ColumnName, "{0:$#,##0.00}");
                            nameLabel.DataBindings.Add(binding);
                        }

                        // 获得报表中的控件
                        XRLabel intervalHeaderLabel = report.PageHeader.Controls["intervalHeaderLabel"] as XRLabel;
                        XRLabel intervalLabel = report.Detail.Controls["intervalLabel"] as XRLabel;
                        XRLabel intervalFooterLabel = report.ReportFooter.Controls["intervalFooterLabel"] as XRLabel;

                        // For each column from index 2, the current label is renamed and bound,
                        // then cloned 2 units to its right unless this is the last column. For
                        // example, columns "0-30", "31-60" and "61-90" give three labels per band,
                        // with detail names "0_30Label", "31_60Label" and "61_90Label".
                        for (int col = 2; col < columnCnt; col++)
                        {
                            column = rptData.Columns[col];

                            string fieldName = column.ColumnName;

                            // 表头
                            if (intervalHeaderLabel != null)
                            {
                                // The label name encodes the field so drill-down can recover it
                                // later; the header text shows the raw column name.
                                intervalHeaderLabel.Name = GetHeaderLabelName(fieldName);
                                intervalHeaderLabel.Text = fieldName;

                                // No clone is made after the last column, so each band ends with
                                // exactly one label per aging column.
                                if (col < columnCnt - 1)
                                {
                                    XRLabel newIntervalHeaderLabel = report.CloneLabel(intervalHeaderLabel);
                                    report.PageHeader.Controls.Add(newIntervalHeaderLabel);
                                    newIntervalHeaderLabel.LeftF = intervalHeaderLabel.LeftF + intervalHeaderLabel.WidthF + 2;
                                    intervalHeaderLabel = newIntervalHeaderLabel;
                                }
                            }

                            // 明细
                            if (intervalLabel != null)
                            {
                                intervalLabel.Name = GetLabelName(fieldName);
                                intervalLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.DataSource, column.ColumnName, "{0:$#,##0.00}");
                                intervalLabel.DataBindings.Add(binding);

                                if (allowDrillDown)
                                {
                                    // 事件处理
                                    intervalLabel.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.Label_BeforePrint);
                                    intervalLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.Label_PreviewMouseMove);
                                    intervalLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.Label_PreviewDoubleClick);
                                }

                                if (col < columnCnt - 1)
                                {
                                    XRLabel newIntervalLabel = report.CloneLabel(intervalLabel);
                                    newIntervalLabel.LeftF = intervalLabel.LeftF + intervalLabel.WidthF + 2;
                                    report.Detail.Controls.Add(newIntervalLabel);
                                    intervalLabel = newIntervalLabel;
                                }
                            }

                            // 合计
                            if (intervalFooterLabel != null)
                            {
                                intervalFooterLabel.Name = GetFooterLabelName(fieldName);
                                intervalFooterLabel.DataBindings.Clear();
                                binding = new XRBinding("Text", report.DataSource, column.ColumnName, "{0:$#,##0.00}");
                                intervalFooterLabel.DataBindings.Add(binding);
                                // A report-wide running Sum makes the footer show the total of
                                // this column over all rows.
                                summary = new DevExpress.XtraReports.UI.XRSummary(SummaryRunning.Report, SummaryFunc.Sum, "{0:$#,##0.00}");
                                intervalFooterLabel.Summary = summary;

                                if (allowDrillDown)
                                {
                                    // 事件处理
                                    intervalFooterLabel.PreviewMouseMove += new PreviewMouseEventHandler(this.FooterLabel_PreviewMouseMove);
                                    intervalFooterLabel.PreviewDoubleClick += new PreviewMouseEventHandler(this.FooterLabel_PreviewDoubleClick);
                                }

                                if (col < columnCnt - 1)
                                {
                                    XRLabel newIntervalFooterLabel = report.CloneLabel(intervalFooterLabel);
                                    newIntervalFooterLabel.LeftF = intervalFooterLabel.LeftF + intervalFooterLabel.WidthF + 2;
                                    report.ReportFooter.Controls.Add(newIntervalFooterLabel);
                                    intervalFooterLabel = newIntervalFooterLabel;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 取得表头的Label名称
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private string GetHeaderLabelName(string fieldName)
        {
            // Hyphens become underscores, for example "31-60" becomes "31_60HeaderLabel". An empty
            // field gives an empty name.
            string labelName = string.Empty;
            if (fieldName.Length > 0)
            {
                labelName = fieldName.Replace("-", "_") + "HeaderLabel";
            }
            return labelName;
        }

        /// <summary>
        /// 取得Label名称
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private string GetLabelName(string fieldName)
        {
            string labelName = string.Empty;
            if (fieldName.Length > 0)
            {
                // For example "31-60" becomes "31_60Label"; GetRange reverses this mapping.
                labelName = fieldName.Replace("-", "_") + "Label";
            }
            return labelName;
        }

        #region Label事件处理
        /// <summary>
        /// 打印事件
        /// </summary>
        private void Label_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRLabel label = sender as XRLabel;
            if (label != null)
            {
                XtraReportBase report = label.Report;
                if (report != null)
                {
                    // The row is kept in Tag; the preview brick for this label then carries it as
                    // its Value, and Label_PreviewDoubleClick reads it back as a DataRowView.
                    label.Tag = report.GetCurrentRow();
                }
            }
        }

        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        private void Label_PreviewMouseMove(object sender, PreviewMouseEventArgs e)
        {
            XRLabel label = sender as XRLabel;
            if (label != null)
            {
                // The hand cursor over a cell marks it as clickable for drill-down.
                e.PreviewControl.Parent.Cursor = System.Windows.Forms.Cursors.Hand;
            }
        }

        /// <summary>
        /// 鼠标双击事件
        /// </summary>
        private void Label_PreviewDoubleClick(object sender, PreviewMouseEventArgs e)
        {
            XRLabel label = sender as XRLabel;
            if (label != null)
            {
                // Recovers the column from the name, for example "31_60Label" gives "31-60".
                string range = GetRange(label.Name);
                DataRowView dataRow = e.Brick.Value as DataRowView;

                if (dataRow != null)
                {
                    // The row must have an int CustomerFK column; the unboxing cast throws
                    // otherwise.
                    int customerFK = (int)dataRow["CustomerFK"];

                    // Opens the detail report for this customer and range using the last searched
                    // criteria.
                    Lorrania.Accounting.UIManager.UIManager.ShowCustomerAgingDetailReportWindow(_criteria.StartDate, _criteria.Interval, _criteria.Through, customerFK, range);
                }
            }
        }

        /// <summary>
        /// 由Label名称取得范围
        /// </summary>
        /// <param name="labelName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private string GetRange(string labelName)
        {
            string range = string.Empty;
            if (labelName.Length > 0)
            {
                // Every "Label" is removed and every underscore becomes a hyphen, so a column name
                // that itself contained an underscore comes back with a hyphen.
                range = labelName.Replace("Label", "").Replace("_", "-");
            }
            return range;
        }
        #endregion

        #region FooterLabel事件处理
        /// <summary>
        /// 鼠标移动事件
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
        /// 鼠标双击事件
        /// </summary>
        private void FooterLabel_PreviewDoubleClick(object sender, PreviewMouseEventArgs e)
        {
            XRLabel label = sender as XRLabel;
            if (label != null)
            {
                string range = GetFooterRange(label.Name);

                // The footer total has no row, so the detail window is opened without a customer
                // key.
                Lorrania.Accounting.UIManager.UIManager.ShowCustomerAgingDetailReportWindow(_criteria.StartDate, _criteria.Interval, _criteria.Through, range);
            }
        }

        /// <summary>
        /// 由FooterLabel名称取得范围
        /// </summary>
        /// <param name="footerLabelName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private string GetFooterRange(string footerLabelName)
        {
            string range = string.Empty;
            if (footerLabelName.Length > 0)
            {
                // "FooterLabel" is stripped as a whole, for example "31_60FooterLabel" gives
                // "31-60"; stripping only "Label" would leave "Footer" in the range.
                range = footerLabelName.Replace("FooterLabel", "").Replace("_", "-");
            }
            return range;
        }

        /// <summary>
        /// 由字段名称取得合计Label名称
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private string GetFooterLabelName(string fieldName)
        {
            string labelName = string.Empty;
            if (fieldName.Length > 0)
            {
                labelName = fieldName.Replace("-", "_") + "FooterLabel";
            }
            return labelName;
        }
        #endregion
        #endregion

        #region 打印
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            // Printing reuses the cached, already sorted table without querying again; it is null
            // if no search has run.
            return _dataTable;
        }

        /// <summary>
        /// 创建报表
        /// </summary>
        /// <remarks></remarks>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            Lorrania.Accounting.Report.Design.CustomerAgingSummaryReport report = new Lorrania.Accounting.Report.Design.CustomerAgingSummaryReport();
            // The printed copy prepares its columns with drill-down off, since there is no preview
            // to click.
            report.BeforePrint += new System.Drawing.Printing.PrintEventHandler(PrintOutCustomerAgingSummaryReport_BeforePrint);
            return report;
        }

        /// <summary>
        /// 打印报表事件，用于动态创建列
        /// </summary>
        private void PrintOutCustomerAgingSummaryReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            Lorrania.Accounting.Report.Design.CustomerAgingSummaryReport report = sender as Lorrania.Accounting.Report.Design.CustomerAgingSummaryReport;
            PrepareReport(report, false);
        }

        /// <summary>
        /// 设定报表参数
        /// </summary>
        /// <param name="report"></param>
        /// <remarks></remarks>
        protected override void SetReportParameters(LorraniaReport report)
        {           
            // Any failure while setting the parameters, such as a missing parameter or no current
            // division, is caught and ignored so the report still shows.
            try
            {
                report.Parameters["DivisionName"].Value = UserContext.CurrentDivision.Name;
                // ReportDate shows the start date of the last search.
                report.Parameters["ReportDate"].Value = _criteria.StartDate;
            }
            catch
            {
            }
        }

        #endregion

        #region 事件处理
        private void SortByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Skips selection changes made by code while IsProcessing is set.
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;
            // Re-sorts the cached table and rebuilds the report without a new query; nothing is
            // shown if no search has returned a table.
            SortData(_dataTable);
            if (_dataTable != null)
            {
                DisplayResult(_dataTable);
            }
            IsProcessing = false;
        }
        #endregion
    }
}
