/*
 * Dialog for adding or editing an ItemVendor record that links an item to a party. The base
 * maintenance control runs the overrides here: CreateData or GetData supply the record, SetBinding
 * sets the radio buttons and binds the fields, ValidateSaveData checks it and CorrectSaveData
 * writes the radio state back before saving. The record itself is stored in the base WorkingData
 * and reached through the ItemVendor property. The customer and vendor radio handlers refill the
 * one shared party combo box from the cached division party list.
 */
using System.Windows;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services;
using Lorrania.Resources;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Services.Cache;

namespace Lorrania.Client.Search
{
    /// <summary>
    /// Interaction logic for ItemPartyMaintenance.xaml
    /// </summary>
    public partial class ItemPartyMaintenance : Lorrania.Client.Controls.LorraniaMaintenanceDialogUserControl
    {
        #region === Private Variable ===
        /// <summary>
        /// Filled in Initialize; GetData uses it only when it is non-null, to reload an existing
        /// record by Id.
        /// </summary>
        IItemVendorManager _itemVendorManager;
        /// <summary>
        /// Item whose base prices CorrectSaveData copies into the record when the copy-price box is
        /// checked.
        /// </summary>
        Item _item;
        /// <summary>
        /// Picks the default radio button for new records; a null type means customer.
        /// </summary>
        ItemType _itemType;
        #endregion

        #region === Public Properties ===
        /// <summary>
        /// Typed view of WorkingData, null when the working object is not an ItemVendor;
        /// CorrectSaveData uses the setter to swap in the price-copied record.
        /// </summary>
        public ItemVendor ItemVendor
        {
            get
            {
                return WorkingData as ItemVendor;
            }
            set
            {
                WorkingData = value;
            }
        }
        #endregion

        #region === Constructor ===
        public ItemPartyMaintenance(ItemVendor currentItemVendor, ItemType type, Item item)
        {
            EditData = currentItemVendor;
            _itemType = type;
            _item = item;
            InitializeComponent();
        }
        #endregion

        #region === Public Methods ===
        public override void Initialize()
        {
            // The manager is set before base initialization runs, so GetData can use it for
            // existing records.
            _itemVendorManager =
                ManagerFactory.GetInstance().GetManager<IItemVendorManager>();
            base.Initialize();
        }
        #endregion

