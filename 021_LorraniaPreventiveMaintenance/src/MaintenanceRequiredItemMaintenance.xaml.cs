/*
 * Edits one required item of a machine maintenance record (part, supplier, name, notes, quantities
 * and prices) as a dialog built on LorraniaMaintenanceDialogUserControl, by overriding its hooks
 * for setup, binding, loading, validation and saving. The record is reached through WorkingData,
 * and the controls are bound to its properties by path. The IsProcessing flag is shared by every
 * value-changed handler and the item search, so that values set by code do not set off further
 * recalculation. _item holds a separately loaded Item whose GetPrice fills the unit price whenever
 * a quantity changes. The extended price is quantity times unit price, using the actual quantity
 * when that field is shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

using Lorrania.Client.UIManager;
using Lorrania.Client.Util;

namespace Lorrania.PreventiveMaintenance
{
    /// <summary>
    /// Interaction logic for MaintenanceRequiredItemMaintenance.xaml
    /// </summary>
    public partial class MaintenanceRequiredItemMaintenance : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Resolved from ManagerFactory in Initialize and used by the item search to reload items
        /// by Id.
        /// </summary>
        private IItemManager _itemManager;
        /// <summary>
        /// Resolved in Initialize; GetData reloads existing records through it and skips the lookup
        /// while it is null.
        /// </summary>
        private IMachineMaintenanceRequiredItemManager _machineMaintenanceRequiredItemManager;
        /// <summary>
        /// Item used for price lookups; it stays null until the edited record has an item or the
        /// user picks one through the search.
        /// </summary>
        private Item _item;

        /// <summary>
        /// When true, the actual quantity field is visible and it, not the planned quantity, drives
        /// the extended price.
        /// </summary>
        private bool _showActualQuantity;

        /// <summary>
        /// Typed view of WorkingData; it yields null when WorkingData holds some other type.
        /// </summary>
        private MachineMaintenanceRequiredItem MachineMaintenanceRequiredItem
        {
            get { return WorkingData as MachineMaintenanceRequiredItem; }
            set { WorkingData = value; }
        }

        public MaintenanceRequiredItemMaintenance(MachineMaintenanceRequiredItem currentMachineMaintenanceRequiredItem,
            bool showActualQuantity)
        {
            EditData = currentMachineMaintenanceRequiredItem;
            _showActualQuantity = showActualQuantity;

            // A new Item is filled from the record's item so pricing works at once for an existing
            // record with a part.
            if (currentMachineMaintenanceRequiredItem != null && currentMachineMaintenanceRequiredItem.Item != null)
            {
                _item = new Item();
                _item.CopyIncludeChildrenFrom(currentMachineMaintenanceRequiredItem.Item);
            }

            InitializeComponent();
        }

        public override void Initialize()
        {
            // Managers are resolved here rather than in the constructor; until this runs both
            // fields are null.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _machineMaintenanceRequiredItemManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceRequiredItemManager>();
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadSupplierComboBoxData();
            base.LoadControlsData();
        }

        private void LoadSupplierComboBoxData()
        {
            // Raised while the combo box is filled so value-changed handlers return early.
            IsProcessing = true;

            GenericUtil<Party>.LoadSupplierComboBoxCachedData(Lorrania.Services.Cache.CachedData.PartyFromCurrentDivisionList, 
                new ComboBox[] { supplierComboBox.ComboBox });
            // Suppliers are sorted by Name ascending and show their Name, which matches the Party
            // binding on SelectedItem.
            supplierComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name",
                System.ComponentModel.ListSortDirection.Ascending));
            supplierComboBox.ComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        protected override void SetControlsStatus()
        {
            if (_showActualQuantity)
            {
                actualQuantityTextBox.Visibility = Visibility.Visible;
                actualQuantityLabel.Visibility = Visibility.Visible;
            }
            else
            {
                actualQuantityTextBox.Visibility = Visibility.Collapsed;
                actualQuantityLabel.Visibility = Visibility.Collapsed;
            }
            
            // License
            if (UserContext.Project != 1)
            {
                searchItemButton.IsEnabled = (LicenseMaintenance.LIC_MAINTENANCE_ADDED_INVENTORY > 0);
            }
        }

        protected override void CreateData()
        {
            MachineMaintenanceRequiredItem = new MachineMaintenanceRequiredItem();
        }

        protected override void SetBinding()
        {
            // Paths resolve against the controls' data context; "Item.PartNumber" reads through
            // the record's Item, so it shows nothing while Item is null.
            actualQuantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ActualQuantity");
            extendedPriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ExtendedPrice");
            nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Name");
            notesTextBox.SetBinding(TextBox.TextProperty, "Notes");
            partNumberTextBox.SetBinding(TextBox.TextProperty, "Item.PartNumber");
            supplierComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Party");
            quantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Quantity");
            unitPriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "UnitPrice");
        }

        protected override void SetupControlsForCreateNew()
        {
            nameTextBox.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is only offered when an existing record is being edited.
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
        /// Gives the dialog its working copy: a new record is copied into a fresh instance, and a
        /// saved one is reloaded by Id from the manager. Null is returned if existData is not a
        /// MachineMaintenanceRequiredItem or the manager is not yet resolved.
        /// </summary>
        protected override Lorrania.BusinessObjects.BusinessEntityBase GetData(Lorrania.BusinessObjects.BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;

            MachineMaintenanceRequiredItem currentData = existData as MachineMaintenanceRequiredItem;
            if (currentData != null)
            {
                if (currentData.IsNew)
                {
                    MachineMaintenanceRequiredItem newData = new MachineMaintenanceRequiredItem();
                    newData.CopyIncludeChildrenFrom(currentData);
                    data = newData;
                }
                else
                {
                    if (_machineMaintenanceRequiredItemManager != null)
                    {
                        data = _machineMaintenanceRequiredItemManager.FindById(currentData.Id);
                    }
                }
            }

            return data;
        }

        protected override void SetupControlsForOpenExist()
        {
            supplierComboBox.Focus();
            base.SetupControlsForOpenExist();
        }

        protected override bool ValidateSaveData()
        {
            // Checks run in order: a blank name is reported first, then a missing quantity. Each
            // failure warns, focuses the field and blocks the save. The unit price may be left
            // empty.
            if (nameTextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                nameTextBox.Focus();

                return false;
            }

            if (quantityTextBox.Value == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "QuantityBlankValidationDialogMessage"));
                quantityTextBox.Focus();

                return false;
            }

            return true;
        }

        protected override void CorrectSaveData()
        {
            // Recomputes the extended price just before saving, for example actual quantity 3 at
            // unit price 2.50 gives 7.50. If the actual quantity is shown but empty, the planned
            // quantity is used instead.
            if (_showActualQuantity && actualQuantityTextBox.Value != null && unitPriceTextBox.Value != null)
            {
                extendedPriceTextBox.Value = Convert.ToDecimal(actualQuantityTextBox.Value) *
                    Convert.ToDecimal(unitPriceTextBox.Value);
            }
            else if (quantityTextBox.Value != null && unitPriceTextBox.Value != null)
            {
                extendedPriceTextBox.Value = Convert.ToDecimal(quantityTextBox.Value) *
                    Convert.ToDecimal(unitPriceTextBox.Value);
            }
            else
            {
                // Any missing factor leaves an extended price of zero.
                extendedPriceTextBox.Value = 0d;
            }
            base.CorrectSaveData();
        }

        /// <summary>
        /// Only the quantity that is currently in use counts here: with the actual field shown, an
        /// empty actual quantity gives zero even when a planned quantity exists.
        /// </summary>
        private void UnitPriceTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;

            if (_showActualQuantity && actualQuantityTextBox.Value != null && unitPriceTextBox.Value != null)
            {
                extendedPriceTextBox.Value = Convert.ToDecimal(actualQuantityTextBox.Value) *
                   Convert.ToDecimal(unitPriceTextBox.Value);
            }
            else if (!_showActualQuantity && quantityTextBox.Value != null && unitPriceTextBox.Value != null)
            {
                extendedPriceTextBox.Value = Convert.ToDecimal(quantityTextBox.Value) *
                   Convert.ToDecimal(unitPriceTextBox.Value);
            }
            else
            {
                extendedPriceTextBox.Value = 0d;
            }

            IsProcessing = false;
            // Called after the flag is cleared so the dialog records that the user edited it.
            ChangeEditStatus();
        }

        private void ActualQuantityTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;

            // When an item is known, the unit price is replaced by the item's price for this
            // quantity, overwriting any price the user typed. The cast expects Value to hold a
            // decimal.
            if (_item != null && actualQuantityTextBox.Value != null)
            {
                unitPriceTextBox.Value = _item.GetPrice((Decimal)actualQuantityTextBox.Value);
            }

            // There is no fallback branch, so the previous extended price stays if either value is
            // empty.
            if (actualQuantityTextBox.Value != null && unitPriceTextBox.Value != null)
            {
                extendedPriceTextBox.Value = Convert.ToDecimal(actualQuantityTextBox.Value) *
                   Convert.ToDecimal(unitPriceTextBox.Value);
            }
            
            IsProcessing = false;
            ChangeEditStatus();
        }

        private void QuantityTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;

            // Same price lookup as for the actual quantity. The extended price is only recomputed
            // when the actual field is hidden, because otherwise the actual quantity governs it.
            if (_item != null && quantityTextBox.Value != null)
            {
                unitPriceTextBox.Value = _item.GetPrice((Decimal)quantityTextBox.Value);
            }

            if (!_showActualQuantity && quantityTextBox.Value != null && unitPriceTextBox.Value != null)
            {
                extendedPriceTextBox.Value = Convert.ToDecimal(quantityTextBox.Value) *
                   Convert.ToDecimal(unitPriceTextBox.Value);
            }

            IsProcessing = false;
            ChangeEditStatus();
        }

        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            // The search dialog starts from the last search settings and the typed part number,
            // and returns the user's choices through the ref arguments.
            int itemSearchType = ItemSearchType;
            int itemSearchBy = ItemSearchBy;
            int itemSearchAt = ItemSearchAt;
            string itemSearchPattern = partNumberTextBox.Text.Trim();
            bool includeArchivedItem = ItemIncludeArchive;
            bool includeAllDivisionItem = ItemIncludeAllDivisions;
            Item resultItem = null;
            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy,
                ref itemSearchAt, ref itemSearchPattern, ref includeArchivedItem, ref resultItem, ref includeAllDivisionItem, false);
            if (resultItem != null)
            {
                // The chosen item is reloaded by Id and copied into _item, which is created first
                // if none exists yet.
                resultItem = _itemManager.FindById(resultItem.Id);
                if (_item == null)
                {
                   _item = new Item();
                }
                _item.CopyIncludeChildrenFrom(resultItem);
                // The search settings are kept only when an item was chosen, so a cancelled search
                // leaves them unchanged.
                ItemSearchType = itemSearchType;
                ItemSearchBy = itemSearchBy;
                ItemSearchAt = itemSearchAt;
                ItemIncludeArchive = includeArchivedItem;
                ItemIncludeAllDivisions = includeAllDivisionItem;

                // Held while Item and Name are assigned so that updates from bindings do not run
                // the price handlers.
                IsProcessing = true;


                // The record gets its own instance from a second lookup, separate from _item.
                MachineMaintenanceRequiredItem.Item =
                    _itemManager.FindById(resultItem.Id);

                MachineMaintenanceRequiredItem.IsChanged = true;
                // The name is overwritten with the part number, and IsChanged marks the record as
                // modified.
                MachineMaintenanceRequiredItem.Name = MachineMaintenanceRequiredItem.Item.PartNumber;

                IsProcessing = false;
            }
        }
    }
}
