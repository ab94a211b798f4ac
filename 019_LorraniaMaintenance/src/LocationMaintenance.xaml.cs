/*
 * Provides the maintenance screen for locations in the current division by overriding the hooks of
 * LorraniaMaintenanceWindowUserControl. Initialize obtains an ILocationManager and sets the
 * module, permission and report codes. The list view and the site, type and parent-location combo
 * boxes are filled from CachedData, and the editors bind by path to the working Location. The
 * parent location is not bound: SetBinding copies it into its combo box and CorrectSaveData copies
 * it back. Save and delete go through the manager and then reload the cached location lists, and
 * the privileges in MaintenancePermission decide which editors and buttons are enabled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Maintenance.Report.Design;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
    public partial class LocationMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Private Fields

        /// <summary>
        /// Assigned in Initialize. While it is null, the list does not load, GetData returns null,
        /// and SaveData and DeleteData skip the manager call.
        /// </summary>
        private ILocationManager _locationManager;
        #endregion

        #region Constructors

        public LocationMaintenance()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        public override void Initialize()
        {
            // The manager is fetched before base.Initialize() runs, so it is already available to
            // any overridden hook that the base triggers.
            _locationManager = ManagerFactory.GetInstance().GetManager<ILocationManager>();

            // These codes and the main list control are set before the base call, so they already
            // hold these values while the base initializes.
            MaintenanceModuleCode = "030";
            MaintenanceModulePermissionCode = "030001";
            ReportGroupCode = "010";
            MainListControl = locationListListView;

            base.Initialize();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Loads the controls data.
        /// </summary>
        protected override void LoadControlsData()
        {
            // Only the site and type combo boxes are filled here. The parent combo box's items
            // depend on the current Location, which it must exclude, so SetBinding fills it
            // instead.
            LoadSiteComboBox();
            LoadLocationTypeComboBox();

            base.LoadControlsData();
        }

        /// <summary>
        /// Loads the parent location combo box.
        /// </summary>
        private void LoadParentLocationComboBox()
        {
            IsProcessing = true;

            // The collection starts empty, so the combo box still gets a source if the filtered
            // list is missing.
            ObservableCollection<Location> locationList = new ObservableCollection<Location>();
            // Leaves the location being edited out of the candidates, so a location cannot be
            // picked as its own parent. For example, with cached Ids 1, 2 and 3 and Location.Id 2,
            // the combo box offers 1 and 3.
            var tmpLocationList = CachedData.LocationFromCurrentDivisionList.Where(l => l.Id != Location.Id).ToList();

            if (tmpLocationList != null)
            {
                    locationList = new ObservableCollection<Location>(tmpLocationList);
            }

            GenericUtil<Location>.LoadComboBoxCachedData(locationList,
                                                parentLocationComboBox.ComboBox);

            // Items are sorted by Code, but each one is shown by FullLocation.
            parentLocationComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));

            parentLocationComboBox.DisplayMemberPath = "FullLocation";

            IsProcessing = false;
        }

        /// <summary>
        /// Loads the location type combo box.
        /// </summary>
        private void LoadLocationTypeComboBox()
        {
            IsProcessing = true;

            GenericUtil<LocationType>.LoadComboBoxCachedData(CachedData.LocationTypeList,
                                                    locationTypeComboBox.ComboBox);

            locationTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            locationTypeComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Loads the site combo box.
        /// </summary>
        private void LoadSiteComboBox()
        {
            IsProcessing = true;

            GenericUtil<Site>.LoadComboBoxCachedData(CachedData.SiteFromCurrentDivisionList,
                                                    siteComboBox.ComboBox);

            siteComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            siteComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Loads the main list control data.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            // Nothing is loaded, and the base method is not called, until Initialize has set both
            // the manager and the main list.
            if (_locationManager != null && MainListControl != null)
            {
                IsProcessing = true;

                // The rows come from the cached division list, not from a manager query, so they
                // only change when EndSaveData or EndDeleteData reloads that cache.
                GenericUtil<Location>.LoadListViewCachedData(CachedData.LocationFromCurrentDivisionList,
                                                MainListControl as LorraniaListView);

                IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// Setups the main list control.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            int index = 0;

            // Builds two fixed columns, Code at index 0 and FullLocation at index 1. Each column
            // has a centred header and left-aligned cells, and the header text is looked up
            // through LorraniaGUILanguage.
            GridViewColumn column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Code"),
                    TextAlignment.Center, "Code", TextAlignment.Left, null);
            gridView.Columns.Insert(index, column);

            index++;

            column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("LocationMaintenance", "FullLocation"),
                        TextAlignment.Center, "FullLocation", TextAlignment.Left, null);
            gridView.Columns.Insert(index, column);

            index++;

            locationListListView.View = gridView;
            // The list opens sorted by full location, while the parent combo box is sorted by
            // code.
            locationListListView.Sort("FullLocation", ListSortDirection.Ascending);
        }
        #endregion

        #region Protected Method

        /// <summary>
        /// Creates the data.
        /// </summary>
        protected override void CreateData()
        {
            // A new record starts in the user's current division as active. Its location type is
            // the cached type whose Code is "001", or null if the cache has none.
            Location = new Location();
            Location.Division = UserContext.CurrentDivision;
            Location.InActive = false;
            Location.LocationType = CachedData.LocationTypeList.Where(lt => lt.Code == "001").FirstOrDefault();
        }

        /// <summary>
        /// Sets the binding.
        /// </summary>
        protected override void SetBinding()
        {
            // The paths have no explicit source, so each one resolves against the DataContext the
            // control inherits.
            codeTextBox.TextBox.SetBinding(TextBox.TextProperty, "Code");
            descriptionTextBox.TextBox.SetBinding(TextBox.TextProperty, "Description");
            fullLocationTextBox.SetBinding(TextBox.TextProperty, "FullLocation");
            heigthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Height");
            inActiveCheckBox.SetBinding(CheckBox.IsCheckedProperty, "InActive");
            locationTypeComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "LocationType");
            lengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Length");
            notesTextBox.TextBox.SetBinding(TextBox.TextProperty, "Notes");
            siteComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Site");
            widthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Width");

            // The parent combo box is refilled on every binding pass because its items exclude the
            // current Location, which changes between records.
            LoadParentLocationComboBox();

            // ParentLocationFK is nullable. A top-level location leaves the combo box with no
            // selection, which CorrectSaveData turns back into null.
            if (Location.ParentLocationFK != null)
            {
                // The item is taken from the same cached list the combo box items were built from,
                // so the selected object is one of its items. If the parent is no longer cached,
                // FirstOrDefault yields null and nothing is selected.
                parentLocationComboBox.ComboBox.SelectedItem = CachedData.LocationFromCurrentDivisionList.Where(l => l.Id == Location.ParentLocationFK.Value).FirstOrDefault();
            }
        }

        /// <summary>
        /// Sets the controls status.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // With no access privilege, whether false or unset, the window is closed rather than
            // shown read-only.
            if (!MaintenancePermission.AccessPrivilege.GetValueOrDefault(false) || MaintenancePermission.AccessPrivilege == null)
            {
                CloseWindow();
            }
            else
            {
                // New records are gated by the add privilege and existing ones by the modify
                // privilege. A null privilege counts as false, so for example an unset
                // AddPrivilege disables all four editors on a new record. Only these four editors
                // are toggled here.
                if (IsNew)
                {
                    codeTextBox.TextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault(false) && MaintenancePermission.AddPrivilege != null;
                    descriptionTextBox.TextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault(false) && MaintenancePermission.AddPrivilege != null;
                    inActiveCheckBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault(false) && MaintenancePermission.AddPrivilege != null;
                    notesTextBox.TextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault(false) && MaintenancePermission.AddPrivilege != null;
                }
                else
                {
                    codeTextBox.TextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault(false) && MaintenancePermission.ModifyPrivilege != null;
                    descriptionTextBox.TextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault(false) && MaintenancePermission.ModifyPrivilege != null;
                    inActiveCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault(false) && MaintenancePermission.ModifyPrivilege != null;
                    notesTextBox.TextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault(false) && MaintenancePermission.ModifyPrivilege != null;
                }
            }
        }

        /// <summary>
        /// Sets the main buttons status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // New record: the new and delete buttons stay off, and save and reset follow the add
            // privilege only once IsEdit is true.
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
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault(false) && MaintenancePermission.AddPrivilege != null;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault(false) && MaintenancePermission.AddPrivilege != null;
                }

                deleteButton.IsEnabled = false;
            }
            else
            {
                // Existing record: for example, with add, modify and delete all granted and IsEdit
                // false, new and delete are enabled while save and reset stay disabled until an
                // edit sets IsEdit.
                newButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault(false) && MaintenancePermission.AddPrivilege != null;

                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault(false) && MaintenancePermission.ModifyPrivilege != null;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault(false) && MaintenancePermission.ModifyPrivilege != null;
                }

                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege.GetValueOrDefault(false) && MaintenancePermission.DeletePrivilege != null;
            }
        }

        /// <summary>
        /// Setups the controls for create new.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // Focus moves to the code box before the base method runs.
            codeTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Validates the save data.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateSaveData()
        {
            // Reads the text box rather than Location.Description, and trims it, so an entry of "
            // " counts as blank. It then warns the user, focuses the field and blocks the save.
            // Only the description is checked.
            if (descriptionTextBox.TextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                descriptionTextBox.Focus();

                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="existData">The exist data.</param>
        /// <returns></returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Returns null when existData is not a Location or the manager is missing. Otherwise
            // it returns a fresh copy looked up by Id, not the list's instance.
            BusinessEntityBase tmpData = null;
            Location tmpBusinessEntity = existData as Location;

            if (tmpBusinessEntity != null && _locationManager != null)
            {
                tmpData = _locationManager.FindById(tmpBusinessEntity.Id);
            }

            return tmpData;
        }

        /// <summary>
        /// Corrects the open data.
        /// </summary>
        protected override void CorrectOpenData()
        {
            // InActive is nullable. A stored null is turned into false so the check box gets a
            // definite unchecked value.
            if (Location.InActive == null)
            {
                Location.InActive = false;
            }
        }

        /// <summary>
        /// Setups the controls for open exist.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            codeTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Corrects the save data.
        /// </summary>
        protected override void CorrectSaveData()
        {
            // Copies the parent selection back into the foreign key, because the combo box is not
            // bound. For example, selecting the location with Id 3 stores 3, and an empty
            // selection stores null.
            if (parentLocationComboBox.ComboBox.SelectedItem != null)
            {
                Location.ParentLocationFK = (parentLocationComboBox.ComboBox.SelectedItem as Location).Id;
            }
            else
            {
                Location.ParentLocationFK = null;
            }
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        protected override bool SaveData()
        {
            // When Location or the manager is null, nothing is saved and true is still returned.
            if (Location != null && _locationManager != null)
            {
                IsProcessing = true;

                try
                {
                    _locationManager.Save(Location);
                    // IsEdit is cleared only after Save returns without throwing. A failed save
                    // leaves the record in edit mode.
                    IsEdit = false;
                }
                catch (Exception exc)
                {
                    // The full exception text is passed into the localized error message, and
                    // IsProcessing is reset before returning false.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exc.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Ends the save data.
        /// </summary>
        protected override void EndSaveData()
        {
            // Both cached lists are reloaded, because the list view and the parent combo box read
            // LocationFromCurrentDivisionList and the report reads LocationList.
            CachedData.LoadLocationList();
            CachedData.LoadLocationFromCurrentDivisionList();

            base.EndSaveData();
        }

        /// <summary>
        /// Deletes the data.
        /// </summary>
        protected override bool DeleteData()
        {

            // Follows the same pattern as SaveData: a null Location or manager returns true
            // without deleting, and an exception shows an error and returns false.
            if (Location != null && _locationManager != null)
            {
                IsProcessing = true;

                try
                {
                    _locationManager.Delete(Location);
                    IsEdit = false;
                }
                catch (Exception exc)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exc.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Ends the delete data.
        /// </summary>
        protected override void EndDeleteData()
        {
            // Reloads the same two caches as EndSaveData, so the deleted location drops out of the
            // list, the parent choices and the report data.
            CachedData.LoadLocationList();
            CachedData.LoadLocationFromCurrentDivisionList();

            base.EndDeleteData();
        }

        /// <summary>
        /// Creates the report.
        /// </summary>
        /// <param name="reportDivision">The report division.</param>
        /// <returns></returns>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = null;

            if (reportDivision != null && reportDivision.Report != null)
            {
                // Report type code "010001" is the only one mapped. Any other code, or a missing
                // division or report, returns null.
                switch (reportDivision.Report.ReportType.Code)
                {
                    case "010001":
                        report = new LocationReport();
                        break;
                }
            }

            return report;
        }

        /// <summary>
        /// Loads the report data.
        /// </summary>
        /// <returns></returns>
        protected override object LoadReportData()
        {
            // The report uses the full cached LocationList, not the current-division list that
            // fills the screen.
            return CachedData.LocationList;
        }
        #endregion

        #region Private Properties

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>
        /// The location.
        /// </value>
        private Location Location
        {
            // Returns null whenever WorkingData is not a Location.
            get { return WorkingData as Location; }
            set { WorkingData = value; }
        }
        #endregion
    }
}
