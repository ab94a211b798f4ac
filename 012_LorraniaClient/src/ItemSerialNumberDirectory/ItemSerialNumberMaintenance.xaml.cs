/*
 * Edits one item serial number record in a maintenance dialog. The record is either an existing
 * one passed in or a new one created for a given item. Initialize gets the item, serial number and
 * party managers from ManagerFactory before handing over to the base dialog. The overrides here
 * create or reload the record, bind each control to a record property, and set focus and button
 * state. The country and state combo boxes are filled from cached lists and kept in step by two
 * change handlers that share the IsProcessing flag and the remembered _state.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.ComponentModel;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Resources;
using Lorrania.Controls;
using Lorrania.Controls.AdvControls;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;

namespace Lorrania.Client.ItemSerialNumberDirectory
{
    /// <summary>
    /// Interaction logic for ItemSerialNumberMaintenance.xaml
    /// </summary>
    public partial class ItemSerialNumberMaintenance : LorraniaMaintenanceDialogUserControl
    {
        IItemSerialNumberManager _itemSerialNumberManager;
        IItemManager _itemManager;
        IPartyManager _partyManager;

        /// <summary>
        /// Set only by the Item constructor. CreateData needs it, because it reads _item.Id.
        /// </summary>
        Item _item;

        /// <summary>
        /// The state last picked by the user. CountryComboBox_Changed uses it to restore the
        /// selection after the state list is reloaded.
        /// </summary>
        State _state;

        public ItemSerialNumber ItemSerialNumber
        {
            // Returns null when WorkingData holds anything other than an ItemSerialNumber.
            get { return WorkingData as ItemSerialNumber; }
            set { WorkingData = value; }
        }

        public ItemSerialNumberMaintenance(ItemSerialNumber itemSerialNumber)
        {
            EditData = itemSerialNumber;
            InitializeComponent();
        }

        public ItemSerialNumberMaintenance(Item item)
        {
            _item = item;
            InitializeComponent();
        }

        public override void Initialize()
        {
            // The managers are fetched before base.Initialize, so they exist when the base dialog
            // calls back into the overrides that use them.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _itemSerialNumberManager = ManagerFactory.GetInstance().GetManager<IItemSerialNumberManager>();
            _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadCountryComboBoxData();
        }

        private void LoadCountryComboBoxData()
        {
            // IsProcessing makes both combo change handlers return early while the lists are being
            // refilled.
            IsProcessing = true;
            countryComboBox.ComboBox.ItemsSource = null;

            GenericUtil<Country>.LoadComboBoxCachedData(CachedData.CountryList, countryComboBox.ComboBox);

            countryComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            countryComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        private void LoadStateComboBoxData()
        {
            IsProcessing = true;
            stateComboBox.ComboBox.ItemsSource = null;

            List<State> stateList = null;

            Country selectedCountry = countryComboBox.ComboBox.SelectedItem as Country;

            if (selectedCountry == null)
            {
                // With no country selected yet, the state list defaults to the cached country
                // whose Code is "US".
                selectedCountry = CachedData.CountryList.Where(c => c.Code == "US").FirstOrDefault();

                stateList = CachedData.StateList.Where(s => s.CountryFK == selectedCountry.Id).ToList();
            }
            else
            {
                stateList = CachedData.StateList.Where(s => s.CountryFK == selectedCountry.Id).ToList();
            }

            if (stateList != null)
            {
                ObservableCollection<State> tempStateList = new ObservableCollection<State>(stateList);

                GenericUtil<State>.LoadComboBoxCachedData(tempStateList, stateComboBox.ComboBox);

                stateComboBox.DisplayMemberPath = "Description";

                stateComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            }

            IsProcessing = false;
        }

        /// <summary>
        /// The Item is reloaded by id through the manager rather than taken from the object passed
        /// to the constructor. CreateDate is set to today's date.
        /// </summary>
        protected override void CreateData()
        {
            ItemSerialNumber = new ItemSerialNumber();
            ItemSerialNumber.CreateDate = DateTime.Today.Date;
            ItemSerialNumber.Item = _itemManager.FindById(_item.Id);
        }

        protected override void SetBinding()
        {
            customerTextBox.SetBinding(TextBox.TextProperty, "Party.Name");

            createDateLabel1.SetBinding(Lorrania.Controls.LorraniaLabel.ContentProperty, "CreateDate");

            purchaseDatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, "PurchaseDate");

            warrantyDatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, "WarrantyDate");

            invoiceNumberLabel1.SetBinding(Lorrania.Controls.LorraniaLabel.ContentProperty, "InvoiceNumber");

            workOrderNumberLabel1.SetBinding(Lorrania.Controls.LorraniaLabel.ContentProperty, "WorkOrderNumber");

            lotNumberLabel1.SetBinding(Lorrania.Controls.LorraniaLabel.ContentProperty, "LotNumber");

            serialNumberTextBox.SetBinding(TextBox.TextProperty, "SerialNumber");

            nameTextBox.SetBinding(TextBox.TextProperty, "EndUser");

            address1TextBox.SetBinding(TextBox.TextProperty, "Address1");

            address2TextBox.SetBinding(TextBox.TextProperty, "Address2");

            addressAltTextBox.SetBinding(TextBox.TextProperty, "AddressAlt");

            cityTextBox.SetBinding(TextBox.TextProperty, "AddressCity");

            zipCodeTextBox.SetBinding(TextBox.TextProperty, "AddressZipCode");

            countryComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Country");

            // The state items are loaded before the State binding is set, so the bound state can
            // be found in the list.
            LoadStateComboBoxData();
            stateComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "State");

            notesTextBox.SetBinding(Lorrania.Controls.LorraniaTextBox.TextProperty, "Notes");

            warrantyNotesTextBox.SetBinding(Lorrania.Controls.LorraniaTextBox.TextProperty, "WarrantyNotes");
        }

        protected override void SetMainButtonsStatus()
        {
            // Save and reset are enabled only while IsEdit is true.
            if (!IsEdit)
            {
                saveButton.IsEnabled = false;
                resetButton.IsEnabled = false;
            }
            else
            {
                saveButton.IsEnabled = true;
                resetButton.IsEnabled = true;
            }
        }
        
        protected override void SetupControlsForCreateNew()
        {
            // New records start with the cached "US" country selected.
            countryComboBox.ComboBox.SelectedItem = Lorrania.Services.Cache.CachedData.CountryList.Where(w => w.Code == "US").FirstOrDefault();

            purchaseDatePicker.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Reloads a current copy of the record by Id. It returns null when existData is not an
        /// ItemSerialNumber or the manager has not been fetched yet.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase returnData = null;

            ItemSerialNumber itemSerialNumber = existData as ItemSerialNumber;

            if (itemSerialNumber != null && _itemSerialNumberManager != null)
            {
                returnData = _itemSerialNumberManager.FindById(itemSerialNumber.Id);
            }

            return returnData;
        }

        protected override void SetupControlsForOpenExist()
        {
            purchaseDatePicker.Focus();

            base.SetupControlsForOpenExist();
        }

        protected override bool ValidateSaveData()
        {
            // Accepts every record without checks.
            return true;
        }

        private void SearchCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            SearchCustomer();
        }

        private void SearchCustomer()
        {
            // These values are passed by ref to the party search dialog, which sets selectedParty
            // when the user picks a customer.
            int showWithoutFilter = 1;
            int showQARemote = 0;
            int showAssyRemote = 0;
            string customerFilter = string.Empty;

            Party selectedParty = null;

            UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref showWithoutFilter, ref showQARemote, ref showAssyRemote,
                ref customerFilter, null, true, ref selectedParty, PartySearchEnum.CUSTOMER, false);

            // When no party is returned, the record and text box are left unchanged.
            if (selectedParty != null)
            {
                // The chosen party is reloaded by id before it is stored on the record. Its name
                // is written to the text box directly.
                ItemSerialNumber.Party = _partyManager.FindById(selectedParty.Id);
                customerTextBox.Text = selectedParty.Name;

                ChangeEditStatus();
            }
        }

        private void CountryComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            // The state list is reloaded for the newly selected country before any selection is
            // restored.
            LoadStateComboBoxData();

            Country selectedCountry = countryComboBox.ComboBox.SelectedItem as Country;

            // IsProcessing stays set while the state selection changes, so StateComboBox_Changed
            // returns early and does not overwrite _state.
            IsProcessing = true;

            if (_state != null && selectedCountry != null)
            {
                // The remembered state is reselected only for the AU, CA, GB and US codes. For
                // example, picking Ohio and then switching to FR clears the selection, while
                // switching back to US tries _state again.
                switch (selectedCountry.Code)
                {
                    case "AU":
                    case "CA":
                    case "GB":
                    case "US":

                        stateComboBox.ComboBox.SelectedItem = _state;

                        break;
                    default:

                        stateComboBox.ComboBox.SelectedIndex = -1;

                        break;
                }
            }
            else
            {
                stateComboBox.ComboBox.SelectedIndex = -1;
            }

            IsProcessing = false;

            ChangeEditStatus();
        }

        private void StateComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            // Remembers the user's pick so a later country change can restore it.
            _state = stateComboBox.ComboBox.SelectedItem as State;

            if (_state != null)
            {
                if (_state.CountryFK.HasValue)
                {
                    // Selects the state's own country, so the country box follows the state. If
                    // this raises the country handler, that handler reloads the states and tries
                    // to reselect _state.
                    countryComboBox.ComboBox.SelectedItem = Lorrania.Services.Cache.CachedData.CountryList.Where(c => c.Id == _state.CountryFK.Value).FirstOrDefault();
                }
            }

            ChangeEditStatus();
        }
    }
}
