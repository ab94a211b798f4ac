/*
 * Provides a small dialog for creating or editing one Location, with each behaviour supplied as an
 * override of a LorraniaMaintenanceDialogUserControl hook. The Location property is a typed view
 * of the base's WorkingData, which is either created with a division or taken from GetData. The
 * code, description and location-type controls bind to that entity's Code, Description and
 * LocationType. Saving needs a non-empty description and a code no other location uses, persists
 * through ILocationManager, then reloads the cached location lists and re-reads the saved record
 * from the manager as ReturnData.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.InventoryControls
{
    /// <summary>
    /// Interaction logic for LocationQuickAdd.xaml
    /// </summary>
    public partial class LocationQuickAdd : LorraniaMaintenanceDialogUserControl
    {
        #region Data Members

        // Services
        ILocationManager _locationManager;

        #endregion

        #region Properties

        /// <summary>
        /// Returns null whenever WorkingData is not a Location, so callers below check for null or
        /// assume the base has already set it.
        /// </summary>
        public Location Location
        {
            get { return WorkingData as Location; }
            set { WorkingData = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Null means a new location takes the user's current division; otherwise the division is
        /// looked up by this Id in the cached division list.
        /// </summary>
        private int? _divisionId = null;
        public LocationQuickAdd(int? divisionId)
        {
            this._divisionId = divisionId;
            InitializeComponent();
        }

        #endregion

        #region Methods

        #region UI helper methods

        /// <summary>
        /// The manager is assigned before base.Initialize runs, so any overridden hook it reaches
        /// already has _locationManager set.
        /// </summary>
        public override void Initialize()
        {
            // Init services
            _locationManager = ManagerFactory.GetInstance().GetManager<ILocationManager>();

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadLocationTypeComboBox();
            base.LoadControlsData();
        }

        private void LoadLocationTypeComboBox()
        {
            IsProcessing = true;

            GenericUtil<LocationType>.LoadComboBoxCachedData(CachedData.LocationTypeList,
                new System.Windows.Controls.ComboBox[] { this.locationTypeComboBox.ComboBox });
            // Sorting the items view by Description shows the types alphabetically, whatever order
            // the cache holds them in.
            this.locationTypeComboBox.ComboBox.Items.SortDescriptions.Add(
                new System.ComponentModel.SortDescription("Description",
                System.ComponentModel.ListSortDirection.Ascending));
                this.locationTypeComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        protected override void CreateData()
        {
            Location = new Location();

            if (_divisionId == null)
            {
                Location.Division = base.UserContext.CurrentDivision;
            }
            else
            {
                // If no cached division has this Id, FirstOrDefault leaves the new location's
                // Division null.
                Location.Division = CachedData.DivisionList.Where(d => d.Id == _divisionId.Value).FirstOrDefault();
            }
        }

        protected override void SetBinding()
        {
            IsProcessing = true;

            // Binding paths resolve against the data context, so these strings must match
            // Location's property names.
            this.codeTextBox.SetBinding(TextBox.TextProperty, "Code");
            this.descriptionTextBox.TextBox.SetBinding(TextBox.TextProperty, "Description");
            this.locationTypeComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "LocationType");

            IsProcessing = false;
        }

        protected override void SetupControlsForCreateNew()
        {
            // Preselects the cached type whose Code is "001"; if none has that code, no type is
            // selected.
            this.locationTypeComboBox.ComboBox.SelectedItem = CachedData.LocationTypeList.Where(lt => lt.Code == "001").FirstOrDefault();

            this.codeTextBox.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only while editing.
            if (!IsEdit)
            {
                this.resetButton.IsEnabled = false;
            }
            else
            {
                this.resetButton.IsEnabled = true;
            }
        }

        #endregion

        #region Data Management Methods

        /// <summary>
        /// Returns null unless the argument is a Location. An unsaved location is copied into a
        /// fresh instance with CopyIncludeChildrenFrom; a saved one is reloaded from the manager by
        /// Id.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase currentWorkingDataInfo = null;
            Location location = existData as Location;
            if (location != null)
            {
                if (location.IsNew)
                {
                    Location existLocation = new Location();
                    existLocation.CopyIncludeChildrenFrom(location);
                    currentWorkingDataInfo = existLocation;
                }
                else
                {
                    currentWorkingDataInfo = _locationManager.FindById(location.Id);
                }
            }

            return currentWorkingDataInfo;
        }

        protected override void SetupControlsForOpenExist()
        {
            // Set temporary selected item if it's not set
            if (Location.LocationType == null)
            {
                this.locationTypeComboBox.ComboBox.SelectedItem = CachedData.LocationTypeList.Where(lt => lt.Code == "001").FirstOrDefault();
            }

            this.codeTextBox.Focus();
            base.SetupControlsForOpenExist();
        }

        protected override bool ValidateSaveData()
        {

            // Only an exactly empty description is rejected; whitespace-only text passes.
            if (this.descriptionTextBox.TextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                this.descriptionTextBox.Focus();
                return false;
            }
            else
            {
                // Code is optional and is checked only when given. A match with the same Id is
                // this location itself, so re-saving a location with its own code passes.
                if (this.codeTextBox.Text != string.Empty)
                {
                    Location existLocation = _locationManager.FindByCode(this.codeTextBox.Text);
                    if (existLocation != null && existLocation.Id != Location.Id)
                    {
                        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeDuplicateValidationDialogMessage"));
                        this.codeTextBox.SelectAll();
                        this.codeTextBox.Focus();
                        return false;
                    }
                }
            }

            return true;
        }

        protected override bool SaveData()
        {
            // When Location or the manager is null nothing is saved, yet true is still returned.
            if (Location != null)
            {
                if (_locationManager != null)
                {
                    IsProcessing = true;
                    try
                    {
                        _locationManager.Save(Location);
                        IsEdit = false;
                    }
                    catch (Exception ex)
                    {
                        // On failure the exception text is shown, IsProcessing is cleared and
                        // false is returned, leaving IsEdit unchanged.
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage",
                            ex.ToString()));
                        IsProcessing = false;
                        return false;
                    }
                    IsProcessing = false;
                }
            }

            return true;
        }

        protected override void EndSaveData()
        {
            // Both cached location lists are reloaded before ReturnData is built, so cache-backed
            // lists can include the saved location.
            CachedData.LoadLocationList();
            CachedData.LoadLocationFromCurrentDivisionList();
            ReturnData = GetReturnData(WorkingData);
        }

        /// <summary>
        /// Gives back the stored copy fetched by Id rather than the edited object, or null when the
        /// manager or a Location working entity is missing.
        /// </summary>
        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
        {
            Location location = null;
            if (_locationManager != null)
            {
                Location currentLocation = workingData as Location;
                if (currentLocation != null)
                {
                    location = _locationManager.FindById(currentLocation.Id);
                }
            }

            return location;
        }

        #endregion

        #endregion
    }
}