        #region === Private Methods ===
        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }
        /// <summary>
        /// Load Party combobox data
        /// </summary>
        private void LoadPartyComboBoxData()
        {
            IsProcessing = true;
            // Loads the customer-side entries of the cached division parties into the combo box.
            // Any earlier list is replaced, because the vendor loader fills the same box.
            GenericUtil<Party>.LoadCustomerComboBoxCachedData(
             CachedData.PartyFromCurrentDivisionList,
             partyComboBox.ComboBox);

            // Sorting
            partyComboBox.ComboBox.Items.SortDescriptions.Add(
               new System.ComponentModel.SortDescription("Name",
                   System.ComponentModel.ListSortDirection.Ascending));
            // Set display member path
            partyComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }
        private void LoadVendorComboBoxData()
        {
            IsProcessing = true;
            // Same cached source as the customer loader, but loads the vendor-side entries into
            // the same combo box.
            GenericUtil<Party>.LoadVendorComboBoxCachedData(
             CachedData.PartyFromCurrentDivisionList,
             partyComboBox.ComboBox);

            // Sorting
            partyComboBox.ComboBox.Items.SortDescriptions.Add(
               new System.ComponentModel.SortDescription("Name",
                   System.ComponentModel.ListSortDirection.Ascending));
            // Set display member path
            partyComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }
        /// <summary>
        /// Create Related Data
        /// </summary>
        protected override void CreateData()
        {
            // Flags start as false rather than null, which matches what CorrectOpenData does to
            // opened records.
            ItemVendor = new ItemVendor();
            ItemVendor.Customer = false;
            ItemVendor.Vendor = false;
            ItemVendor.ItemVendorPrimary = false;
            ItemVendor.OutsideProcessing = false;
        }
        /// <summary>
        /// Set Controls Bindings
        /// </summary>
        protected override void SetBinding()
        {
            // Existing records show their stored flags. New records default by item type: codes
            // "006" and "001" select customer and any other code selects vendor. No list load is
            // made in those branches, so the party list depends on the Checked handlers below.
            if (!ItemVendor.IsNew)
            {
                this.customerRadioButton.IsChecked = ItemVendor.Customer;
                this.vendorRadioButton.IsChecked = ItemVendor.Vendor;
            }
            else
            {
                if (_itemType != null)
                {
                    switch (_itemType.Code)
                    {
                        case "006":
                        case "001":
                            this.customerRadioButton.IsChecked = true;
                            break;
                        default:
                            this.vendorRadioButton.IsChecked = true;
                            break;
                    }
                }
                else
                {
                    // With no item type, customer is chosen and the party list is loaded here
                    // directly.
                    this.customerRadioButton.IsChecked = true;

                    LoadPartyComboBoxData();
                }
            }

            // Paths have no explicit Source, so they resolve against each control's inherited
            // DataContext.
            partyComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty,
                "Party");
            partyPartNumberTextBox.SetBinding(TextBox.TextProperty,
                "VendorPartNumber");
            serialNumberTextBox.SetBinding(TextBox.TextProperty,
                "SerialNumber");
            commentTextBox.SetBinding(TextBox.TextProperty,
                "Comment");
            goodUntilDatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty,
                "GoodUntil");
            itemPartyPrimaryCheckBox.SetBinding(CheckBox.IsCheckedProperty,
                "ItemVendorPrimary");
            outsideProcessingCheckBox.SetBinding(CheckBox.IsCheckedProperty,
              "OutsideProcessing");
        }
        /// <summary>
        /// Set Controls For Create New
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;

            // Selects the first party when any exist; -1 clears the selection, which
            // ValidateSaveData then rejects.
            int sel = -1;
            if (partyComboBox.ComboBox.Items.Count > 0)
                sel = 0;
            partyComboBox.ComboBox.SelectedIndex = sel;

            IsProcessing = false;

            // Focus
            partyComboBox.Focus();

            // The copy-price option is cleared every time the dialog opens, whether for a new or
            // an existing record.
            this.copyBasePriceCheckBox.IsChecked = false;   
            base.SetupControlsForCreateNew();
        }
        /// <summary>
        /// Set Main Buttons Status
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Save and reset are enabled only while IsEdit is true.
            if (!IsEdit)
            {
                this.saveButton.IsEnabled = false;
                this.resetButton.IsEnabled = false;
            }
            else
            {
                this.saveButton.IsEnabled = true;
                this.resetButton.IsEnabled = true;
            }
        }
        /// <summary>
        /// Get Data
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Stays null when existData is not an ItemVendor, or when it is an existing record and
            // no manager is available.
            BusinessEntityBase _backupData = null;

            ItemVendor _currentData = 
                existData as ItemVendor;

            if (_currentData != null)
            {
                // A new record is not in the store yet, so its backup is an in-memory copy that
                // includes children. An existing record is fetched again by Id.
                if (_currentData.IsNew)
                {
                    ItemVendor _itemVendor = new ItemVendor();
                    // Make a copy of existing data
                    _itemVendor.CopyIncludeChildrenFrom(_currentData);

                    _backupData = _itemVendor;
                }

                else if (_itemVendorManager != null)
                {
                    _backupData = _itemVendorManager.FindById(_currentData.Id);
                }
            }

            return _backupData;
        }
        /// <summary>
        /// Correct Open Data.
        /// </summary>
        protected override void CorrectOpenData()
        {
            // Replaces null flags with false so the bound check boxes and radio buttons get
            // definite values.
            if (ItemVendor.Customer == null)
                ItemVendor.Customer = false;

            if (ItemVendor.ItemVendorPrimary == null)
                ItemVendor.ItemVendorPrimary = false;

            if (ItemVendor.OutsideProcessing == null)
                ItemVendor.OutsideProcessing = false;
        }
        /// <summary>
        /// Set Controls For Open Exist
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // Focus
            this.partyComboBox.ComboBox.Focus();
            this.copyBasePriceCheckBox.IsChecked = false;   

            base.SetupControlsForOpenExist();
        }
        protected override bool ValidateSaveData()
        {
            // Blocks saving with a warning and returns focus to the combo box when no party is
            // selected.
            if (partyComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(
                    LorraniaGUILanguage.GetGUIText("Common", "NoCustomerSelectedDialogMessage"));
                partyComboBox.Focus();
                return false;
            }

            return true;
        }
        protected override void CorrectSaveData()
        {
            // A null IsChecked, the indeterminate state, is saved as false.
            ItemVendor.Customer = customerRadioButton.IsChecked.HasValue ? customerRadioButton.IsChecked.Value : false;
            ItemVendor.Vendor = vendorRadioButton.IsChecked.HasValue ? vendorRadioButton.IsChecked.Value : false;

            // When the box is checked, CopyfromItem's result replaces the working record, so the
            // save goes ahead with that returned object.
            if (copyBasePriceCheckBox.IsChecked.Value)
            {
                ItemVendor = ItemVerdorCopyPrices.CopyfromItem(_item, ItemVendor);
            }
        }
        #endregion

        private void CustomerRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Reloads the party list with customers whenever the customer option becomes checked.
            LoadPartyComboBoxData();
        }

        private void VendorRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Reloads the party list with vendors whenever the vendor option becomes checked.
            LoadVendorComboBoxData();
        }
    }
}
