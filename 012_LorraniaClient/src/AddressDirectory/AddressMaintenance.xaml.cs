/*
 * Provides the dialog for creating or editing one Address, with an optional owning Party, inside
 * the shared maintenance dialog base class. Combo boxes are filled from CachedData lists, and the
 * fields are bound by property name to the Address. Several change handlers keep country, state,
 * region and tax controls consistent with each other. The IsProcessing flag is shared by the
 * loaders and the handlers: each handler does its work only while the flag is false, so code that
 * sets the flag to true can change selections without setting off those handlers. The _copyAddress
 * flag carries a "save as a new address" request from the menu item through validation into
 * CorrectSaveData.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using System.ComponentModel;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls.AdvControls;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services;

namespace Lorrania.Client.AddressDirectory
{
    /// <summary>
    /// Interaction logic for AddressMaintenance.xaml
    /// </summary>
    public partial class AddressMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Members

        /// <summary>
        /// Set in Initialize. GetData checks this for null, so a saved address cannot be reloaded
        /// until Initialize has run.
        /// </summary>
        private IAddressManager _addressManager;
        /// <summary>
        /// The last state the user picked, recorded by StateComboBox_Changed.
        /// CountryComboBox_Changed reselects it after the state list is rebuilt.
        /// </summary>
        private State _state;
        /// <summary>
        /// Only the second constructor sets this. CreateData uses only its Id, to look up the
        /// cached Party for a new address.
        /// </summary>
        private Party _party;
        /// <summary>
        /// Set by the "create new address" menu item. Every validation failure clears it, and
        /// CorrectSaveData consumes it, so the request lasts for only one save attempt.
        /// </summary>
        private bool _copyAddress;

        #endregion

        #region Properties

        /// <summary>
        /// Typed view of the base WorkingData. It returns null when WorkingData is not an Address.
        /// </summary>
        private Address Address
        {
            get { return WorkingData as Address; }
            set { WorkingData = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// EditData is assigned before InitializeComponent, so the address is already held when the
        /// XAML controls are created.
        /// </summary>
        public AddressMaintenance(Address currentAddress)
        {
            EditData = currentAddress;
            InitializeComponent();
        }

        /// <summary>
        /// Used when the address belongs to a known party. A new address created here is linked to
        /// that party's cached instance in CreateData.
        /// </summary>
        public AddressMaintenance(Address currentAddress, Party currentParty)
        {
            EditData = currentAddress;
            _party = currentParty;
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the address manager before the base initialization runs.
        /// </summary>
        public override void Initialize()
        {
            _addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();

            base.Initialize();
        }

        #region Load Controls Data

        /// <summary>
        /// Fills the lookup lists in a fixed order. State and region are loaded before any country
        /// is selected, so the state list falls back to US states and the region list stays empty
        /// until the country handler reloads both.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadAddressTypeComboBoxData();
            LoadStateComboBoxData();
            LoadCountryComboBoxData();
            LoadRegionComboBoxData();
            LoadSalesTaxComboBoxesData();
            LoadSalesTaxTypeComboBoxesData();

            base.LoadControlsData();
        }

        /// <summary>
        /// Loads the Address Type combo box data.
        /// </summary>
        private void LoadAddressTypeComboBoxData()
        {
            // Raised while the combo box is filled, so that AddressTypeComboBox_Changed does
            // nothing during the load.
            IsProcessing = true;

            GenericUtil<AddressType>.LoadComboBoxCachedData(CachedData.AddressTypeList, addressTypeComboBox.ComboBox);

            // Sort
            addressTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            addressTypeComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Loads the State combo box data.
        /// </summary>
        private void LoadStateComboBoxData()
        {
            IsProcessing = true;
            // Clearing the old source first means the box never shows states from the previously
            // chosen country while the new list is being built.
            stateComboBox.ComboBox.ItemsSource = null;

            List<State> stateList = null;

            // The state list follows whichever country is selected at this moment, not the one
            // bound in the data.
            Country selectedCountry = countryComboBox.ComboBox.SelectedItem as Country;

            if (selectedCountry == null)
            {
                // With no country selected, for example on the first load, the states of the
                // cached country with code "US" are shown.
                selectedCountry = CachedData.CountryList.Where(c => c.Code == "US").FirstOrDefault();
                stateList = CachedData.StateList.Where(s => s.CountryFK == selectedCountry.Id).ToList();
            }
            else
            {
                // Example: if the selected country is CA, only states whose CountryFK equals CA's
                // Id are loaded.
                stateList = CachedData.StateList.Where(s => s.CountryFK == selectedCountry.Id).ToList();
            }

            if (stateList != null)
            {
                ObservableCollection<State> stateObservableList = new ObservableCollection<State>(stateList);
                // A fresh ObservableCollection is created on each call, so sort descriptions added
                // below go on a new view and do not build up across reloads.
                GenericUtil<State>.LoadComboBoxCachedData(stateObservableList, stateComboBox.ComboBox);

                // Set display member path according to setting
                stateComboBox.DisplayMemberPath = "Description";

                // Sort
                stateComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Loads the Country combo box data.
        /// </summary>
        private void LoadCountryComboBoxData()
        {
            IsProcessing = true;

            countryComboBox.ComboBox.ItemsSource = null;

            GenericUtil<Country>.LoadComboBoxCachedData(CachedData.CountryList, countryComboBox.ComboBox);

            // Sort
            countryComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            // Set display member path according to setting
            countryComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Loads the Region combo box data.
        /// </summary>
        private void LoadRegionComboBoxData()
        {
            IsProcessing = true;
            // Without a selected country the source stays null, so the region box is left empty.
            regionComboBox.ComboBox.ItemsSource = null;

            // Load Region combo box
            Country selectedCountry = countryComboBox.ComboBox.SelectedItem as Country;
            if (selectedCountry != null)
            {
                // Regions are filtered by the selected country's Id in the same way that states
                // are.
                List<Region> regionList = CachedData.RegionList.Where(region1 => region1.CountryFK == selectedCountry.Id).ToList();
                if (regionList != null)
                {
                    ObservableCollection<Region> regionObservableList = new ObservableCollection<Region>(regionList);
                    GenericUtil<Region>.LoadComboBoxCachedData(regionObservableList, regionComboBox.ComboBox);
                }
            }

            // Sort
            regionComboBox.ComboBox.Sort("Description", ListSortDirection.Ascending);

            // Set display member path according to setting
            regionComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Loads the SalesTax combo box data.
        /// </summary>
        private void LoadSalesTaxComboBoxesData()
        {
            // Sales tax boxes are data-grid style drop-downs, so their list and columns are set up
            // directly and not through the GenericUtil helper.
            IsProcessing = true;

            // Each of the four boxes gets its own list holding the same cached SalesTax objects.
            // Sharing a single list would give all four boxes WPF's one default view, together
            // with its sort descriptions.
            ObservableCollection<SalesTax> salesTax1List = new ObservableCollection<SalesTax>();
            ObservableCollection<SalesTax> salesTax2List = new ObservableCollection<SalesTax>();
            ObservableCollection<SalesTax> salesTax3List = new ObservableCollection<SalesTax>();
            ObservableCollection<SalesTax> salesTax4List = new ObservableCollection<SalesTax>();
            // Selections therefore stay reference-equal to cached objects, which lets the
            // SelectedItem bindings match values that come from the same cache.
            foreach (SalesTax salesTax in CachedData.SalesTaxList)
            {
                salesTax1List.Add(salesTax);
                salesTax2List.Add(salesTax);
                salesTax3List.Add(salesTax);
                salesTax4List.Add(salesTax);
            }
            salesTax1ComboBox.ItemsSource = salesTax1List;
            salesTax2ComboBox.ItemsSource = salesTax2List;
            salesTax3ComboBox.ItemsSource = salesTax3List;
            salesTax4ComboBox.ItemsSource = salesTax4List;

            // Sort
            salesTax1ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            // Set display member path according to setting
            salesTax1ComboBox.DisplayMemberPath = "Name";

            // Sort
            salesTax2ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            // Set display member path according to setting
            salesTax2ComboBox.DisplayMemberPath = "Name";

            // Sort
            salesTax3ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            // Set display member path according to setting
            salesTax3ComboBox.DisplayMemberPath = "Name";

            // Sort
            salesTax4ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            // Set display member path according to setting
            salesTax4ComboBox.DisplayMemberPath = "Name";

            // Clear data grid columns
            salesTax1ComboBox.Columns.Clear();
            // Columns are cleared before they are added, so running the loader again does not
            // duplicate the Name and Rate columns.
            salesTax2ComboBox.Columns.Clear();
            salesTax3ComboBox.Columns.Clear();
            salesTax4ComboBox.Columns.Clear();

            // Name goes at index 0 and Rate at index 1 in every box.
            int columnIndex = 0;

            // A WPF DataGrid column can belong to only one grid, which is why each of the four
            // boxes gets separate but identical column objects.
            LorraniaDataGridTextColumn SalesTaxNameColumn1 = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name")),
                ColumnMode = ColumnMode.Normal,
                Binding = new System.Windows.Data.Binding("Name"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            };

            LorraniaDataGridTextColumn SalesTaxNameColumn2 = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name")),
                ColumnMode = ColumnMode.Normal,
                Binding = new System.Windows.Data.Binding("Name"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            };

            LorraniaDataGridTextColumn SalesTaxNameColumn3 = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name")),
                ColumnMode = ColumnMode.Normal,
                Binding = new System.Windows.Data.Binding("Name"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            };

            LorraniaDataGridTextColumn SalesTaxNameColumn4 = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name")),
                ColumnMode = ColumnMode.Normal,
                Binding = new System.Windows.Data.Binding("Name"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            };

            salesTax1ComboBox.Columns.Insert(columnIndex, SalesTaxNameColumn1);
            salesTax2ComboBox.Columns.Insert(columnIndex, SalesTaxNameColumn2);
            salesTax3ComboBox.Columns.Insert(columnIndex, SalesTaxNameColumn3);
            salesTax4ComboBox.Columns.Insert(columnIndex, SalesTaxNameColumn4);

            columnIndex += 1;

            // The Rate column has the same settings as Name and is bound to SalesTax.Rate under
            // the localized "Rate" header.
            LorraniaDataGridTextColumn SalesTaxRateColumn1 = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Rate")),
                ColumnMode = ColumnMode.Normal,
                Binding = new System.Windows.Data.Binding("Rate"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            };

            LorraniaDataGridTextColumn SalesTaxRateColumn2 = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Rate")),
                ColumnMode = ColumnMode.Normal,
                Binding = new System.Windows.Data.Binding("Rate"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            };

            LorraniaDataGridTextColumn SalesTaxRateColumn3 = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Rate")),
                ColumnMode = ColumnMode.Normal,
                Binding = new System.Windows.Data.Binding("Rate"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            };

            LorraniaDataGridTextColumn SalesTaxRateColumn4 = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Rate")),
                ColumnMode = ColumnMode.Normal,
                Binding = new System.Windows.Data.Binding("Rate"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            };

            salesTax1ComboBox.Columns.Insert(columnIndex, SalesTaxRateColumn1);
            salesTax2ComboBox.Columns.Insert(columnIndex, SalesTaxRateColumn2);
            salesTax3ComboBox.Columns.Insert(columnIndex, SalesTaxRateColumn3);
            salesTax4ComboBox.Columns.Insert(columnIndex, SalesTaxRateColumn4);

            columnIndex += 1;

            IsProcessing = false;

        }

        /// <summary>
        /// Loads the SalesTax Type combo box data.
        /// </summary>
        private void LoadSalesTaxTypeComboBoxesData()
        {
            // Raised while loading, so that no type handler reacts to the lists being replaced.
            IsProcessing = true;

            // Set ItemsSource to null in order to load latest data.
            salesTax1TypeComboBox.ComboBox.ItemsSource = null;
            salesTax2TypeComboBox.ComboBox.ItemsSource = null;
            salesTax3TypeComboBox.ComboBox.ItemsSource = null;
            salesTax4TypeComboBox.ComboBox.ItemsSource = null;

            System.Windows.Controls.ComboBox[] comboBoxes = new System.Windows.Controls.ComboBox[] 
            { 
                salesTax1TypeComboBox.ComboBox, 
                salesTax2TypeComboBox.ComboBox, 
                salesTax3TypeComboBox.ComboBox, 
                salesTax4TypeComboBox.ComboBox 
            };
            // A single call loads SalesTaxTypeList into all four type boxes, passed as an array.
            GenericUtil<SalesTaxType>.LoadComboBoxCachedData(CachedData.SalesTaxTypeList, comboBoxes);

            // Sort
            salesTax1TypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            // Set display member path according to setting
            salesTax1TypeComboBox.DisplayMemberPath = "Description";

            // Sort
            salesTax2TypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            // Set display member path according to setting
            salesTax2TypeComboBox.DisplayMemberPath = "Description";

            // Sort
            salesTax3TypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            // Set display member path according to setting
            salesTax3TypeComboBox.DisplayMemberPath = "Description";

            // Sort
            salesTax4TypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            // Set display member path according to setting
            salesTax4TypeComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }
        #endregion
        #region Set Data

        /// <summary>
        /// Runs when a new address is created. It starts from an empty Address and attaches the
        /// owning party if there is one.
        /// </summary>
        protected override void CreateData()
        {
            Address = new Address();

            if (_party != null)
            {
                // The party is looked up by Id in the cache, so the address refers to the cached
                // instance. If the Id is not cached, Party stays null.
                Address.Party = CachedData.PartyList.Where(p => p.Id == _party.Id).FirstOrDefault();
            }
        }

        #endregion
        #region Set Binding

        /// <summary>
        /// Bindings give only a path, so each one resolves against the control's data context. The
        /// country binding is applied first, with IsProcessing set to false.
        /// </summary>
        protected override void SetBinding()
        {
            // With the flag false, setting the country through the binding can run
            // CountryComboBox_Changed. That reloads the state and region lists for that country
            // before their own bindings are applied below.
            IsProcessing = false;            
            countryComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "Country");
            // Every binding after this point is applied with the flag set to true, so their
            // initial values do not run the change handlers.
            IsProcessing = true;  
            addressTypeComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "AddressType");    
            nameTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Name");
            address1TextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Address1");
            address2TextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Address2");
            addressAltTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "AddressAlt");
            cityTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "City");
            stateComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "State");
            zipCodeTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "ZipCode");            
            regionComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "Region");

            // The numbering is offset: box 1 binds SalesTax, box 2 binds SalesTax1, and so on up
            // to box 4 binding SalesTax3. The type boxes below follow the same pattern.
            salesTax1ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "SalesTax");
            salesTax2ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "SalesTax1");
            salesTax3ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "SalesTax2");
            salesTax4ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "SalesTax3");

            salesTax1TypeComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "SalesTaxType");            
            salesTax2TypeComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "SalesTaxType1");            
            salesTax3TypeComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "SalesTaxType2");            
            salesTax4TypeComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "SalesTaxType3");

            // The checkbox is bound to DefaultShipping and is shown or hidden according to the
            // address type.
            defaultCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "DefaultShipping");
        }

        #endregion
        #region Specific Control Handler

        /// <summary>
        /// Sets defaults for a new address. The address type is set with handlers blocked, and the
        /// country is set with handlers active so that the country's lists load.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;
            // Address type code "003" is chosen while IsProcessing is true, so
            // AddressTypeComboBox_Changed does not run for this default.
            addressTypeComboBox.ComboBox.SelectedItem = CachedData.AddressTypeList.Where(at => at.Code == "003").FirstOrDefault();
            defaultCheckBox.IsChecked = false;
            IsProcessing = false;

            // Set after the flag is cleared, so CountryComboBox_Changed reloads the state and
            // region lists for the cached "US" country.
            countryComboBox.ComboBox.SelectedItem = CachedData.CountryList.Where(w => w.Code == "US").FirstOrDefault();  

            SetControlsRequiredStatus();

            nameTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Marks State and Zip as required only for countries with codes US, GB or CA. Any other
        /// selected code clears both marks, and with no country selected the marks keep their
        /// previous values.
        /// </summary>
        private void SetControlsRequiredStatus()
        {
            Country selectedCountry = countryComboBox.ComboBox.SelectedItem as Country;

            if (selectedCountry != null)
            {
                if (selectedCountry.Code.Equals("US") || selectedCountry.Code.Equals("GB") || selectedCountry.Code.Equals("CA"))
                {
                    // Required holds the strings "True" or "False". ValidateSaveData compares
                    // against "True" to decide whether to enforce these fields.
                    stateComboBox.Required = "True";
                    zipCodeTextBox.Required = "True";
                }
                else
                {
                    stateComboBox.Required = "False";
                    zipCodeTextBox.Required = "False";
                }
            }
        }

        /// <summary>
        /// Reset is enabled only when an existing record is being edited. For a new address it
        /// stays off.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (!IsEdit)
            {
                resetButton.IsEnabled = false;
            }
            else
            {
                resetButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Produces the object to edit. An unsaved address is copied into a new Address, a saved
        /// one is reloaded by Id through the manager, and anything else gives null.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;
            Address existAddress = existData as Address;
            if (existAddress != null)
            {
                // An unsaved address cannot be fetched by Id, so its current values are copied
                // from the object that was passed in.
                if (existAddress.IsNew)
                {
                    Address address = new Address();
                    address.CopyFrom(existData);
                    data = address;
                }
                else
                {
                    if (_addressManager != null)
                    {
                        // A saved address is read again through the manager, so the dialog edits
                        // freshly loaded data and not the caller's instance.
                        data = _addressManager.FindById(existAddress.Id);
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Adjusts the controls once an existing address is loaded and its address type is bound.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // The "001" type matches the branch in AddressTypeComboBox_Changed: the default
            // checkbox is unchecked and hidden for it.
            if ((addressTypeComboBox.ComboBox.SelectedItem as AddressType).Code == "001")
            {
                defaultCheckBox.IsChecked = false;
                defaultCheckBox.Visibility = System.Windows.Visibility.Collapsed;
            }

            // A DefaultShipping value of null shows as an indeterminate checkbox, so it is turned
            // into an explicit false.
            if (!defaultCheckBox.IsChecked.HasValue)
            {
                defaultCheckBox.IsChecked = false;
            }

            // Required marks follow the bound country, because binding is done with IsProcessing
            // set and the country handler does not apply them.
            SetControlsRequiredStatus();

            nameTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        protected override bool ValidateSaveData()
        {
            AddressType selectedtType = addressTypeComboBox.ComboBox.SelectedItem as AddressType;

            if (selectedtType == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("AddressMaintenance", "NoAddressTypeSelectedDialogMessage"));

                addressTypeComboBox.Focus();

                // Clearing the flag here means a copy requested through the menu item does not
                // carry over into a later plain save.
                _copyAddress = false;

                return false;
            }

            // Only exactly empty text fails. A name made of spaces passes.
            if (nameTextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));

                nameTextBox.Focus();

                _copyAddress = false;
                
                return false;
            }

            if (address1TextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("AddressMaintenance", "NoAddressDialogMessage"));

                address1TextBox.Focus();

                _copyAddress = false;

                return false;
            }

            if (cityTextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("AddressMaintenance", "NoCityDialogMessage"));

                cityTextBox.Focus();

                _copyAddress = false;

                return false;
            }

            // State is enforced only when SetControlsRequiredStatus marked it, which happens for
            // US, GB and CA.
            if (this.stateComboBox.Required.Equals("True") && this.stateComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("AddressMaintenance", "NoStateDialogMessage"));

                stateComboBox.Focus();
                
                _copyAddress = false;

                return false;
            }

            // Zip is enforced under the same country rule as State.
            if (this.zipCodeTextBox.Required.Equals("True") && zipCodeTextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("AddressMaintenance", "NoZipCodeDialogMessage"));

                zipCodeTextBox.Focus();

                _copyAddress = false;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies a pending copy request after validation has passed. The working data is replaced
        /// by a new Address built with CopyWithOutPKFrom from the edited one.
        /// </summary>
        protected override void CorrectSaveData()
        {
            if (_copyAddress)
            {
                Address address = new Address();
                address.CopyWithOutPKFrom(Address);
                Address = address;
                // The flag is cleared, so the next save works on the current address as normal.
                _copyAddress = false;
            }
        }

        #endregion
        #endregion

        #region Event Handlers

        /// <summary>
        /// Reacts only to user changes, because IsProcessing blocks it during loading and binding.
        /// Type "001" disables the tax information group and hides the default checkbox, and any
        /// other type enables both.
        /// </summary>
        private void AddressTypeComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing == false)
            {
                AddressType addressType = addressTypeComboBox.ComboBox.SelectedItem as AddressType;

                if (addressType != null)
                {
                    if (addressType.Code != "001")
                    {
                        taxInformationGroupBox.IsEnabled = true;
                        defaultCheckBox.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        taxInformationGroupBox.IsEnabled = false;
                        // The checkbox is unchecked before it is hidden, so a hidden
                        // DefaultShipping flag cannot stay true.
                        defaultCheckBox.IsChecked = false;
                        defaultCheckBox.Visibility = System.Windows.Visibility.Collapsed;
                    }

                    // Tells the base class that the data changed. This runs only when a type is
                    // actually selected.
                    ChangeEditStatus();
                }
            }
        }

        /// <summary>
        /// Rebuilds the state and region lists for the new country, then decides which state to
        /// keep while handlers are blocked.
        /// </summary>
        private void CountryComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing == false)
            {
                LoadStateComboBoxData();
                LoadRegionComboBoxData();

                Country selectedCountry = countryComboBox.ComboBox.SelectedItem as Country;

                // Blocks the state handler, so the selections made below do not overwrite _state
                // or set the country again.
                IsProcessing = true;

                if (_state != null && selectedCountry != null)
                {
                    // Example: the user picks a US state, so StateComboBox_Changed selects US, and
                    // this branch selects the remembered state again from the rebuilt list. For a
                    // country outside AU, CA and US, the state is cleared.
                    switch (selectedCountry.Code)
                    {
                        case "AU":
                        case "CA":
                        case "US":
                            // This works because the rebuilt list holds the same cached State
                            // objects that _state refers to.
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

                // A region always belongs to a single country, so it is cleared whenever the
                // country changes.
                regionComboBox.ComboBox.SelectedIndex = -1;

                IsProcessing = false;

                // Required marks are updated only after the lists and selections are settled.
                SetControlsRequiredStatus();

                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Records the user's state choice and moves the country selection to match it.
        /// </summary>
        private void StateComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing == false)
            {
                _state = stateComboBox.ComboBox.SelectedItem as State;

                if (_state != null)
                {
                    // The country is matched by code in the cache. Selecting it can run
                    // CountryComboBox_Changed, which rebuilds the lists and reselects _state.
                    this.countryComboBox.ComboBox.SelectedItem = CachedData.CountryList.Where(c => c.Code == _state.Country.Code).FirstOrDefault();
                }

                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Saves the edited values as a separate new address. The flag is consumed either by a
        /// validation failure or by CorrectSaveData during this Save.
        /// </summary>
        private void CreateNewAddressMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            _copyAddress = true;
            Save();
        }

        #endregion
    }
}
