/*
 * Maintains one employee's address history in a WPF maintenance control. It overrides hooks of
 * LorraniaHRMaintenanceUserControl: loading the address list and lookup combo boxes, creating and
 * fetching records, validating, saving, deleting, and enabling buttons from the module's
 * permissions. The record being edited is the base WorkingData, seen here through HRObject. State,
 * country and region combo boxes are filled from cached lookup lists, and the state and region
 * lists are filtered by the selected country. The IsProcessing flag is set around every load, and
 * the country change handler returns early while it is set, so refilling or clearing combo boxes
 * from code does not run the handler again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.HumanResource.Service;

namespace Lorrania.TimeClock.HumanResource
{
    public partial class AddressHistoryScreen : LorraniaHRMaintenanceUserControl
    {
        #region "Manager declaration section"
        /// <summary>
        /// Obtained in Initialize. Load, fetch, save and delete check it for null and skip their
        /// work when it is missing.
        /// </summary>
        private IHRAddressManager _hrAddressManager;
        #endregion

        #region "Base (view model): Data member section"
        /// <summary>
        /// Lookup lists taken from CachedData in Initialize and used as the source for every combo
        /// box refill, so no service call happens when the country changes.
        /// </summary>
        private ObservableCollection<AddressType> _addressTypeList;
        private ObservableCollection<Country> _countryList;
        /// <summary>
        /// Regions and states are narrowed by comparing their CountryFK with the selected country's
        /// Id.
        /// </summary>
        private ObservableCollection<Region> _regionList;
        private ObservableCollection<State> _stateList;
        #endregion

        #region "Generic implementation section"
        // Helper function property section
        private HRAddress HRObject
        {
            // The "as" cast returns null when WorkingData holds something other than an HRAddress.
            // Save and delete test for that null.
            get { return WorkingData as HRAddress; }
            set { WorkingData = value; }
        }

        #endregion

        #region "Main user control implementation section"
        //*****************************************************************
        // 
        // Public Method
        // 
        //*****************************************************************
        public AddressHistoryScreen(User employee)
            : base(employee)
        {
            // Must run first: Initialize reads mainListListView and the combo boxes, and those
            // controls are created here.
            this.InitializeComponent();

            // Not called by the base constructor, so every setup step below depends on this call.
            this.Initialize();
        }

        public override void Initialize()
        {
            this.TabHeaderText = LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "Title");

            // The manager is fetched before base.Initialize so that list loading and record
            // fetching can use it.
            _hrAddressManager = ManagerFactory.GetInstance().GetManager<IHRAddressManager>();

            // These assignments come before base.Initialize. LoadStateComboBoxData and
            // LoadCountryComboBoxData dereference these fields without a null check.
            _addressTypeList = CachedData.AddressTypeList;
            _countryList = CachedData.CountryList;
            _regionList = CachedData.RegionList;
            _stateList = CachedData.StateList;

            // The module codes and MainListControl are set before base.Initialize so the base
            // control has them when it runs.
            this.MaintenanceModuleCode = "416";
            this.MaintenanceModulePermissionCode = "416001";
            this.MainListControl = mainListListView;

            base.Initialize();

            // Runs after base.Initialize so the list is already populated. It selects the first
            // address marked current in display order (ascending ToDate). If none is marked
            // current, the selection is left unchanged.
            if (mainListListView != null)
            {
                foreach (HRAddress item in mainListListView.Items)
                {
                    if (item.IsCurrent == true)
                    {
                        mainListListView.SelectedItem = item;

                        break;
                    }
                }
            }
        }
        //-----------------------------------------------------------------

        //-----------------------------------------------------------------
        // Load Controls section
        //-----------------------------------------------------------------
        protected override void LoadControlsData()
        {
            // State
            LoadStateComboBoxData();

            // Country
            LoadCountryComboBoxData();

            // Region
            LoadRegionComboBoxData();

            // All three loaders run before the base call. State is loaded before Country, so the
            // country selection it reads may still be empty, and in that case every cached state
            // is listed.
            base.LoadControlsData();
        }

        /// <summary>
        /// Does nothing when the manager or MainListControl is missing, and in that case the base
        /// load is also skipped.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            if ((_hrAddressManager != null) && (this.MainListControl != null))
            {
                // ItemsSource is cleared before the fetch. If FindAllByUserId returns null, the
                // list is left empty and no error is shown.
                this.IsProcessing = true;

                // Addresses
                mainListListView.ItemsSource = null;
                List<HRAddress> addressList = _hrAddressManager.FindAllByUserId(this.Employee.Id);

                if (addressList != null)
                {
                    ObservableCollection<HRAddress> observableAddressList = new ObservableCollection<HRAddress>(addressList);
                    // The ListView is bound to the OrderBy result, not to the collection, and rows
                    // show in ascending ToDate order. For example, records whose ToDates run B, A,
                    // C (with A earliest) are shown as A, B, C.
                    mainListListView.ItemsSource = observableAddressList.OrderBy(item => item.ToDate);
                }

                this.IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        // Load State ComboBox
        private void LoadStateComboBoxData()
        {
            // Filtering is done in memory on the cached list. With a selected country whose Id is
            // 5, only states whose CountryFK is 5 are offered. With no country selected, every
            // cached state is offered.
            this.IsProcessing = true;

            this.stateComboBox.ComboBox.ItemsSource = null;

            List<State> stateList = null;

            Country selectedCountry = this.countryComboBox.ComboBox.SelectedItem as Country;

            if (selectedCountry != null)
            {
                stateList = _stateList.Where(s => s.CountryFK == selectedCountry.Id).ToList();
            }
            else
            {
                stateList = _stateList.ToList();
            }

            if (stateList != null)
            {
                ObservableCollection<State> observableStateList = new ObservableCollection<State>(stateList);
                // After loading, the items are displayed by Description and sorted ascending on it
                // through the ComboBox's item view.
                GenericUtil<State>.LoadComboBoxCachedData(observableStateList, this.stateComboBox.ComboBox);
                stateComboBox.DisplayMemberPath = "Description";
                this.stateComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            }
            this.IsProcessing = false;
        }

        // Load Country ComboBox
        private void LoadCountryComboBoxData()
        {
            // The country list is not filtered. When the cache holds no countries, ItemsSource
            // stays null and the combo box is empty.
            this.IsProcessing = true;

            this.countryComboBox.ComboBox.ItemsSource = null;

            if (this._countryList.Count > 0)
            {
                GenericUtil<Country>.LoadComboBoxCachedData(this._countryList, this.countryComboBox.ComboBox);
                countryComboBox.DisplayMemberPath = "Description";
            }
            
            this.IsProcessing = false;
        }

        // Load Region ComboBox
        private void LoadRegionComboBoxData()
        {
            this.IsProcessing = true;

            this.regionComboBox.ComboBox.ItemsSource = null;

            // Unlike states, regions are only offered once a country is selected. Without a
            // country, the region combo box stays empty.
            Country selectedCountry = this.countryComboBox.ComboBox.SelectedItem as Country;

            if (selectedCountry != null)
            {
                List<Region> regionList = _regionList.Where(r => r.CountryFK == selectedCountry.Id).ToList();

                if (regionList != null)
                {
                    ObservableCollection<Region> observableRegionList = new ObservableCollection<Region>(regionList);
                    GenericUtil<Region>.LoadComboBoxCachedData(observableRegionList, this.regionComboBox.ComboBox);
                    regionComboBox.DisplayMemberPath = "Description";
                }
            }

            this.IsProcessing = false;
        }

        /// <summary>
        /// Builds a new grid view each time with four read-only columns, bound by property name to
        /// Name, FromDate, ToDate and IsCurrent. The insert indexes 0 to 3 fix their starting
        /// order, and AllowsColumnReorder lets the user drag them afterwards.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;

            gridView.Columns.Clear();

            GridViewColumn gridViewColumn = null;

            // NameColumn
            gridViewColumn = Setup.AddListViewTextColumn(
                ColumnMode.ReadOnly
                , LorraniaGUILanguage.GetGUIText("Common", "Name")
                , TextAlignment.Center
                , "Name"
                , TextAlignment.Left
                , null
                , double.NaN
                );
            gridView.Columns.Insert(0, gridViewColumn);

            // FromDateColumn
            gridViewColumn = Setup.AddListViewDateColumn(
                ColumnMode.ReadOnly
                , LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "FromDateColumn")
                , TextAlignment.Center
                , "FromDate"
                , TextAlignment.Left
                , null
                , double.NaN
                );
            gridView.Columns.Insert(1, gridViewColumn);

            // ToDateColumn
            gridViewColumn = Setup.AddListViewDateColumn(
                ColumnMode.ReadOnly
                , LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "ToDateColumn")
                , TextAlignment.Center
                , "ToDate"
                , TextAlignment.Left
                , null
                , double.NaN
                );
            gridView.Columns.Insert(2, gridViewColumn);

            // CurrentColumn
            gridViewColumn = Setup.AddListViewBooleanColumn(
                ColumnMode.ReadOnly
                , LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "CurrentColumn")
                , TextAlignment.Center
                , "IsCurrent"
                , null
                , null
                , double.NaN
                );
            gridView.Columns.Insert(3, gridViewColumn);

            // Assigning View replaces any grid view set by an earlier call.
            mainListListView.View = gridView;
        }
        //-----------------------------------------------------------------

        //-----------------------------------------------------------------
        // Databinding related methods
        //-----------------------------------------------------------------
        //*****************************************************************
        // Setup New Data when btnNew Click
        //*****************************************************************
        protected override void CreateData()
        {
            // A new record starts as not current, with the default label text, linked to this
            // screen's employee and starting today. ToDate is left at the HRAddress default.
            this.HRObject = new HRAddress();

            HRObject.IsCurrent = false;
            HRObject.Label = LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "DefaultAddressName");
            HRObject.User = this.Employee;
            HRObject.FromDate = DateTime.Today;
        }
        //-----------------------------------------------------------------

        #region "Detail control binding"
        protected override void SetBinding()
        {
            // name
            nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Name");

            // currentCheckBox
            currentCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsCurrent");

            // fromDatePicker
            fromDatePicker.DatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "FromDate");

            // toDatePicker
            toDatePicker.DatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ToDate");

            // address1TextBox
            address1TextBox.TextBox.SetBinding(TextBox.TextProperty, "Address1");

            // address2TextBox
            address2TextBox.TextBox.SetBinding(TextBox.TextProperty, "Address2");

            // addressAltTextBox
            addressAltTextBox.TextBox.SetBinding(TextBox.TextProperty, "AddressAlt");

            // cityTextBox
            cityTextBox.TextBox.SetBinding(TextBox.TextProperty, "City");

            // StateComboBox
            stateComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "State");

            // zipCodeTextBox
            zipCodeTextBox.TextBox.SetBinding(TextBox.TextProperty, "ZipCode");

            // countryComboBox
            countryComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Country");

            // regionComboBox
            regionComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Region");
        }
        #endregion

        #region "Permission related methods"
        /// <summary>
        /// If AccessPrivilege is false or unset (null), the window closes and no other control
        /// state is set.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (MaintenancePermission.AccessPrivilege == false || MaintenancePermission.AccessPrivilege == null)
            {
                this.CloseWindow();

                return;
            }

            // Detail fields
            detailsInformationGrid.IsEnabled = SecurityUtil.SetControlSecurity(this.WorkingData, this.MaintenancePermission);

            // deleteButton and resetButton
            if (IsNew)
            {
                // A record that has not been saved yet has nothing to delete or reset, so both
                // buttons are disabled here whatever the privileges are.
                deleteButton.IsEnabled = false;
                resetButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Save and Reset are enabled only while editing, gated by AddPrivilege for a new record
        /// and ModifyPrivilege for an existing one. The "== true" tests treat a null privilege as
        /// denied. For example, if AddPrivilege is null, a new record being edited keeps Save
        /// disabled.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (this.IsNew)
            {
                newButton.IsEnabled = false;

                if (!this.IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                    resetButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                }

                deleteButton.IsEnabled = false;
            }
            else
            {
                // New stays available for an existing record when adding is permitted. It is
                // disabled while a new record is open.
                newButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);

                if (!this.IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                    resetButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                }

                deleteButton.IsEnabled = (this.MaintenancePermission.DeletePrivilege == true);
            }
        }
        #endregion

        #region "Model Add New and Edit method"
        protected override void SetupControlsForCreateNew()
        {
            // New records default to the country coded "US". If the cache has no such country,
            // FirstOrDefault returns null and no country is selected.
            countryComboBox.ComboBox.SelectedItem = _countryList.Where(w => w.Code == "US").FirstOrDefault();

            this.nameTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: name, first address line, city, then
        /// state and zip code for a US address, then the date range. Each failure shows a message,
        /// moves focus to the field, and returns false. The empty-string tests reject only empty
        /// text, so text made of spaces passes.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (this.nameTextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                this.nameTextBox.Focus();

                return false;
            }

            if (this.address1TextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "NoAddressDialogMessage"));
                this.address1TextBox.Focus();

                return false;
            }

            if (this.cityTextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "NoCityDialogMessage"));
                this.cityTextBox.Focus();

                return false;
            }

            Country selectedCountry = this.countryComboBox.ComboBox.SelectedItem as Country;

            // State and zip code are required only when the selected country's Code is "US". Any
            // other country, or none, skips both checks.
            if (selectedCountry != null && selectedCountry.Code == "US" && this.stateComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "NoStateDialogMessage"));
                this.stateComboBox.ComboBox.Focus();

                return false;
            }

            if (selectedCountry != null && selectedCountry.Code == "US" && this.zipCodeTextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "NoZipCodeDialogMessage"));
                this.zipCodeTextBox.Focus();

                return false;
            }

            // Valid if fromdate and todate is a valid range
            if (this.HRObject.FromDate != null && this.HRObject.ToDate != null)
            {
                if (this.HRObject.FromDate > this.HRObject.ToDate)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "InvalidDateRange"));
                    this.fromDatePicker.Focus();

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reloads the selected list item from the manager by its Id, so editing works on a fresh
        /// copy. Returns null when existData is not an HRAddress or the manager is missing.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase fetchedData = null;

            HRAddress hrAddressExistData = existData as HRAddress;
            if (hrAddressExistData != null && _hrAddressManager != null)
            {
                fetchedData = _hrAddressManager.FindById(hrAddressExistData.Id);
            }

            return fetchedData;
        }

        protected override void SetupControlsForOpenExist()
        {
            this.nameTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// On success IsEdit is cleared. On an exception, the message includes the exception text,
        /// IsProcessing is reset, and false is returned with IsEdit left as it was. With no record
        /// or manager, nothing is saved and true is still returned.
        /// </summary>
        protected override bool SaveData()
        {
            if (HRObject != null && _hrAddressManager != null)
            {
                this.IsProcessing = true;

                try
                {
                    _hrAddressManager.Save(this.HRObject);

                    this.IsEdit = false;
                }
                catch (Exception saveHRObject)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", saveHRObject.ToString()));
                    this.IsProcessing = false;

                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Works the same way as SaveData but calls Delete: IsEdit is cleared on success, and on
        /// failure an error is shown, IsProcessing is reset and false is returned.
        /// </summary>
        protected override bool DeleteData()
        {
            if (HRObject != null && _hrAddressManager != null)
            {
                this.IsProcessing = true;

                try
                {
                    _hrAddressManager.Delete(this.HRObject);

                    this.IsEdit = false;
                }
                catch (Exception deleteHRObject)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", deleteHRObject.ToString()));
                    this.IsProcessing = false;

                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }
        #endregion

        #region "Events"
        /// <summary>
        /// Ignored while IsProcessing is set, which covers the loaders and the clearing step below.
        /// A real country change refills the state and region lists for that country.
        /// </summary>
        private void CountryComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            LoadStateComboBoxData();
            LoadRegionComboBoxData();

            // The selections are cleared under IsProcessing so that the change raised by setting
            // SelectedIndex to -1 does not run this handler again. A state or region from the old
            // country cannot remain selected.
            this.IsProcessing = true;

            this.stateComboBox.ComboBox.SelectedIndex = -1;
            this.regionComboBox.ComboBox.SelectedIndex = -1;

            this.IsProcessing = false;

            // A country change counts as an edit even though the bound State and Region were just
            // cleared.
            this.ChangeEditStatus();
        }

        private void CurrentCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Toggling Current only marks the record as edited. It does not update any other
            // address's current flag.
            this.ChangeEditStatus();
        }
        #endregion
        #endregion
    }
}
