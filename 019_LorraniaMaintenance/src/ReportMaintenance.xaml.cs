/*
 * Maintenance screen for report definitions, where each report has a description, a report type
 * within a report group, and a stored layout as binary ReportContent. Its overrides fill in the
 * steps of the base maintenance window: loading the cached report list and group combo, binding a
 * Report to the controls, enabling buttons by permission, and saving or deleting through
 * IReportManager. The group is not stored on the report, so SetBinding derives it from the
 * report's type and then reloads the type list for that group. IsProcessing is raised around
 * filling and resetting combos so that ReportGroupComboBox_SelectionChanged ignores those changes.
 * After a save or delete, the cached report list is reloaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for ReportMaintenance.xaml
    /// </summary>
    public partial class ReportMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Fetched in Initialize, and every use checks it for null first, so a missing manager
        /// means nothing is loaded, saved or deleted.
        /// </summary>
        private IReportManager _reportManager;

        #region Properties

        /// <summary>
        /// Typed view over WorkingData, and it is null whenever WorkingData is not a Report.
        /// </summary>
        private BusinessObjects.Report Report
        {
            get { return WorkingData as BusinessObjects.Report; }
            set { WorkingData = value; }
        }

        #endregion

        #region Construct Methods

        public ReportMaintenance()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            _reportManager =
                ManagerFactory.GetInstance().GetManager<IReportManager>();
            
            // Assigned before base.Initialize, because LoadMainListControlData skips loading while
            // MainListControl is null.
            MainListControl = reportListListView;

            base.Initialize();
        }
        #endregion
        #region Control Methods

        #region Data Methods

        /// <summary>
        ///	LoadControlData method get data from database for controls data binding.
        /// </summary> 
        protected override void LoadControlsData()
        {
            LoadReportGroupComboBoxData();
            base.LoadControlsData();
        }

        /// <summary>
        /// LoadReportGroupComboBoxData method get data from database for controls data binding.
        /// </summary>
        private void LoadReportGroupComboBoxData()
        {
            // Raised while the group combo is filled so that its SelectionChanged handler returns
            // early instead of reloading report types.
            IsProcessing = true;

            GenericUtil<ReportGroup>.LoadComboBoxCachedData(CachedData.ReportGroupList, new[] { reportGroupComboBox });

            reportGroupComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            
            reportGroupComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        ///	LoadMainListControlData method get data from database for controls data binding.
        /// </summary> 
        protected override void LoadMainListControlData()
        {
            // If the manager or list control is missing, the list is left unloaded and the base
            // step is skipped as well.
            if (_reportManager != null && MainListControl != null)
            {
                IsProcessing = true;

                GenericUtil<BusinessObjects.Report>.
                    LoadListViewCachedData(CachedData.ReportList, MainListControl as LorraniaListView);

                IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        #endregion

        #region Control Setup Methods

        /// <summary>
        /// SetupMainListControl method setup the mainListControl properties.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            // Single Description column with its header text taken from the language resources,
            // and a Double.NaN width lets WPF size the column to its content.
            GridViewColumn column =
                Setup.AddListViewTextColumn(ColumnMode.ColumnWithoutHeaderImage,
                    LorraniaGUILanguage.GetGUIText("Common", "Description"),
                    TextAlignment.Center, "Description", TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(0, column);

            reportListListView.Sort("Description", ListSortDirection.Ascending);

            reportListListView.View = gridView;
        }

        /// <summary>
        /// CreateData method creates a new report entity.
        /// </summary>
        protected override void CreateData()
        {
            Report = new BusinessObjects.Report();
        }

        /// <summary>
        ///	SetBinding method bind data to controls.
        /// </summary> 
        protected override void SetBinding()
        {
            // The path is resolved against the text box's DataContext, not against Report
            // directly.
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");

            // The group comes from Report.ReportType.ReportGroup and stays null when there is no
            // report or no type, which leaves the group combo without a selection.
            ReportGroup reportGroup = null;
            if (Report != null && Report.ReportType != null)
            {
                reportGroup = Report.ReportType.ReportGroup;
            }
            reportGroupComboBox.SelectedItem = reportGroup;

            // SelectedItem binds two-way by default, so the old binding is removed first.
            // Otherwise nulling ItemsSource in LoadReportTypeComboBoxData would clear the
            // selection and write null into Report.ReportType. The binding is set again once the
            // new items are loaded, so the report's type can be matched among them.
            BindingOperations.ClearBinding(reportTypeComboBox, ComboBox.SelectedItemProperty);

            LoadReportTypeComboBoxData();
            reportTypeComboBox.SetBinding(
                ComboBox.SelectedItemProperty, "ReportType");
        }

        /// <summary>
        /// LoadReportTypeComboBoxData method get data from database for controls data binding.
        /// </summary>
        private void LoadReportTypeComboBoxData()
        {
            IsProcessing = true;
            // The type list is emptied first, and it stays empty when no group is selected or the
            // type manager is unavailable.
            reportTypeComboBox.ItemsSource = null;

            ReportGroup reportGroup =
                reportGroupComboBox.SelectedItem as ReportGroup;

            if (reportGroup != null)
            {
                IReportTypeManager reportTypeManager =
                    ManagerFactory.GetInstance().GetManager<IReportTypeManager>();

                if (reportTypeManager != null)
                {
                    // Only the types belonging to the selected group are loaded, looked up by the
                    // group's Id.
                    GenericUtil<ReportType>.LoadComboBoxDataById(
                        reportTypeManager.FindByReportGroupId, reportGroup.Id,
                        new[] { reportTypeComboBox });
                }
            }

            reportTypeComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            reportTypeComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        ///	SetupControlsForCreateNew method setup the controls for create new entity data.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;

            // Index -1 clears any type left from the previous entity. This runs under IsProcessing
            // so that selection handlers ignore it.
            reportTypeComboBox.SelectedIndex = -1;

            IsProcessing = false;

            descriptionTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// SetControlsStatus method setup the controls IsEnabled and readonly status.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // AccessPrivilege must be exactly true, so false or null closes the window and no
            // control is changed.
            if (MaintenancePermission.AccessPrivilege != true)
            {
                CloseWindow();

                return;
            }

            // A new entity is governed by AddPrivilege and an existing one by ModifyPrivilege. The
            // group combo is not changed here.
            if (IsNew)
            {
                reportTypeComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
            }
            else
            {
                reportTypeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
            }
        }

        /// <summary>
        /// SetMainButtonsStatus method setup the mainButtons IsEnabled property.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Button matrix keyed by new versus existing, editing state and privilege. For
            // example, an existing report being edited with Modify granted, Delete denied and no
            // content enables Save, Reset and Import, and disables Delete, Design and Export.
            if (Report != null)
            {
                // Design and Export also need stored layout content, while Import does not because
                // it creates the content.
                bool isContentNotNull = false;
                if (Report != null)
                {
                    isContentNotNull = (Report.ReportContent != null);
                }
                
                if (IsNew)
                {
                    newButton.IsEnabled = false;
                    if (!IsEdit)
                    {
                        saveButton.IsEnabled = false;
                        resetButton.IsEnabled = false;
                    }
                    else
                    {
                        saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;

                        resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    }
                    deleteButton.IsEnabled = false;
                    designButton.IsEnabled = (MaintenancePermission.AddPrivilege == true) && isContentNotNull;
                    importButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                    exportButton.IsEnabled = (MaintenancePermission.AddPrivilege == true) && isContentNotNull;
                }
                else
                {
                    newButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                    if (!IsEdit)
                    {
                        saveButton.IsEnabled = false;
                        resetButton.IsEnabled = false;
                    }
                    else
                    {
                        saveButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);

                        resetButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    }
                    deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege == true);
                    designButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true) && isContentNotNull;
                    importButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    exportButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true) && isContentNotNull;
                }
            }
            else
            {
                // With no report loaded, every action except New is disabled, and New keeps its
                // current state.
                saveButton.IsEnabled = false;
                resetButton.IsEnabled = false;
                deleteButton.IsEnabled = false;
                designButton.IsEnabled = false;
                importButton.IsEnabled = false;
                exportButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// GetData method return the new data which has been set the correct value.
        /// </summary>
        /// <param name="existData">BusinessEntityBase existData param is a business entity.</param>
        /// <returns>BusinessEntityBase instance</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Reloads the report by Id from the manager rather than using the passed instance. The
            // result is null when the argument is not a Report or the manager is missing.
            BusinessEntityBase data = null;

            BusinessObjects.Report report = existData as BusinessObjects.Report;
            if (report != null && _reportManager != null)
            {
                data = _reportManager.FindById(report.Id);
            }

            return data;
        }

        /// <summary>
        ///	SetupControlsForOpenExist method setup the controls for open exist entity data.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            descriptionTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// CorrectSaveData method copies the report description and content to its report divisions.
        /// </summary>
        protected override void CorrectSaveData()
        {
            // Loads the report's divisions by Id, then copies the report's description and content
            // into each one and marks it changed, so they stay in step with the report. If the
            // lookup returns null, the existing ReportDivisionList is kept and updated instead.
            IsProcessing = true;

            IReportDivisionManager reportDivisionManager =
                ManagerFactory.GetInstance().GetManager<IReportDivisionManager>();
            List<ReportDivision> reportDivisionList = reportDivisionManager.FindByReportId(Report.Id);
            if (reportDivisionList != null)
            {
                Report.ReportDivisionList = new ObservableCollection<ReportDivision>(reportDivisionList);
            }

            foreach (ReportDivision reportDivision in Report.ReportDivisionList)
            {
                reportDivision.Description = Report.Description;
                reportDivision.ReportContent = Report.ReportContent;
                reportDivision.IsChanged = true;
            }

            IsProcessing = false;
        }

        /// <summary>
        /// SaveData method save control data to database.
        /// </summary>
        /// <returns>bool value</returns>
        protected override bool SaveData()
        {
            // Returns true with nothing saved when there is no report or manager. Only an
            // exception from Save returns false, and in that case IsEdit stays true so the edits
            // remain pending.
            if (Report != null && _reportManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportManager.Save(Report);

                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // The message includes the full exception text, and IsProcessing is reset
                    // before returning.
                    Client.UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage",
                                                  ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// EndSaveData method is called after the data has been saved.
        /// </summary>
        protected override void EndSaveData()
        {
            // Reloads CachedData.ReportList so that the list view, which loads from this cache,
            // shows the saved changes.
            CachedData.LoadReportList();

            base.EndSaveData();
        }

        /// <summary>
        /// DeleteData method delete control data in database.
        /// </summary>
        /// <returns>bool value</returns>
        protected override bool DeleteData()
        {
            // Same contract as SaveData: true when there is nothing to delete, and false only when
            // Delete throws.
            if (Report != null && _reportManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportManager.Delete(Report);

                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage",
                                                  ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// EndDeleteData method is called after the data has been deleted.
        /// </summary>
        protected override void EndDeleteData()
        {
            // Reloads the cache so the deleted report no longer appears in the list.
            CachedData.LoadReportList();

            base.EndDeleteData();
        }
        #endregion

        #endregion

        #region Events Handling

        #region ComboBox Events Handling

        /// <summary>
        /// ReportGroupComboBox_SelectionChanged method control reportGroupComboBox_SelectionChanged
        /// event logic.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void ReportGroupComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores selection changes made by code while IsProcessing is set.
            if (IsProcessing) return;

            // A new group makes the old type invalid, so the type list is reloaded and the
            // selection cleared under IsProcessing. The screen is then marked as edited.
            LoadReportTypeComboBoxData();

            IsProcessing = true;

            reportTypeComboBox.SelectedIndex = -1;

            IsProcessing = false;

            ChangeEditStatus();
        }
        #endregion

        #region Report Event Handling

        /// <summary>
        /// DesignButton_Click method controls designButton click event logic.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void DesignButton_Click(object sender, RoutedEventArgs e)
        {
            DesignReport();
        }

        /// <summary>
        /// DesignReport method design the report.
        /// </summary>
        private void DesignReport()
        {
            // The stored binary is loaded into a report object and shown in the designer. Only
            // when the designer reports a change is the report serialized back through the ref
            // parameter and assigned to Report.ReportContent.
            Binary reportContent = Report.ReportContent;
            LorraniaReport report = new LorraniaReport();
            Client.Report.Report.LoadReportFromBinary(report, reportContent);

            report.SetupCustomDesigner();
            report.ShowDesignerDialog();
            if (report.IsChanged)
            {
                IsProcessing = true;

                Client.Report.Report.SaveReportToBinary(report, ref reportContent);
                Report.ReportContent = reportContent;

                IsProcessing = false;

                ChangeEditStatus();
            }
        }

        /// <summary>
        /// ImportButton_Click method controls importButton click event logic.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            ImportReport();
        }

        /// <summary>
        /// ImportReport method import the report.
        /// </summary>
        private void ImportReport()
        {
            // An empty file name is treated as a cancelled dialog, and nothing is changed.
            string templateFilename = Util.OpenReportFileDialog();

            if (templateFilename.Length > 0)
            {
                IsProcessing = true;

                LorraniaReport report = Client.Report.Report.CreateReportFromFile(templateFilename);
                // Starts as null and is filled by SaveReportToBinary through the ref parameter, so
                // any previous content is replaced entirely.
                Binary reportContent = null;
                Client.Report.Report.SaveReportToBinary(report, ref reportContent);
                Report.ReportContent = reportContent;

                IsProcessing = false;

                ChangeEditStatus();
            }
        }

        /// <summary>
        /// ExportButton_Click method controls exportButton click event logic.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            ExportReport();
        }

        /// <summary>
        /// ExportReport method export the report.
        /// </summary>
        private void ExportReport()
        {
            Binary reportContent = Report.ReportContent;
            LorraniaReport report = new LorraniaReport();
            Client.Report.Report.LoadReportFromBinary(report, reportContent);

            // Default file name is the description with its spaces removed, for example "Sales By
            // Month" becomes "SalesByMonth". A null description gives an empty default.
            String defaultFileName = (Report.Description ?? String.Empty).Replace(" ", "");
            string filename = Util.SaveReportFileDialog(defaultFileName);

            // An empty name means the dialog was cancelled, so no file is written. Export never
            // changes the report or its edit state.
            if (filename.Length > 0)
            {
                IsProcessing = true;

                Client.Report.Report.SaveReportToFile(report, filename);

                IsProcessing = false;
            }
        }

        #endregion

        #endregion
    }
}
