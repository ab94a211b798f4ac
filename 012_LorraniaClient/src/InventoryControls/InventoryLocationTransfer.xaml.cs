/*
 * Lets the user move a quantity of one item between two of its inventory locations. On load, the
 * item's location list is copied into two combo boxes. The from box lists only locations holding
 * stock, and the to box lists every location. The selection handlers keep the chosen locations in
 * two fields and reject picking the same one twice. The quantity box previews the resulting
 * quantities when it loses focus. Saving writes a negative and a positive transfer transaction
 * inside one LorraniaTransaction. The IsProcessing flag stops the handlers from reacting to
 * changes the code makes itself.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.InventoryControls
{
    public partial class InventoryLocationTransfer : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Set in Initialize; GetData checks it for null and then returns null instead of loading
        /// the item.
        /// </summary>
        IItemManager _itemManager;
        /// <summary>
        /// Chosen source location, set by the from combo's selection handler and reset to null when
        /// the choice is rejected; ValidateSaveData, SaveData and the quantity preview all read it.
        /// </summary>
        ItemInventoryLocation _fromItemInventoryLocation;
        /// <summary>
        /// Chosen destination location, kept the same way as the source by the to combo's handler.
        /// </summary>
        ItemInventoryLocation _toItemInventoryLocation;

        #region Properties

        /// <summary>
        /// Typed view of the base class's WorkingData; returns null if WorkingData holds anything
        /// other than an Item.
        /// </summary>
        Item Item
        {
            get { return WorkingData as Item; }
            set { WorkingData = value; }
        }

        #endregion

        #region Constructor and Init

        /// <summary>
        /// The item is stored into WorkingData before the XAML components are created.
        /// </summary>
        public InventoryLocationTransfer(Item currentItem)
        {
            this.Item = currentItem;
            InitializeComponent();
        }

        /// <summary>
        /// The item manager is fetched before the base initialization runs.
        /// </summary>
        public override void Initialize()
        {
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            base.Initialize();
        }

        /// <summary>
        /// Fills both location combos before the base class loads its own control data.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadLocationComboBoxData();

            base.LoadControlsData();
        }

        #endregion

        #region Location ComboBox Handlers

        void LoadLocationComboBoxData()
        {
            // Raised so the SelectionChanged handlers return at once while items, sorting and
            // columns are applied.
            IsProcessing = true;

            // Both lists are new lists, so filtering does not change the item's own
            // ItemInventoryLocationList. The objects in them are shared, though, so both combos
            // hold the same location instances.
            List<ItemInventoryLocation> locationsForFrom = new List<ItemInventoryLocation>(Item.ItemInventoryLocationList);
            List<ItemInventoryLocation> locationsForTo = new List<ItemInventoryLocation>();

            // Keeps only locations with a non-null, non-zero quantity; with quantities 5, 0 and
            // null, only the location holding 5 is kept.
            foreach (ItemInventoryLocation iil in locationsForFrom)
                if (iil.Quantity != null && iil.Quantity != 0) locationsForTo.Add(iil);

            // The filtered list goes to the from combo, so a transfer can only start where there
            // is stock. The full list goes to the to combo.
            GenericUtil<ItemInventoryLocation>.LoadComboBoxCachedData(new ObservableCollection<ItemInventoryLocation>(locationsForTo), locationFromComboBox);
            GenericUtil<ItemInventoryLocation>.LoadComboBoxCachedData(new ObservableCollection<ItemInventoryLocation>(locationsForFrom), locationToComboBox);

            SetupLocationFromCombo();
            SetupLocationToCombo();

            IsProcessing = false;

            // Runs after IsProcessing is cleared, so the selection handler really fires: it stores
            // the single location and shows its quantity. With two or more rows, nothing is
            // preselected.
            if (locationFromComboBox.Items.Count == 1) locationFromComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Sorts the from combo by location description, shows that description as the selected
        /// text, and rebuilds its six grid columns: full location, location type, quantity,
        /// reserved quantity, default flag and lot number.
        /// </summary>
        private void SetupLocationFromCombo()
        {
            locationFromComboBox.Items.SortDescriptions.Add(new SortDescription("Location.Description", ListSortDirection.Ascending));

            locationFromComboBox.DisplayMemberPath = "Location.Description";

            // Columns are cleared first so a repeated setup does not stack duplicate columns.
            locationFromComboBox.Columns.Clear();
            // colPos grows after each insert, so the columns appear in the order they are built
            // here.
            int colPos = 0;

            LorraniaDataGridTextColumn multilocationLocationColumn = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("LocationMaintenance", "FullLocation")), ColumnMode = ColumnMode.Normal, Binding = new Binding("Location.FullLocation"), Width = DataGridLength.Auto };
            locationFromComboBox.Columns.Insert(colPos, multilocationLocationColumn);
            colPos++;

            LorraniaDataGridTextColumn multilocationTypeColumn = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LocationType")), ColumnMode = ColumnMode.Normal, Binding = new Binding("Location.LocationType.Description"), Width = DataGridLength.Auto };
            locationFromComboBox.Columns.Insert(colPos, multilocationTypeColumn);
            colPos++;

            LorraniaDataGridQuantityColumn multilocationQuantityColumn = new LorraniaDataGridQuantityColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity")), ColumnMode = ColumnMode.Normal, Binding = new Binding("Quantity"), Width = DataGridLength.Auto };
            locationFromComboBox.Columns.Insert(colPos, multilocationQuantityColumn);
            colPos++;

            LorraniaDataGridQuantityColumn multilocationQuantityReservedColumn = new LorraniaDataGridQuantityColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReserved")), ColumnMode = ColumnMode.Normal, Binding = new Binding("QuantityReserved"), Width = DataGridLength.Auto };
            locationFromComboBox.Columns.Insert(colPos, multilocationQuantityReservedColumn);
            colPos++;

            LorraniaDataGridCheckBoxColumn multilocationDefaultLocationColumn = new LorraniaDataGridCheckBoxColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DefaultLocation")), ColumnMode = ColumnMode.Normal, Binding = new Binding("DefaultLocation"), Width = DataGridLength.Auto };
            locationFromComboBox.Columns.Insert(colPos, multilocationDefaultLocationColumn);
            colPos++;

            LorraniaDataGridTextColumn multilocationLotNumberColumn = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber")), ColumnMode = ColumnMode.Normal, Binding = new Binding("LotNumber"), Width = DataGridLength.Auto };
            locationFromComboBox.Columns.Insert(colPos, multilocationLotNumberColumn);
            colPos++;
        }

        /// <summary>
        /// Gives the to combo the same sort, display text and six columns as the from combo.
        /// </summary>
        private void SetupLocationToCombo()
        {
            locationToComboBox.Items.SortDescriptions.Add(new SortDescription("Location.Description", ListSortDirection.Ascending));

            locationToComboBox.DisplayMemberPath = "Location.Description";

            locationToComboBox.Columns.Clear();
            int colPos = 0;

            LorraniaDataGridTextColumn multilocationLocationColumn = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("LocationMaintenance", "FullLocation")), ColumnMode = ColumnMode.Normal, Binding = new Binding("Location.FullLocation"), Width = DataGridLength.Auto };
            locationToComboBox.Columns.Insert(colPos, multilocationLocationColumn);
            colPos++;

            LorraniaDataGridTextColumn multilocationTypeColumn = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LocationType")), ColumnMode = ColumnMode.Normal, Binding = new Binding("Location.LocationType.Description"), Width = DataGridLength.Auto };
            locationToComboBox.Columns.Insert(colPos, multilocationTypeColumn);
            colPos++;

            LorraniaDataGridQuantityColumn multilocationQuantityColumn = new LorraniaDataGridQuantityColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity")), ColumnMode = ColumnMode.Normal, Binding = new Binding("Quantity"), Width = DataGridLength.Auto };
            locationToComboBox.Columns.Insert(colPos, multilocationQuantityColumn);
            colPos++;

            LorraniaDataGridQuantityColumn multilocationQuantityReservedColumn = new LorraniaDataGridQuantityColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReserved")), ColumnMode = ColumnMode.Normal, Binding = new Binding("QuantityReserved"), Width = DataGridLength.Auto };
            locationToComboBox.Columns.Insert(colPos, multilocationQuantityReservedColumn);
            colPos++;

            LorraniaDataGridCheckBoxColumn multilocationDefaultLocationColumn = new LorraniaDataGridCheckBoxColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DefaultLocation")), ColumnMode = ColumnMode.Normal, Binding = new Binding("DefaultLocation"), Width = DataGridLength.Auto };
            locationToComboBox.Columns.Insert(colPos, multilocationDefaultLocationColumn);
            colPos++;

            LorraniaDataGridTextColumn multilocationLotNumberColumn = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber")), ColumnMode = ColumnMode.Normal, Binding = new Binding("LotNumber"), Width = DataGridLength.Auto };
            locationToComboBox.Columns.Insert(colPos, multilocationLotNumberColumn);
            colPos++;
        }

        #endregion

        #region Getting, Settings, and Saving Data

        /// <summary>
        /// A new item cannot be looked up yet, so it is copied along with its child collections
        /// into a fresh Item. An existing item is reloaded by Id through the item manager. Null
        /// comes back when existData is not an Item or no manager is set.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase returnItem = null;

            Item exItem = existData as Item;
            if (exItem != null)
            {
                if (exItem.IsNew)
                {
                    Item it = new Item();
                    it.CopyIncludeChildrenFrom(exItem);

                    returnItem = it;
                }
                else
                {
                    if (_itemManager != null)
                        returnItem = _itemManager.FindById(exItem.Id);
                }
            }

            return returnItem;
        }

        /// <summary>
        /// Puts the cursor in the from combo first, since the source must be chosen before the
        /// quantity can be checked.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            locationFromComboBox.Focus();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Checks in order: from location, to location, quantity entered, then quantity range. The
        /// first failure shows its message, focuses the control involved and returns false.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (_fromItemInventoryLocation == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InventoryLocationTransfer", "NoFromLocationDialogMessage"));
                locationFromComboBox.Focus();
                return false;
            }

            if (_toItemInventoryLocation == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InventoryLocationTransfer", "NoToLocationDialogMessage"));
                locationToComboBox.Focus();
                return false;
            }

            if (locationFromQtyTextBox.Value == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InventoryLocationTransfer", "NoQuantityDialogMessage"));
                locationFromQtyTextBox.Focus();
                return false;
            }

            // A source with a null quantity counts as 0, so any positive amount fails the range
            // check below.
            decimal fromLocationQty = 0, transferQty;
            if (_fromItemInventoryLocation.Quantity != null)
                fromLocationQty = _fromItemInventoryLocation.Quantity.Value;

            transferQty = (decimal)locationFromQtyTextBox.Value;
            // Valid amounts are greater than 0 and at most the source quantity; with 10 at the
            // source, 10 passes while 0 and 12 fail.
            if (transferQty <= 0 || transferQty > fromLocationQty)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "TransferQuantityValidationDialogMessage"));
                locationFromQtyTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// When either location is missing, nothing is saved and true is still returned;
        /// ValidateSaveData is what catches that case.
        /// </summary>
        protected override bool SaveData()
        {
            // save transaction
            if (_fromItemInventoryLocation != null && _toItemInventoryLocation != null)
            {
                IsProcessing = true;

                try
                {
                    // A null quantity becomes 0 here.
                    decimal locationQty = 0;
                    if (locationFromQtyTextBox.Value != null)
                        locationQty = (decimal)locationFromQtyTextBox.Value;

                    InventoryParameter ip = new InventoryParameter();
                    ip.Item = Item;
                    // The first transaction carries the negated amount, so a transfer of 4
                    // produces -4 here and +4 in the second one. Both are built from the same
                    // from/to pair.
                    ItemInventoryTransaction iti = ip.CreateItemInventoryTransferTransaction(_fromItemInventoryLocation, _toItemInventoryLocation, -(locationQty));
                    ip.ItemInventoryTransaction = iti;

                    InventoryParameter ip2 = new InventoryParameter();
                    ip2.Item = Item;
                    ip2.ItemInventoryTransaction = ip2.CreateItemInventoryTransferTransaction(_fromItemInventoryLocation, _toItemInventoryLocation, locationQty);

                    // Both saves run inside one LorraniaTransaction, and Complete is reached only
                    // if both return without throwing. Any exception skips Complete and is handled
                    // by the catch below.
                    using (LorraniaTransaction te = new LorraniaTransaction())
                    {
                        ip.SaveItemInventoryTransaction();
                        ip2.SaveItemInventoryTransaction();

                        te.Complete();
                    }

                    // Reached only after both saves succeed.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // The full exception text goes into the error message. IsProcessing is cleared
                    // here as well, because this path returns before the reset below.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        #endregion

        #region Events Handling

        /// <summary>
        /// Ignores changes made while IsProcessing is set, such as the combo being filled or
        /// cleared by code.
        /// </summary>
        private void LocationFromComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            _fromItemInventoryLocation =
                locationFromComboBox.SelectedItem as ItemInventoryLocation;

            // The && on the right stops CheckForSameLocations from running when the selection is
            // null.
            if (_fromItemInventoryLocation == null || !CheckForSameLocations())
            {
                // Clearing SelectedItem raises SelectionChanged again; the flag makes that nested
                // call return at once.
                IsProcessing = true;

                _fromItemInventoryLocation = null;
                locationFromComboBox.SelectedItem = null;
                // Both the current-quantity label and the after-transfer preview are blanked, so
                // no stale numbers stay on screen.
                locationFromQtyLabel1.Content = string.Empty;
                locationFromQtyToTransferLabel1.Content = string.Empty;

                IsProcessing = false;

                return;
            }

            // A null quantity is written back as 0 on the shared location object itself, not only
            // for display.
            if (_fromItemInventoryLocation.Quantity == null)
                _fromItemInventoryLocation.Quantity = 0;

            locationFromQtyLabel1.Content = _fromItemInventoryLocation.Quantity.ToString();
        }

        /// <summary>
        /// Mirrors the from handler for the destination: it stores the choice, rejects null or the
        /// same location as the source, and shows the current quantity.
        /// </summary>
        private void LocationToComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            _toItemInventoryLocation =
                locationToComboBox.SelectedItem as ItemInventoryLocation;

            if (_toItemInventoryLocation == null || !CheckForSameLocations())
            {
                IsProcessing = true;

                _toItemInventoryLocation = null;
                locationToComboBox.SelectedItem = null;
                locationToQtyLabel1.Content = string.Empty;
                locationToQtyToTransferLabel1.Content = string.Empty;

                IsProcessing = false;

                return;
            }

            // As with the source, a null quantity is set to 0 on the location object.
            if (_toItemInventoryLocation.Quantity == null)
                _toItemInventoryLocation.Quantity = 0;

            locationToQtyLabel1.Content = _toItemInventoryLocation.Quantity.ToString();
        }

        /// <summary>
        /// Called only after the field just set is non-null, so two nulls never reach this check.
        /// Both combos hold the same instances, so choosing one location in both makes the two
        /// fields equal here.
        /// </summary>
        private bool CheckForSameLocations()
        {
            if (_fromItemInventoryLocation == _toItemInventoryLocation)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InventoryLocationTransfer", "SameLocationErrorDialogMessage"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs when the quantity box loses focus and previews the result: with 10 at the source, 3
        /// at the destination and 4 entered, the labels show 6 and 7.
        /// </summary>
        private void LocationFromQtyTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            // An empty box is left alone; ValidateSaveData reports it at save time.
            if (locationFromQtyTextBox.Value == null)
                return;

            if (_fromItemInventoryLocation == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InventoryLocationTransfer", "NoFromLocationDialogMessage"));
                // The flag is raised around clearing the value so handlers that watch IsProcessing
                // ignore the change made by code.
                IsProcessing = true;
                locationFromQtyTextBox.Value = null;
                IsProcessing = false;
                locationFromComboBox.Focus();
                return;
            }

            if (_toItemInventoryLocation == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InventoryLocationTransfer", "NoToLocationDialogMessage"));
                IsProcessing = true;
                locationFromQtyTextBox.Value = null;
                IsProcessing = false;
                locationToComboBox.Focus();
                return;
            }

            decimal fromLocationQty = 0, transferQty, toLocationQty;
            if (_fromItemInventoryLocation.Quantity != null)
                fromLocationQty = _fromItemInventoryLocation.Quantity.Value;

            transferQty = (decimal)locationFromQtyTextBox.Value;
            // Same range rule as ValidateSaveData, so a bad amount is caught early and not only at
            // save time.
            if (transferQty <= 0 || transferQty > fromLocationQty)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "TransferQuantityValidationDialogMessage"));
                IsProcessing = true;
                locationFromQtyTextBox.Value = null;
                IsProcessing = false;
                locationFromQtyTextBox.Focus();
                return;
            }

            // The preview labels only show the numbers; neither location's stored quantity changes
            // here.
            locationFromQtyToTransferLabel1.Content = (fromLocationQty - transferQty).ToString();

            // A null destination quantity is treated as 0 in the preview.
            toLocationQty = 0;
            if (_toItemInventoryLocation.Quantity != null)
                toLocationQty = _toItemInventoryLocation.Quantity.Value;

            locationToQtyToTransferLabel1.Content = (toLocationQty + transferQty).ToString();
        }

        #endregion
    }
}
