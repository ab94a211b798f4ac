/*
 * Edits a manifest drop location: its customer party, delivery date, delivery time in minutes and
 * delivery address. The constructor stores the location being edited along with an optional party,
 * and Initialize resolves the address and drop-location managers. Whenever a party is known, the
 * delivery address drop-down is refilled with that party's addresses whose type code is "002" or
 * "003". Choosing a customer replaces the party and reloads that list. Adding or editing an
 * address saves it through the address manager, reloads the list and points the drop location at
 * the stored address. On save, GetData returns a copy of a new record, or the stored copy of an
 * existing one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Invoices
{
    /// <summary>
    /// Interaction logic for ManifestDropLocationsMaintenance.xaml
    /// </summary>
    public partial class ManifestDropLocationsMaintenance : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Both managers are assigned in Initialize, not the constructor, so they stay null until
        /// then; LoadAddressComboBox and SaveAddressData check for that.
        /// </summary>
        private IAddressManager _addressManager;
        private IManifestDropLocationManager _manifestDropLocationManager;

        /// <summary>
        /// Typed view of the base class's WorkingData; the getter yields null when WorkingData
        /// holds any other type, and the setter replaces WorkingData itself.
        /// </summary>
        public ManifestDropLocation ManifestDropLocation 
        {
            get => WorkingData as ManifestDropLocation;
            set => WorkingData = value;
        }

        /// <summary>
        /// Party given by the caller; CreateData uses it only to preselect the customer of a new
        /// drop location.
        /// </summary>
        Party _party;

        #region Constructor.
        /// <summary>
        /// The incoming location is stored as EditData before InitializeComponent builds the XAML
        /// controls; party may be null, and a new record then starts without a customer.
        /// </summary>
        public ManifestDropLocationsMaintenance(ManifestDropLocation currentManifestDropLocation, Party party)
        {
            EditData = currentManifestDropLocation;
            _party = party;

            InitializeComponent();
        }

        #endregion
        #region Initialization
        /// <summary>
        /// Resolves both managers from the shared factory, then defers to base.Initialize.
        /// </summary>
        public override void Initialize()
        {
            _addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
            _manifestDropLocationManager = ManagerFactory.GetInstance().GetManager<IManifestDropLocationManager>();

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();


        }

        /// <summary>
        /// ItemsSource is cleared first, so a missing party, manager or lookup result leaves an
        /// empty list rather than the previous party's addresses. The filter keeps only addresses
        /// whose AddressType.Code is "002" or "003": a party with five addresses, two coded "002"
        /// and one "003", shows three rows.
        /// </summary>
        private void LoadAddressComboBox()
        {
            deliveryAddressComboBox.ItemsSource = null;
            if (ManifestDropLocation != null && ManifestDropLocation.Party != null && _addressManager != null)
            {
                List<Address> addresses = _addressManager.FindByPartyId(ManifestDropLocation.Party.Id);
                if (addresses != null)
                    deliveryAddressComboBox.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<Address>(addresses.Where((Address address1) => (address1.AddressType.Code == "002") || (address1.AddressType.Code == "003")));
            }
            // Columns are rebuilt even when the list is empty, so the headers still show.
            SetupDeliveryAddressComboBox();
        }

        /// <summary>
        /// Sets the drop-down to show and sort by Name ascending, then clears any existing columns
        /// and adds six stretch columns with localized "Common" headers: Name, Address1, Address2,
        /// City, State and ZipCode.
        /// </summary>
        private void SetupDeliveryAddressComboBox()
        {
            deliveryAddressComboBox.DisplayMemberPath = "Name";
            deliveryAddressComboBox.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);

            deliveryAddressComboBox.Columns.Clear();
            // Insert position for the next column; it advances after each insert, so columns
            // appear in the order they are added.
            int rowIndex = 0;

            LorraniaDataGridTextColumn nameTextColumn = new LorraniaDataGridTextColumn();
            nameTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
            nameTextColumn.ColumnMode = ColumnMode.Stretch;
            nameTextColumn.Binding = new System.Windows.Data.Binding("Name");
            nameTextColumn.Width = DataGridLength.Auto;
            deliveryAddressComboBox.Columns.Insert(rowIndex, nameTextColumn);
            rowIndex++;

            LorraniaDataGridTextColumn address1TextColumn = new LorraniaDataGridTextColumn();
            address1TextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address1"));
            address1TextColumn.ColumnMode = ColumnMode.Stretch;
            address1TextColumn.Binding = new System.Windows.Data.Binding("Address1");
            address1TextColumn.Width = DataGridLength.Auto;
            deliveryAddressComboBox.Columns.Insert(rowIndex, address1TextColumn);
            rowIndex++;

            LorraniaDataGridTextColumn address2TextColumn = new LorraniaDataGridTextColumn();
            address2TextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address2"));
            address2TextColumn.ColumnMode = ColumnMode.Stretch;
            address2TextColumn.Binding = new System.Windows.Data.Binding("Address2");
            address2TextColumn.Width = DataGridLength.Auto;
            deliveryAddressComboBox.Columns.Insert(rowIndex, address2TextColumn);
            rowIndex++;

            LorraniaDataGridTextColumn cityTextColumn = new LorraniaDataGridTextColumn();
            cityTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "City"));
            cityTextColumn.ColumnMode = ColumnMode.Stretch;
            cityTextColumn.Binding = new System.Windows.Data.Binding("City");
            cityTextColumn.Width = DataGridLength.Auto;
            deliveryAddressComboBox.Columns.Insert(rowIndex, cityTextColumn);
            rowIndex++;

            LorraniaDataGridTextColumn stateTextColumn = new LorraniaDataGridTextColumn();
            stateTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "State"));
            stateTextColumn.ColumnMode = ColumnMode.Stretch;
            // Binds to the nested State.Code so the column shows the code rather than the State
            // object.
            stateTextColumn.Binding = new System.Windows.Data.Binding("State.Code");
            stateTextColumn.Width = DataGridLength.Auto;
            deliveryAddressComboBox.Columns.Insert(rowIndex, stateTextColumn);
            rowIndex++;

            LorraniaDataGridTextColumn zipCodeTextColumn = new LorraniaDataGridTextColumn();
            zipCodeTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ZipCode"));
            zipCodeTextColumn.ColumnMode = ColumnMode.Stretch;
            zipCodeTextColumn.Binding = new System.Windows.Data.Binding("ZipCode");
            zipCodeTextColumn.Width = DataGridLength.Auto;
            deliveryAddressComboBox.Columns.Insert(rowIndex, zipCodeTextColumn);
            rowIndex++;
        }

        #endregion

        #region Data and databinding setup
        /// <summary>
        /// The new record's party is the instance in CachedData.PartyList with the same Id as the
        /// constructor's party; if none matches, Party stays null.
        /// </summary>
        protected override void CreateData()
        {
            ManifestDropLocation = new ManifestDropLocation();

            if (_party != null)
                ManifestDropLocation.Party = CachedData.PartyList.Where((Party p) => { return p.Id == _party.Id; }).FirstOrDefault();
        }

        /// <summary>
        /// Paths are relative to the controls' data context; SelectedItem on the combo box binds
        /// two-way by default, so picking a row writes that Address into the drop location.
        /// </summary>
        protected override void SetBinding()
        {
            customerTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Party.Name");
            deliveryDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DeliveryDate");
            deliveryTimeTextBox.SetBinding(LorraniaTimeTextBox.ValueProperty, "DeliveryTimeMinutes");
            deliveryAddressComboBox.SetBinding(ComboBox.SelectedItemProperty, "Address");
        }

        /// <summary>
        /// Addresses load only when a party is already set; otherwise the list stays empty until a
        /// customer is picked through SearchCustomer.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            if (ManifestDropLocation.Party != null)
            {
                LoadAddressComboBox();
            }

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Same rule as for a new record: the address list is filled only when the opened location
        /// already has a party.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            if (ManifestDropLocation.Party != null)
            {
                LoadAddressComboBox();
            }

            base.SetupControlsForOpenExist();
        }
        #endregion

        #region Save
        /// <summary>
        /// Returns null when existData is not a ManifestDropLocation, or when the record exists but
        /// the manager is missing.
        /// </summary>
        protected override Lorrania.BusinessObjects.BusinessEntityBase GetData(Lorrania.BusinessObjects.BusinessEntityBase existData)
        {
            Lorrania.BusinessObjects.BusinessEntityBase dataAfterSave = null;

            ManifestDropLocation newManifestDropLocation = existData as ManifestDropLocation;

            if (newManifestDropLocation != null)
            {
                if (newManifestDropLocation.IsNew)
                {
                    // A fresh object filled by CopyIncludeChildrenFrom, so the returned entity is
                    // separate from the one still being edited.
                    ManifestDropLocation updateManifestDropLocation = new ManifestDropLocation();

                    updateManifestDropLocation.CopyIncludeChildrenFrom(newManifestDropLocation);

                    dataAfterSave = updateManifestDropLocation;
                }
                else
                {
                    if (_manifestDropLocationManager != null)
                        dataAfterSave = _manifestDropLocationManager.FindById(newManifestDropLocation.Id);
                }
            }

            return dataAfterSave;
        }
        #endregion

        #region Events handlers

        private void SearchCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            SearchCustomer();
        }

        /// <summary>
        /// The search opens at index 1, with sort and sort direction at 0 and empty criteria, and
        /// is limited to company parties. A null result leaves everything unchanged. Otherwise the
        /// chosen party is swapped for the cached instance with the same Id, the record is marked
        /// as edited, and the address list is reloaded for the new customer.
        /// </summary>
        private void SearchCustomer()
        {
            int searchIndex = 1;
            int sortIndex = 0;
            int sortAscIndex = 0;
            string criteria = string.Empty;
            Party resultParty = null;
            UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref searchIndex, ref sortIndex, ref sortAscIndex, ref criteria, null, true, ref resultParty, Lorrania.BusinessObjects.Enums.PartySearchEnum.Company,false);
            
            if (resultParty != null)
            {
                ManifestDropLocation.Party = CachedData.PartyList.Where((Party p) => { return p.Id == resultParty.Id; }).FirstOrDefault();
                ChangeEditStatus();
                LoadAddressComboBox();
            }
        }

        private void AddDropLocationButton_Click(object sender, RoutedEventArgs e)
        {
            LoadAddressWindow(null);
        }

        private void EditDropLocationButton_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected, the value passed is null and this behaves like Add.
            LoadAddressWindow(deliveryAddressComboBox.SelectedItem as Address);
        }

        /// <summary>
        /// A null address means a new one. It is given the cached address type with Code "002" and
        /// the current party as found in PartyFromCurrentDivisionList. When there is no drop
        /// location or party, nothing happens.
        /// </summary>
        private void LoadAddressWindow(Address address)
        {
            if (address == null)
            {
                if (ManifestDropLocation == null || ManifestDropLocation.Party == null)
                    return;

                address = new Address()
                {
                    AddressType = CachedData.AddressTypeList.Where((AddressType addressType1) => addressType1.Code.Equals("002")).FirstOrDefault(),
                    Party = CachedData.PartyFromCurrentDivisionList.Where((Party party1) => party1.Id == ManifestDropLocation.Party.Id).FirstOrDefault()
                };
            }

            if(address != null)
            {
                // A null return from the dialog skips the save and leaves the list untouched.
                Address address1 = Lorrania.Maintenance.UIManager.UIManager.ShowAddressMaintenanceDialog(address);

                if(address1 != null)
                {
                    if (SaveAddressData(ref address1))
                    {
                        // The list is reloaded before Address is set, so it already holds the
                        // saved address; Address is set from a fresh lookup by Id so it matches
                        // the stored record.
                        LoadAddressComboBox();

                        ManifestDropLocation.Address = _addressManager.FindById(address1.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Saves through the address manager and, on success, replaces the caller's reference, via
        /// ref, with the copy re-read by Id.
        /// </summary>
        private bool SaveAddressData(ref Address address)
        {
            if (address != null && _addressManager != null)
            {
                // IsProcessing is raised for the duration of the save and cleared on both the
                // success and failure paths.
                IsProcessing = true;

                try
                {
                    _addressManager.Save(address);
                    address = _addressManager.FindById(address.Id);
                }
                catch (Exception exception)
                {
                    // The full exception.ToString() text is passed into the localized message, and
                    // false stops LoadAddressWindow from reloading or reassigning the address.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveAddressErrorDialogMessage", new String[] { exception.ToString() }));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        #endregion
    }
}
