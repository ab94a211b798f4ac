/*
 * Shows a dialog listing the report layouts of one report group for the current division. The user
 * can copy, edit, delete, import, export or assign users to the division's report rows. On Select,
 * it stores the chosen row, output kind, action and default-printer flag in public properties for
 * the caller to read after the window closes. The class plugs into a base list-maintenance dialog
 * through overridden hooks for permissions, list data, columns, controls, button state and saving.
 * The selected row lives in the base class's WorkingData, seen here through the private
 * ReportDivision property. Before listing, the division's master rows are rebuilt from the cached
 * report list whenever the stored count and the cached count differ.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Data.Linq;
using System.Linq;
using System.Collections.ObjectModel;
using Lorrania.Client.Report;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.Client.Dictionary;
using Lorrania.Client.Security;
using Lorrania.Client.Setup;
using Lorrania.Controls;
using Lorrania.Resources;

namespace Lorrania.Client.Report
{
    /// <summary>
    /// Interaction logic for PrintReportOption.xaml
    /// </summary>
    public partial class PrintReportOption : LorraniaListMaintenanceDialogUserControl
    {
        /// <summary>
        /// Used for every read and write of ReportDivision rows; it is assigned in Initialize, and
        /// SaveData and DeleteData skip their work while it is still null.
        /// </summary>
        private IReportDivisionManager _reportDivisionManager = null;
        private ObservableCollection<Division> _divisionList = null;
        private ObservableCollection<Lorrania.BusinessObjects.Report> _reportList = null;
        /// <summary>
        /// Set only by the Select button, so it stays null when the window is closed any other way.
        /// </summary>
        private ReportDivision _currentReportDivision = null;
        private Lorrania.Client.Report.Report.ReportOutput _currentReportOutput;
        private Lorrania.Client.Report.Report.ReportAction _currentReportAction;
        private bool _useDefaultPrinter;

        private SecurityGroupModulePermission _assignUserPermission = null;
        private SecurityGroupModulePermission _importExportReportPermission = null;

        /// <summary>
        /// Report group filter from the constructor, compared with each cached report's
        /// ReportType.ReportGroup.Code.
        /// </summary>
        private string _reportGroupCode = "";

        /// <summary>
        /// Handed to the report editor by ShowEditDataDialog; CopyReport opens the editor without
        /// it.
        /// </summary>
        private UIManager.UIManager.CreateReportDelegate _createReportDelegate = null;

        /// <summary>
        /// The public getters below only carry the user's choice after SelectButton_Click has run.
        /// </summary>
        public Lorrania.Client.Report.Report.ReportOutput CurrentReportOutput
        {
            get { return _currentReportOutput; }
        }

        public Lorrania.Client.Report.Report.ReportAction CurrentReportAction
        {
            get { return _currentReportAction; }
        }

        public bool UseDefaultPrinter
        {
            get { return _useDefaultPrinter; }
        }

        public ReportDivision CurrentReportDivision
        {
            get { return _currentReportDivision; }
        }

        /// <summary>
        /// Returns null when the working data is missing or is not a ReportDivision, which
        /// SetMainButtonsStatus, SaveData and DeleteData check for.
        /// </summary>
        private ReportDivision ReportDivision
        {
            get { return WorkingData as ReportDivision; }
            set { WorkingData = value; }
        }

        public PrintReportOption(string reportGroupCode, UIManager.UIManager.CreateReportDelegate createReportDelegate)
        {
            _reportGroupCode = reportGroupCode;
            _createReportDelegate = createReportDelegate;

            InitializeComponent();           
        }

        public override void Initialize()
        {
            // Managers and cached lists are fetched before base.Initialize so the overridden load
            // hooks below can use them.
            _reportDivisionManager = ManagerFactory.GetInstance().GetManager<IReportDivisionManager>();
            _divisionList = CachedData.DivisionList;
            _reportList = Lorrania.Services.Cache.CachedData.ReportList;

            MaintenanceModuleCode = "101";
            MaintenanceModulePermissionCode = "101001";
            MainListControl = reportListListView;
            
            base.Initialize();
        }

        protected override void LoadSecurityPermissions()
        {
            // Both permissions use module "101" like the maintenance permission. They gate the
            // assign, import and export buttons, and _assignUserPermission also chooses the query
            // in LoadMainListControlData.
            _assignUserPermission = Security.Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "101", "101002");
            _importExportReportPermission = Security.Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "101", "101003");

            base.LoadSecurityPermissions();
        }

        protected override void LoadControlsData()
        {            
            LoadReportOutputComboBoxData();

            base.LoadControlsData();
        }

        private void LoadReportOutputComboBoxData()
        {
            IsProcessing = true;
            
            reportOutputComboBox.ItemsSource = null;
            // Items are key/value pairs whose Key is a ReportOutput and whose Value is the display
            // text; ReportOutputComboBox_SelectionChanged casts SelectedItem to
            // KeyValuePair<ReportOutput, string>, so this shape must be kept.
            reportOutputComboBox.ItemsSource = ReportOutputDictionary.GetItems();
            reportOutputComboBox.DisplayMemberPath = "Value";
            reportOutputComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        protected override void LoadMainListControlData()
        {
            IsProcessing = true;

            reportListListView.ItemsSource = null;

           // Reports with no ReportType are skipped before their group code is read.
           List<Lorrania.BusinessObjects.Report> reports = (from report1 in _reportList
                                                                                    where report1.ReportType != null && 
                                                                                    report1.ReportType.ReportGroup.Code == _reportGroupCode
                                                                                    select report1).ToList();
            int reportCount = reports.Count;
            // Compares the stored count with the cached count. For example, with 5 cached reports
            // and 4 stored, the rows removed by DeleteMasterByDivisionIdAndReportGroupCode are
            // recreated as 5 new master rows. Equal counts skip the rebuild even if the contents
            // differ.
            int maxI = _reportDivisionManager.CountByDivisionIdAndReportGroupCode(UserContext.CurrentDivision.Id, _reportGroupCode);
            if (maxI != reportCount)
            {                
                _reportDivisionManager.DeleteMasterByDivisionIdAndReportGroupCode(UserContext.CurrentDivision.Id, _reportGroupCode);

                for (int i = 0; i < reportCount; i++)
                {
                    Lorrania.BusinessObjects.Report currentReport = reports[i];
                    ReportDivision reportDivision = new ReportDivision();
                    // Becomes null if the current division is not in the cached division list.
                    reportDivision.Division = _divisionList.Where(division1 => division1.Id == UserContext.CurrentDivision.Id).FirstOrDefault( );

                    // The Description and ReportContent copied here make each master row start as
                    // a copy of the cached report.
                    Lorrania.BusinessObjects.Report report = _reportList.Where(r => r.Id == currentReport.Id).FirstOrDefault();
                    reportDivision.Report = report;
                    reportDivision.Description = report.Description;
                    reportDivision.ReportContent = report.ReportContent;
                    reportDivision.Master = true;
                    reportDivision.Visible = true;
                    _reportDivisionManager.Save(reportDivision);
                }                
            }

            List<ReportDivision> reportDivisions = null;

            // Users with assign permission get every row of the group in the division; others get
            // only rows tied to their user id. The last argument is true while the show-all box is
            // unchecked and false while it is checked.
            if (_assignUserPermission.AccessPrivilege == true)
            {
                reportDivisions = _reportDivisionManager.FindByDivisionIdAndReportGroupCode(UserContext.CurrentDivision.Id, _reportGroupCode, !showAllReportCheckBox.IsChecked.Value);
            }
            else
            {
                reportDivisions = _reportDivisionManager.FindByDivisionIdAndReportGroupCodeAndUserId(UserContext.CurrentDivision.Id, _reportGroupCode, UserContext.CurrentUser.Id, !showAllReportCheckBox.IsChecked.Value);
            }

            // If the query returns null, the list keeps the null ItemsSource set above and shows
            // no rows.
            if (reportDivisions != null)
            {
                ObservableCollection<ReportDivision> reportDivisionList = new ObservableCollection<ReportDivision>(reportDivisions);
                reportListListView.ItemsSource = reportDivisionList;
            }

            IsProcessing = false;

            base.LoadMainListControlData();
        }

        protected override void SetupMainListControl()
        {
            // The columns are rebuilt on each call. The Visible column is added only while
            // showAllReportCheckBox is checked.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn gvc = Setup.Setup.AddListViewTextColumn(ColumnMode.BOTH, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left);            
            gridView.Columns.Insert(0, gvc);

            gvc = Setup.Setup.AddListViewTextColumn(ColumnMode.BOTH, LorraniaGUILanguage.GetGUIText("Common", "Revision"), TextAlignment.Center, "Revision", TextAlignment.Left);
            gridView.Columns.Insert(1, gvc);                           

            if (showAllReportCheckBox.IsChecked.Value == true)
            {
                gvc = Setup.Setup.AddListViewBooleanColumn(ColumnMode.BOTH, LorraniaGUILanguage.GetGUIText("Common", "Visible"), TextAlignment.Center, "Visible");
                gridView.Columns.Insert(2, gvc);
            }

            // Rows are ordered by Description ascending before the new view is attached.
            reportListListView.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);
            reportListListView.View = gridView;
        }
        
        protected override void SetupControls()
        {
            IsProcessing = true;

            // Selects the first output and the first report when present, otherwise -1. The chosen
            // report row is copied into WorkingData so later button actions act on it.
            int i = -1;
            if (reportOutputComboBox.Items.Count > 0)
            {
                i = 0;
            }
            reportOutputComboBox.SelectedIndex = i;

            i = -1;
            if (reportListListView.Items.Count > 0)
            {
                i = 0;
            }            
            reportListListView.SelectedIndex = i;
            if (i != -1)
            {
              ReportDivision = reportListListView.Items.GetItemAt(i) as ReportDivision;
            }
            else
            {
                ReportDivision = null;
            }
            
            // Checking Preview runs PreviewRadioButton_Checked, which clears and disables the
            // default-printer box.
            previewRadioButton.IsChecked = true;            

            IsProcessing = false;

            reportListListView.Focus();

            base.SetupControls();
        }

        protected override void SetMainButtonsStatus()
        {
            // With no row selected, every action button, including Select, is disabled.
            if (reportListListView.SelectedIndex < 0)
            {
                copyReportButton.IsEnabled = false;
                editReportButton.IsEnabled = false;
                deleteReportButton.IsEnabled = false;
                assignUserButton.IsEnabled = false;
                importButton.IsEnabled = false;
                exportButton.IsEnabled = false;
                selectButton.IsEnabled = false;

                return;
            }

            copyReportButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
            // Despite its name, masterReport is true only for non-master rows, so edit and delete
            // are allowed only on copies, while copy works on any row.
            bool masterReport = false;
            if (ReportDivision != null)
            {
                masterReport = !(bool)ReportDivision.Master;
            }
            editReportButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && masterReport == true;
            deleteReportButton.IsEnabled = MaintenancePermission.DeletePrivilege == true && masterReport == true;

            assignUserButton.IsEnabled = _assignUserPermission.AccessPrivilege == true;
            importButton.IsEnabled = _importExportReportPermission.AccessPrivilege == true;
            exportButton.IsEnabled = _importExportReportPermission.AccessPrivilege == true;

            // Select needs only a selected row, not any permission.
            selectButton.IsEnabled = true;
        }

        protected override BusinessEntityBase ShowEditDataDialog()
        {
            return UIManager.UIManager.ShowReportEdit(ReportDivision, _createReportDelegate);
        }

        /// <summary>
        /// After a successful save, data is replaced by a fresh FindById result, so callers hold
        /// the stored entity. The method returns true without saving when data is not a
        /// ReportDivision or the manager is null. On an exception it shows the error, leaves data
        /// unchanged and returns false.
        /// </summary>
        protected override bool SaveData(ref BusinessEntityBase data)
        {
            ReportDivision reportDivision = data as ReportDivision;
            if (reportDivision != null && _reportDivisionManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportDivisionManager.Save(reportDivision);
                    data = _reportDivisionManager.FindById(reportDivision.Id);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Keeps the row's position by inserting the new entity at the old one's index. oldData
        /// must be in the list, since IndexOf returns -1 otherwise and Insert then throws.
        /// </summary>
        protected override void ReplaceData(BusinessEntityBase oldData, BusinessEntityBase newData)
        {
            ObservableCollection<ReportDivision> reportDivisionList = reportListListView.ItemsSource as ObservableCollection<ReportDivision>;

            int index = reportDivisionList.IndexOf(oldData as ReportDivision);

            reportDivisionList.Remove(oldData as ReportDivision);
            reportDivisionList.Insert(index, newData as ReportDivision);
        }

        /// <summary>
        /// Only the displayed list is changed; removal from storage is done by DeleteData.
        /// </summary>
        protected override void RemoveData(BusinessEntityBase data)
        {
            ObservableCollection<ReportDivision> reportDivisionList = reportListListView.ItemsSource as ObservableCollection<ReportDivision>;

            reportDivisionList.Remove(data as ReportDivision);
        }

        /// <summary>
        /// Returns true when there is no current row or manager, because then nothing is deleted.
        /// </summary>
        protected override bool DeleteData()
        {
            if (ReportDivision != null && _reportDivisionManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportDivisionManager.Delete(ReportDivision);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        private void CopyReportButton_Click(object sender, RoutedEventArgs e)
        {
            CopyReport();
        }

        /// <summary>
        /// The copy takes every field but the primary key, and Master is set to false so the new
        /// row can later be edited and deleted. A null result from the editor means the user
        /// cancelled and nothing is saved. A saved copy is appended to the list, selected, made the
        /// working data, and the buttons are refreshed.
        /// </summary>
        private void CopyReport()
        {
            ReportDivision newReportDivision = new ReportDivision();
            newReportDivision.CopyWithOutPKFrom(ReportDivision);
            newReportDivision.Master = false;

            BusinessEntityBase newData = UIManager.UIManager.ShowReportEdit(newReportDivision);

            if (newData != null)
            {
                CorrectSaveData(ref newData);

                if (!SaveData(ref newData))
                {
                    return;
                }

                IsProcessing = true;

                AddData(newData);
                SelectMainListControlItem(newData);
                WorkingData = newData;

                IsProcessing = false;

                SetMainButtonsStatus();
            }
        }

        protected override void AddData(BusinessEntityBase data)
        {
            ObservableCollection<ReportDivision> reportDivisionList = reportListListView.ItemsSource as ObservableCollection<ReportDivision>;
            reportDivisionList.Add(data as ReportDivision);
        }

        private void AssignUserButton_Click(object sender, RoutedEventArgs e)
        {
            AssignUser();
        }

        public void AssignUser()
        {
            UIManager.UIManager.ShowReportAssignUser(ReportDivision);
        }

        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            ImportReport();
        }

        /// <summary>
        /// An empty path from the dialog means the user cancelled.
        /// </summary>
        private void ImportReport()
        {
            string filePath = Util.Util.OpenReportFileDialog();
            if(filePath.Length > 0)
            {
                IsProcessing = true;
                // The file is loaded into a LorraniaReport and serialized to Binary, which
                // replaces the current row's content; IsChanged marks the row for saving.
                LorraniaReport oReport = Report.CreateReportFromFile(filePath);

                Binary reportContent = null;
                Report.SaveReportToBinary(oReport, ref reportContent);

                ReportDivision.ReportContent = reportContent;
                ReportDivision.IsChanged = true;
                IsProcessing = false;

                // Grabar los datos
                BusinessEntityBase newData = ReportDivision;
                CorrectSaveData(ref newData);
                if (!SaveData(ref newData))
                {
                    return;
                }

                IsProcessing = true;

                // Before SaveData, newData and WorkingData are the same object; SaveData swaps
                // newData for the reloaded entity, so ReplaceData finds the old object and puts
                // the fresh one in its place.
                ReplaceData(WorkingData, newData);
                SelectMainListControlItem(newData);
                WorkingData = newData;

                IsProcessing = false;

                SetMainButtonsStatus();                
            }           
        }

        private void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            ExportReport();
        }

        private void ExportReport()
        {
            // The stored content is loaded into a report object before the save dialog opens, so
            // this runs even if the user then cancels.
            Binary reportContent = ReportDivision.ReportContent;
            LorraniaReport oReport = new LorraniaReport();
            Report.LoadReportFromBinary(oReport, reportContent);
            
            // Spaces are stripped for the suggested file name, so "Sales Summary" becomes
            // "SalesSummary".
            string description = ReportDivision.Description.Replace(" ", "");
            string filePath = Util.Util.SaveReportFileDialog(description);
            if (filePath.Length > 0)
            {
                IsProcessing = true;
                Report.SaveReportToFile(oReport, filePath);
                IsProcessing = false;
            }
        }

        private void SelectButton_Click(object sender, RoutedEventArgs e)
        {            
            // If no action radio button is checked, _currentReportAction keeps its earlier value.
            _currentReportDivision = ReportDivision;
            _currentReportOutput = (Lorrania.Client.Report.Report.ReportOutput)reportOutputComboBox.SelectedValue;
            if (previewRadioButton.IsChecked == true)
            {
                _currentReportAction = Lorrania.Client.Report.Report.ReportAction.Preview;
            }
            else if (printRadioButton.IsChecked == true)
            {
                _currentReportAction = Lorrania.Client.Report.Report.ReportAction.Print;
            }
            else if (emailRadioButton.IsChecked == true)
            {
                _currentReportAction = Lorrania.Client.Report.Report.ReportAction.Email;
            }
            _useDefaultPrinter = (bool)useDefaultPrinterCheckBox.IsChecked;
            // The caller reads CurrentReportDivision, CurrentReportOutput, CurrentReportAction and
            // UseDefaultPrinter after this OK result.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            CloseWindow();
        }

        private void ReportOutputComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The Print output enables only the Print action and leaves the default-printer box
            // for PrintRadioButton_Checked to enable. Any other output enables Email, moves a
            // checked Print back to Preview, and clears and disables the default-printer box.
            if (((KeyValuePair<Lorrania.Client.Report.Report.ReportOutput, string>)reportOutputComboBox.SelectedItem).Key == Report.ReportOutput.Print)
            {
                printRadioButton.IsEnabled = true;
                emailRadioButton.IsEnabled = false;
            }
            else
            {
                if (printRadioButton.IsChecked == true)
                {
                    printRadioButton.IsChecked = false;
                    previewRadioButton.IsChecked = true;
                }
                printRadioButton.IsEnabled = false;
                emailRadioButton.IsEnabled = true;
                useDefaultPrinterCheckBox.IsChecked = false;
                useDefaultPrinterCheckBox.IsEnabled = false;
            }
        }

        private void PreviewRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Leaving Print clears the default-printer choice so it is not kept for a preview.
            if (useDefaultPrinterCheckBox.IsEnabled)
            {
                useDefaultPrinterCheckBox.IsChecked = false;
                useDefaultPrinterCheckBox.IsEnabled = false;
            }
        }

        private void PrintRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Only enables the box; the user still has to check it.
            useDefaultPrinterCheckBox.IsEnabled = true;
        }

        private void ShowAllReportCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Both checkbox states reload the list, because the query's last argument follows this
            // box.
            LoadMainListControlData();
        }

        private void ShowAllReportCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            LoadMainListControlData();
        }
    }
}
