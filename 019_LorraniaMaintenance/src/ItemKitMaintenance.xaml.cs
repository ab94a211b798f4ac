/*
 * Edits one component row of a kit item. The constructor stores the row, the parent kit and the
 * kit's existing rows. Initialize gets the item and item-kit managers. The overrides then bind
 * quantity and the optional and substitutable flags, build new rows and load existing ones. The
 * component is chosen by typing a part number or through the advanced search dialog. Either way
 * the choice must pass ValidateItem before it is set and ChangeEditStatus is called.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
    public partial class ItemKitMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Private Data

        private IItemManager _itemManager;
        private IItemKitManager _itemKitManager;
        /// <summary>
        /// The kit item the row belongs to. Its Id is reloaded into each new row and its part
        /// number is shown in kitTextBox.
        /// </summary>
        private Item _kit;
        /// <summary>
        /// The kit's current rows; only ValidateItem reads it, to reject a component already
        /// present.
        /// </summary>
        private ObservableCollection<ItemKit> _kitCollection;
        #endregion

        #region Private Properties

        /// <summary>
        /// Typed view over WorkingData; null when WorkingData holds something other than an
        /// ItemKit.
        /// </summary>
        private ItemKit ItemKit
        {
            get { return WorkingData as ItemKit; }
            set { WorkingData = value; }
        }
        #endregion

        #region Public Methods

        public ItemKitMaintenance(ItemKit currentItemKit, Item kit, ObservableCollection<ItemKit> kitCollection)
        {
            EditData = currentItemKit;
            _kit = kit;
            _kitCollection = kitCollection;
            InitializeComponent();
        }

        #endregion

        #region Implementation

        public override void Initialize()
        {
            // Both managers are set here, before base.Initialize. The lookups, CreateData and
            // GetData call them.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _itemKitManager = ManagerFactory.GetInstance().GetManager<IItemKitManager>();
            base.Initialize();
        }

        protected override void SetBinding()
        {
            quantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ComponentQuantity");
            optionalCheckBox.SetBinding(CheckBox.IsCheckedProperty, "ComponentOptional");
            substitutableCheckBox.SetBinding(CheckBox.IsCheckedProperty, "ComponentSubstitutable");

            // A direct text assignment rather than a binding, so it shows _kit whatever the data
            // context is.
            kitTextBox.Text = _kit.PartNumber;
        }

        protected override void CreateData()
        {
            // A new row starts with quantity 1 and both flags off. Its Kit is reloaded by Id
            // rather than taken from _kit.
            ItemKit = new ItemKit();
            ItemKit.Kit = _itemManager.FindById(_kit.Id);
            ItemKit.ComponentQuantity = 1;
            ItemKit.ComponentOptional = false;
            ItemKit.ComponentSubstitutable = false;
        }

        protected override void SetupControlsForCreateNew()
        {
            searchPartNumberTextBox.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset and Save are enabled exactly when IsEdit is true.
            if (!IsEdit)
            {
                resetButton.IsEnabled = false;
                saveButton.IsEnabled = false;
            }
            else
            {
                resetButton.IsEnabled = true;
                saveButton.IsEnabled = true;
            }
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Returns null when existData is not an ItemKit, or when an existing row is asked for
            // before _itemKitManager is set.
            BusinessEntityBase data = null;

            var currentOperator = existData as ItemKit;

            if (currentOperator != null)
            {
                if (currentOperator.IsNew)
                {
                    // An unsaved row is copied, with its children, into a new instance. The dialog
                    // therefore edits a separate object from the one passed in.
                    var dialogData = new ItemKit();
                    dialogData.CopyIncludeChildrenFrom(currentOperator);
                    data = dialogData;
                }
                else
                {
                    // A saved row is reloaded from the manager by Id.
                    if (_itemKitManager != null)
                        data = _itemKitManager.FindById(currentOperator.Id);
                }
            }

            return data;
        }

        protected override void SetupControlsForOpenExist()
        {
            searchPartNumberTextBox.Text = ItemKit.Component.PartNumber;
            base.SetupControlsForOpenExist();
        }

        protected override bool ValidateSaveData()
        {
            // The quantity is converted to an integer. A fractional value that rounds to 0, such
            // as 0.4, is rejected like a blank one.
            if (quantityTextBox.Value == null || Convert.ToInt32(quantityTextBox.Value) == 0)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "QuantityBlankValidationDialogMessage"));
                quantityTextBox.Focus();
                return false;
            }

            // Checked after quantity, so only the quantity warning shows when both are missing.
            if (ItemKit.Component == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("ItemKitMaintenance", "NoComponentalidationDialogMessage"));
                searchPartNumberTextBox.Focus();
                return false;
            }

            return true;
        }

        private void SearchPartNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Only the Return key with non-blank text triggers a lookup.
                if (searchPartNumberTextBox.Text.Trim().Length > 0)
                {
                    Item item = null;
                    // ItemIncludeAllDivisions picks the scope: any division, or only the user's
                    // current division.
                    if (ItemIncludeAllDivisions)
                        item = _itemManager.FindByPartNumber(searchPartNumberTextBox.Text.Trim());
                    else
                        item = _itemManager.FindByPartNumberAndDivisionId(searchPartNumberTextBox.Text.Trim(), UserContext.CurrentDivision.Id);

                    if (item == null)
                    {
                        // When there is no exact match, the advanced search dialog opens with the
                        // typed text.
                        SearchItemButton_Click(null, null);
                    }
                    else
                    {
                        if (ValidateItem(item))
                        {
                            // The component is reloaded by Id rather than taken from the search
                            // result.
                            ItemKit.Component = _itemManager.FindById(item.Id);
                            ChangeEditStatus();
                        }
                    }
                }
            }
        }

        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            // The search settings are copied into locals and passed by ref. They are written back
            // only when the returned item passes ValidateItem, so a cancelled or rejected search
            // leaves them unchanged.
            var result = 0;
            var itemSearchBy = ItemSearchBy;
            var itemSearchAt = ItemSearchAt;
            var partNumber = searchPartNumberTextBox.Text.Trim();
            var itemIncludeArchive = ItemIncludeArchive;
            var itemIncludeAllDivisions = ItemIncludeAllDivisions;

            Item item = null;
            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref result, ref itemSearchBy, ref itemSearchAt, ref partNumber, ref itemIncludeArchive, ref item, ref itemIncludeAllDivisions, false);

            if (item != null)
            {
                if (ValidateItem(item))
                {
                    ItemSearchBy = itemSearchBy;
                    ItemSearchAt = itemSearchAt;
                    ItemIncludeArchive = itemIncludeArchive;
                    ItemIncludeAllDivisions = itemIncludeAllDivisions;
                    ItemKit.Component = _itemManager.FindById(item.Id);
                    // The box is refreshed because the dialog may return an item other than the
                    // one typed.
                    searchPartNumberTextBox.Text = item.PartNumber;
                    ChangeEditStatus();
                }
            }
        }

        private bool ValidateItem(Item item)
        {
            // Items with ItemTypeFK 6 are refused before the duplicate check.
            if (item.ItemTypeFK == 6)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemKitMaintenance", "AddingAnotherKitMessage"));
                return false;
            }

            // A row counts as a duplicate when its ComponentFK equals the chosen item's Id.
            var kit = _kitCollection.Where(kc => kc.ComponentFK == item.Id).FirstOrDefault();
            if (kit == null)
            {
                return true;
            }
            else
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemKitMaintenance", "DuplicateItemDialogMessage"));
                // Only the duplicate case clears the search text; the type-6 case leaves it.
                searchPartNumberTextBox.Text = string.Empty;
                searchPartNumberTextBox.Focus();
                return false;
            }
        }

        #endregion
    }
}
