/*
 * Maintains report groups and the report types that belong to them by overriding the hooks of the
 * base maintenance window: loading and sorting the main list, creating or fetching a group,
 * binding fields, setting control and button states, saving and deleting. The group being edited
 * is the base class's WorkingData, and the report type that edit and delete act on is kept in
 * _reportType. Report types are added, edited and deleted through a dialog. For a group that is
 * already saved, each such change is written to the database at once and then reflected in the
 * group's list. For a new group, only the group's list is updated and ChangeEditStatus is called.
 * IsProcessing is raised around selection changes made by code, so the selection handler ignores
 * them and those paths set _reportType themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

using Lorrania.Client.UIManager;

using Lorrania.Resources;
using Lorrania.Services.Cache;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for ReportGroupMaintenance.xaml
    /// </summary>
    public partial class ReportGroupMaintenance : Client.Controls.LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Typed view of the base class's WorkingData. The getter returns null when WorkingData
        /// holds anything other than a ReportGroup, and the setter replaces the working data shared
        /// with the base class.
        /// </summary>
        private ReportGroup ReportGroup
        {
            get { return WorkingData as ReportGroup; }
            set { WorkingData = value; }
        }

        /// <summary>
        /// Both managers are assigned in Initialize, not in the constructor, so they are null until
        /// then; the load, get, save and delete overrides check them for null before use.
        /// </summary>
        private IReportGroupManager _reportGroupManager;
        private IReportTypeManager _reportTypeManager;

        public ReportGroupMaintenance()
        {
            InitializeComponent();
        }

        #region Overriden Methods
        /// <summary>
        /// Initializes
        /// </summary>
        public override void Initialize()
        {
            // manager(s)
            _reportGroupManager = ManagerFactory.GetInstance().GetManager<IReportGroupManager>();
            _reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();

            // main list control
            MainListControl = this.reportGroupListListView;

            // The managers and MainListControl are assigned before base.Initialize, so any hook
            // reached from it finds them already set; LoadMainListControlData, for example, does
            // nothing while either one is null.
            base.Initialize();
        }

        /// <summary>
        /// Loads Security Permissions
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            // setup maintenance permission
            MaintenancePermission = new SecurityGroupModulePermission()
            {
                AccessPrivilege = true,
                AddPrivilege = true,
                ModifyPrivilege = true,
                DeletePrivilege = true
            };
        }

        /// <summary>
        /// Loads Main List Control Data
        /// </summary>
        protected override void LoadMainListControlData()
        {
            // Nothing is loaded until Initialize has supplied both the group manager and the main
            // list control.
            if (_reportGroupManager != null && MainListControl != null)
            {
                IsProcessing = true;

                // get data
                this.reportGroupListListView.ItemsSource = _reportGroupManager.FindAll();

                // sorting
                this.reportGroupListListView.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));

                IsProcessing = false;

                // The base implementation runs only after the items and the ascending Code sort
                // are in place, and IsProcessing has been lowered again.
                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// Setups Main List Control
        /// </summary>
        protected override void SetupMainListControl()
        {
            // view
            GridView view = new GridView();
            view.AllowsColumnReorder = true;

            // column(s)
            // clear all columns
            view.Columns.Clear();

            // column - Code
            GridViewColumn gridviewcolumnCode = Client.Setup.Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.AutoFill,
                LorraniaGUILanguage.GetGUIText("Common", "Code"),
                TextAlignment.Center,
                "Code",
                TextAlignment.Left
                );
            // Each column binds by property path to the Code or Description of a ReportGroup row,
            // and the insert positions place Code first and Description second.
            view.Columns.Insert(0, gridviewcolumnCode);

            // column - Description
            GridViewColumn gridviewcolumnDescription = Client.Setup.Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.AutoFill,
                LorraniaGUILanguage.GetGUIText("Common", "Description"),
                TextAlignment.Center,
                "Description",
                TextAlignment.Left
                );
            view.Columns.Insert(1, gridviewcolumnDescription);

            // assign column(s)
            this.reportGroupListListView.View = view;
        }

        /// <summary>
        /// Creates Data
        /// </summary>
        protected override void CreateData()
        {
            // Replaces the working data with a blank ReportGroup for the create-new path.
            ReportGroup = new ReportGroup();
        }

        /// <summary>
        /// Sets Binding
        /// </summary>
        protected override void SetBinding()
        {
            // No source is given, so WPF resolves the Code and Description paths against each text
            // box's DataContext.
            codeTextBox.SetBinding(TextBox.TextProperty, "Code");
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
        }

        /// <summary>
        /// Setups Controls For Create New
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // selected detailsInformationTabItem
            if (!detailsInformationTabItem.IsSelected)
            {
                // The details tab is brought forward so that the description box, which gets focus
                // next, is on the visible tab.
                detailsInformationTabItem.IsSelected = true;
            }

            // focus
            descriptionTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Sets Controls Status
        /// </summary>
        protected override void SetControlsStatus()
        {
            // check maintenance permission
            if (MaintenancePermission.AccessPrivilege == false || MaintenancePermission.AccessPrivilege == null)
            {
                // Access counts as denied when AccessPrivilege is false or null. The window is
                // then closed and no other control state is set.
                CloseWindow();
                return;
            }

            // The report types tab is hidden while the group is new and shown for an existing
            // group. The text boxes follow the Add privilege for a new group and the Modify
            // privilege for an existing one.
            if (IsNew)
            {
                // visibility
                reportTypesInformationTabItem.Visibility = Visibility.Collapsed;

                // enable/disable
                codeTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                // Comparing with true means a null privilege leaves the box disabled, the same as
                // false.
                descriptionTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);
            }
            else
            {
                // visibility
                reportTypesInformationTabItem.Visibility = Visibility.Visible;

                // enable/disable
                codeTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                descriptionTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
            }
        }

        /// <summary>
        /// Sets Main Buttons Status
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // For a new group, New and Delete are disabled. Save and Reset need pending edits
            // (IsEdit) and the privilege that matches the mode: Add for a new group, Modify for an
            // existing one.
            if (IsNew)
            {
                this.newButton.IsEnabled = false;

                if (IsEdit == false)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                    this.resetButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                }

                this.deleteButton.IsEnabled = false;
            }
            else
            {
                this.newButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                if (IsEdit == false)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    this.resetButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                }

                this.deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege == true);

                
                // reportTypesListView
                this.addReportTypeButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                
                // A SelectedIndex of -1 means no report type row is selected, so edit and delete
                // stay disabled. With a row selected, they follow the Modify privilege, as the add
                // button does.
                if (reportTypesListView.SelectedIndex < 0)
                {
                    this.editReportTypeButton.IsEnabled = false;
                    this.deleteReportTypeButton.IsEnabled = false;
                }
                else
                {
                    this.editReportTypeButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    this.deleteReportTypeButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                }
            }
        }

        /// <summary>
        /// Validates Save Data
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateSaveData()
        {
            // Validation always passes, so any Code and Description, including empty ones, reach
            // SaveData.
            return true;
        }

        /// <summary>
        /// Gets Data
        /// </summary>
        /// <param name="existData"></param>
        /// <returns></returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;

            ReportGroup _reportGroup = existData as ReportGroup;

            if (_reportGroup != null && _reportGroupManager != null)
            {
                // Reloads the group from the manager by the Id of the passed entity. The result is
                // null when the argument is not a ReportGroup or the manager is missing.
                result = _reportGroupManager.FindById(_reportGroup.Id);
            }

            return result;
        }

        /// <summary>
        /// Loads Controls Data For Open Exist
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            // this.reportTypeListView
            LoadReportTypesListViewData();
        }

        /// <summary>
        /// Loads Report Types List View Data
        /// </summary>
        private void LoadReportTypesListViewData()
        {
            IsProcessing = true;

            // ItemsSource is detached before the group's ReportTypeList is replaced, then attached
            // again to the new collection further down.
            reportTypesListView.ItemsSource = null;

            if (ReportGroup != null)
            {
                // The report types are read fresh from the manager on every open and wrapped in an
                // ObservableCollection. That collection notifies the bound list view when items
                // are added to or removed from it.
                List<ReportType> reportTypes = _reportTypeManager.FindByReportGroupId(ReportGroup.Id);
                // A null result keeps whatever list the group already holds.
                if (reportTypes != null)
                {
                    ReportGroup.ReportTypeList = new ObservableCollection<ReportType>(reportTypes);
                }
            }

            // Falls back to an empty collection, so the list view is always given a collection to
            // show.
            if (ReportGroup.ReportTypeList == null)
            {
                ReportGroup.ReportTypeList = new ObservableCollection<ReportType>();
            }

            reportTypesListView.ItemsSource = ReportGroup.ReportTypeList;
            // Columns are rebuilt on every load, because SetupReportTypesListView creates a new
            // GridView each time.
            SetupReportTypesListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Setups Report Types List View
        /// </summary>
        private void SetupReportTypesListView()
        {
            // view
            GridView view = new GridView();
            view.AllowsColumnReorder = true;

            // column(s)
            // clear all columns
            view.Columns.Clear();

            // The same Code and Description layout as the main list, bound here to the properties
            // of each ReportType row.
            GridViewColumn gridviewcolumnCode = Client.Setup.Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.AutoFill,
                LorraniaGUILanguage.GetGUIText("Common", "Code"),
                TextAlignment.Center,
                "Code",
                TextAlignment.Left);
            view.Columns.Insert(0, gridviewcolumnCode);

            // column - Description
            GridViewColumn gridviewcolumnDescription = Client.Setup.Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.AutoFill,
                LorraniaGUILanguage.GetGUIText("Common", "Description"),
                TextAlignment.Center,
                "Description",
                TextAlignment.Left);
            view.Columns.Insert(1, gridviewcolumnDescription);

            // assign column(s)
            this.reportTypesListView.View = view;
        }

        /// <summary>
        /// Setups Controls For Open Exist
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // IsProcessing makes the selection handler ignore the selection set below, so
            // _reportType is assigned explicitly instead.
            IsProcessing = true;

            int index = -1;
            // Example: with three report types the index becomes 0 and the first row and its item
            // are selected; with none, -1 clears both the selection and _reportType.
            if (this.reportTypesListView.Items.Count > 0)
            {
                index = 0;
            }
            reportTypesListView.SelectedIndex = index;
            if (index != -1)
            {
                _reportType = this.reportTypesListView.Items.GetItemAt(index) as ReportType;
            }
            else
            {
                _reportType = null;
            }

            IsProcessing = false;

            descriptionTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Saves Data
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // Returns true without saving when there is no group or manager. A failed save shows
            // the exception text and returns false, leaving IsEdit unchanged so the edits stay
            // pending.
            if (ReportGroup != null && _reportGroupManager != null)
            {
                IsProcessing = true;

                try
                {
                    // IsEdit is cleared only after Save returns without throwing.
                    _reportGroupManager.Save(ReportGroup);

                    // setup is Edit again
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage",
                        ex.ToString()));

                    // IsProcessing is lowered before every return, so an error does not leave the
                    // flag raised.
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Ends Save Data
        /// </summary>
        protected override void EndSaveData()
        {
            // Reloads the shared cached group list after a save; CorrectSaveReportTypeData later
            // looks groups up by Id in this list.
            CachedData.LoadReportGroupList();

            base.EndSaveData();
        }

        /// <summary>
        /// Deletes Data
        /// </summary>
        /// <returns></returns>
        protected override bool DeleteData()
        {
            // Mirrors SaveData: missing group or manager counts as success, and a thrown exception
            // shows an error and returns false.
            if (ReportGroup != null && _reportGroupManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportGroupManager.Delete(ReportGroup);

                    // setup is Edit again
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage",
                        ex.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Ends Delete Data
        /// </summary>
        protected override void EndDeleteData()
        {
            // Reloads the cached group list so that the deleted group is reflected in it.
            CachedData.LoadReportGroupList();

            base.EndDeleteData();
        }
        #endregion
        #region Attributes
        /// <summary>
        /// The report type that edit and delete act on. The selection handler sets it, and so does
        /// every path that changes the selection while IsProcessing is raised.
        /// </summary>
        private ReportType _reportType;
        #endregion

        private void ReportTypesListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selections made by code under IsProcessing are skipped here, because those paths
            // assign _reportType themselves.
            if (IsProcessing)
            {
                return;
            }

            _reportType = reportTypesListView.SelectedItem as ReportType;
        }

        private void ReportTypesListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click edits only with the Modify privilege; a null privilege counts as
            // denied.
            if (MaintenancePermission.ModifyPrivilege != true)
            {
                return;
            }

            EditReportType();
        }

        private void EditReportType()
        {
            if (_reportType != null)
            {
                // The dialog receives the current report type. A null result leaves everything
                // unchanged; a non-null one replaces the original in the group.
                ReportType tempReportType = UIManager.UIManager.ShowReportTypeMaintenanceDialog(_reportType);

                if (tempReportType != null)
                {
                    // The owning group is filled in before any save, so the stored record carries
                    // it.
                    CorrectSaveReportTypeData(ref tempReportType);

                    // directly update to database
                    if (!ReportGroup.IsNew)
                    {
                        // For a saved group, the edit is written to the database first, and a
                        // failure leaves the list untouched. Through ref, tempReportType may be
                        // swapped for the copy reloaded after saving.
                        if (!SaveReportTypeData(ref tempReportType))
                        {
                            return;
                        }
                    }

                    IsProcessing = true;

                    // The old instance is passed as the item to replace, so _reportType must still
                    // hold the edited item at this point.
                    ReportGroup.ReplaceReportType(_reportType, tempReportType);

                    reportTypesListView.SelectedItem = tempReportType;
                    _reportType = tempReportType;

                    IsProcessing = false;

                    // For an unsaved group, the change only counts as a pending edit of the group,
                    // so ChangeEditStatus runs. A saved group already has the report type stored,
                    // so only the button states are refreshed.
                    if (ReportGroup.IsNew)
                    {
                        ChangeEditStatus();
                    }
                    else
                    {
                        SetMainButtonsStatus();
                    }
                }
            }
        }

        private void CorrectSaveReportTypeData(ref ReportType reportType)
        {
            IsProcessing = true;

            // A report type that already names a group keeps it. Otherwise the group is looked up
            // by this group's Id in the cached list, and if no cached group has that Id,
            // FirstOrDefault gives null and the field stays null.
            if (reportType.ReportGroup == null)
            {
                reportType.ReportGroup = CachedData.ReportGroupList.Where(
                    (rg) => rg.Id == ReportGroup.Id)
                    .FirstOrDefault();
            }

            IsProcessing = false;
        }

        private bool SaveReportTypeData(ref ReportType reportType)
        {
            // Missing arguments count as success. On failure a warning is shown and false is
            // returned, so callers drop the change.
            if (reportType != null && _reportTypeManager != null)
            {
                IsProcessing = true;

                try
                {
                    // After saving, the caller's reference is replaced through ref with the copy
                    // reloaded by Id, so the list holds the state as stored.
                    _reportTypeManager.Save(reportType);

                    // re-load again
                    reportType = _reportTypeManager.FindById(reportType.Id);
                }
                catch (Exception ex)
                {
                    Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("ReportGroupMaintenance", "UnableSaveReportTypeErrorDialogMessage",
                        ex.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        private void AddReportTypeButton_Click(object sender, RoutedEventArgs e)
        {
            AddReportType();
        }

        private void AddReportType()
        {
            // _reportType is refreshed from the current selection before the dialog opens.
            _reportType = reportTypesListView.SelectedItem as ReportType;
            // Opened without an argument, the dialog returns the new report type, or null to leave
            // everything unchanged.
            ReportType temReportType = UIManager.UIManager.ShowReportTypeMaintenanceDialog();

            if (temReportType != null)
            {
                CorrectSaveReportTypeData(ref temReportType);

                // directly update to database
                if (!ReportGroup.IsNew)
                {
                    // For a saved group, the new report type is stored first; if that fails, it is
                    // not added to the list.
                    if (!SaveReportTypeData(ref temReportType))
                    {
                        return;
                    }
                }

                IsProcessing = true;

                // The selection below happens under IsProcessing, so _reportType is set directly
                // to the added item.
                ReportGroup.AddReportType(temReportType);

                reportTypesListView.SelectedItem = temReportType;
                _reportType = temReportType;

                IsProcessing = false;

                if (ReportGroup.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        private void EditReportTypeButton_Click(object sender, RoutedEventArgs e)
        {
            EditReportType();
        }

        private void DeleteReportTypeButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteReportType();
        }

        private void DeleteReportType()
        {
            if (_reportType != null)
            {
                // The user's confirmation and ValidateDeleteReportTypeData must both return true;
                // the latter always does.
                if (ConfirmDeleteReportType() && ValidateDeleteReportTypeData())
                {
                    // The position is taken before removal so that a neighbouring row can be
                    // selected afterwards.
                    int deleteIndex = reportTypesListView.Items.IndexOf(_reportType);

                    // directly delete to database
                    if (!ReportGroup.IsNew)
                    {
                        // For a saved group, the row is deleted from the database first; if that
                        // fails, nothing is removed from the list.
                        if (!DeleteReportTypeData())
                        {
                            return;
                        }
                    }

                    IsProcessing = true;

                    ReportGroup.DeleteReportType(_reportType);


                    // select index
                    if (reportTypesListView.Items.Count > 0)
                    {
                        // Example: deleting index 2 of five rows leaves four and selects index 1,
                        // the row above. Deleting index 0 keeps 0, the row that moved up. Deleting
                        // the only row gives -1 and no selection.
                        if (deleteIndex > 0)
                        {
                            deleteIndex--;
                        }
                    }
                    else
                    {
                        deleteIndex = -1;
                    }

                    ReportType selectedItem = null;
                    if (deleteIndex >= 0)
                    {
                        selectedItem = reportTypesListView.Items.GetItemAt(deleteIndex) as ReportType;
                    }
                    // When deleteIndex is -1, both the selection and _reportType are set to null.
                    reportTypesListView.SelectedItem = selectedItem;
                    _reportType = selectedItem;

                    IsProcessing = false;

                    if (ReportGroup.IsNew)
                    {
                        ChangeEditStatus();
                    }
                    else
                    {
                        SetMainButtonsStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Confirms Deletes Report Type
        /// </summary>
        /// <returns></returns>
        private bool ConfirmDeleteReportType()
        {
            // Returns the user's answer to the localized confirmation prompt; deletion goes ahead
            // only on true.
            return Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("ReportGroupMaintenance", "DeleteReportTypeConfirmationDialogMessage"));
        }

        /// <summary>
        /// Validates Delete Report Type Data
        /// </summary>
        /// <returns></returns>
        private bool ValidateDeleteReportTypeData()
        {
            // Always allows the deletion.
            return true;
        }

        /// <summary>
        /// Deletes Report Type Data
        /// </summary>
        /// <returns></returns>
        private bool DeleteReportTypeData()
        {
            // Deletes _reportType itself, so it must still point at the row being removed. On an
            // exception, an error is shown and false is returned, so DeleteReportType keeps the
            // row in the list.
            if (_reportType != null && _reportTypeManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportTypeManager.Delete(_reportType);
                }
                catch (Exception ex)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ReportGroupMaintenance", "UnableDeleteReportTypeErrorDialogMessage",
                        ex.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }
    }
}
