/*
 * Shows the stock locations of one item in a list, with read-only cost and quantity totals, and
 * lets the user add, edit or delete locations and post adjustment or reservation transactions
 * against the selected one. The control plugs into a list-maintenance base class through
 * overrides. Initialize resolves the managers, LoadMainListControlData fills the item's location
 * collection, and SetupControls fills the read-only fields. Saves and deletes each go through a
 * separate InventoryParameter built from the shared item and the chosen location. After each
 * change the item is fetched again by Id, the list is reloaded and the totals are recounted. The
 * shared _inventoryParameter carries the current item, and its ItemInventoryLocation is kept in
 * step with the list selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Accounting.Service;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Resources;
using Setup = Lorrania.Client.Setup;
using System.Collections.ObjectModel;

namespace Lorrania.Kiosk.InventoryPages
{
    public partial class InventoryAdjustmentControl : LorraniaListMaintenanceDialogUserControl
    {
        /// <summary>
        /// The managers stay null until Initialize runs. LoadMainListControlData and
        /// SaveItemInventoryTransactionData check their manager for null and do nothing without it.
        /// </summary>
        private IItemInventoryLocationManager _itemInventoryLocationManager = null;
        private IItemInventoryTransactionManager _itemInventoryTransactionManager = null;
        private IItemManager _itemManager = null;
        /// <summary>
        /// Typed view of the base class's WorkingData. It reads as null when WorkingData holds
        /// anything other than an ItemInventoryLocation, and setting it replaces WorkingData.
        /// </summary>
        private ItemInventoryLocation ItemInventoryLocation
        {
            get { return WorkingData as ItemInventoryLocation; }

            set { WorkingData = value; }
        }
        /// <summary>
        /// Holds the location that ItemInventoryLocation referred to when the edit dialog was
        /// opened. SaveData reads its Quantity as the baseline for the quantity change.
        /// </summary>
        private ItemInventoryLocation _oldItemInventoryLocation = null;
        /// <summary>
        /// Parameter passed in by the caller. Its Item is the item whose locations are listed and
        /// is replaced after every change. Its ItemInventoryLocation follows the current selection
        /// and is handed to the transaction dialogs.
        /// </summary>
        private InventoryParameter _inventoryParameter = null;

        public InventoryAdjustmentControl(InventoryParameter inventoryParameter)
        {
            _inventoryParameter = inventoryParameter;
            // The location passed in by the caller becomes the base control's EditData before the
            // XAML is loaded.
            EditData = _inventoryParameter.ItemInventoryLocation;

            // This call is required by the designer.
            InitializeComponent();
        }

        public override void Initialize()
        {
            // All three managers and MainListControl are assigned before base.Initialize, which is
            // called last, so anything the base does during initialization finds them set.
            _itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            _itemInventoryTransactionManager = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();            

            // Register Main List Control(s)
            MainListControl = itemInventoryLocationListListView;

            // Set Report Group Code
            ReportGroupCode = "048";

            base.Initialize();
        }        

        protected override void LoadSecurityPermissions()
        {
            // The permission object grants access, add, modify and delete no matter who the user
            // is.
            MaintenancePermission = new SecurityGroupModulePermission()
            {
                AccessPrivilege = true,
                AddPrivilege = true,
                ModifyPrivilege = true,
                DeletePrivilege = true
            };
        }       

        protected override void LoadMainListControlData()
        {
            // Nothing happens without an item, before Initialize has set the manager, or without a
            // registered list control. In those cases base.LoadMainListControlData is skipped as
            // well.
            if (_inventoryParameter.Item != null && _itemInventoryLocationManager != null && MainListControl != null)
            {
                IsProcessing = true;

                // ItemsSource is cleared first so the view lets go of the old collection while it
                // is replaced.
                itemInventoryLocationListListView.ItemsSource = null;
                List<ItemInventoryLocation> itemInventoryLocationList = _itemInventoryLocationManager.FindByItemId(_inventoryParameter.Item.Id);
                // A null result becomes an empty collection, so after a load the item's list is
                // never null. SetMainButtonsStatus and ValidateDeleteData both read its Count.
                if (itemInventoryLocationList != null)
                {
                    _inventoryParameter.Item.ItemInventoryLocationList = new ObservableCollection<ItemInventoryLocation>(itemInventoryLocationList);                                        
                }
                else
                {
                    _inventoryParameter.Item.ItemInventoryLocationList = new ObservableCollection<ItemInventoryLocation>();
                }
                // The view binds to the item's own collection, so the grid and the Count checks
                // elsewhere look at the same list.
                itemInventoryLocationListListView.ItemsSource = _inventoryParameter.Item.ItemInventoryLocationList;
                                           

                IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        protected override void SetupMainListControl()
        {
            // A new GridView is built on each call with twelve read-only columns bound by property
            // path. Paths such as Location.Code read through the location's Location object.
            GridView view = new GridView();
            view.AllowsColumnReorder = true;

            view.Columns.Clear();
            // The index grows after each insert, so the columns appear in the order they are
            // added. The last insert does not advance it.
            int column = 0;

            GridViewColumn locationCodeColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Location.Code", TextAlignment.Left, null, double.NaN);
            view.Columns.Insert(column, locationCodeColumn);
            column++;

            GridViewColumn locationColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Location"), TextAlignment.Center, "Location.FullLocation", TextAlignment.Left, null, double.NaN);
            view.Columns.Insert(column, locationColumn);
            column++;

            GridViewColumn locationTypeColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "LocationType"), TextAlignment.Center, "Location.LocationType.Description", TextAlignment.Left, null, double.NaN);
            view.Columns.Insert(column, locationTypeColumn);
            column++;            

            // Quantity columns use the quantity helper and are right-aligned. The date columns
            // below are centred.
            GridViewColumn quantityColumn = Setup.Setup.AddListViewQuantityColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Quantity"), TextAlignment.Center, "Quantity", TextAlignment.Right, null, double.NaN);
            view.Columns.Insert(column, quantityColumn);
            column++;

            GridViewColumn quantityReservedColumn = Setup.Setup.AddListViewQuantityColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "QuantityReserved"), TextAlignment.Center, "QuantityReserved", TextAlignment.Right, null, double.NaN);
            view.Columns.Insert(column, quantityReservedColumn);
            column++;

            GridViewColumn defaultColumn = Setup.Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "DefaultLocation"), TextAlignment.Center, "DefaultLocation", null, null, double.NaN);
            view.Columns.Insert(column, defaultColumn);
            column++;

            GridViewColumn createDateColumn = Setup.Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "CreateDate"), TextAlignment.Center, "CreateDate", TextAlignment.Center, null, double.NaN);
            view.Columns.Insert(column, createDateColumn);
            column++;

            GridViewColumn lastTransactionDateColumn = Setup.Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "LastTransactionDate"), TextAlignment.Center, "LastTransactionDate", TextAlignment.Center, null, double.NaN);
            view.Columns.Insert(column, lastTransactionDateColumn);
            column++;

            GridViewColumn expirationDateColumn = Setup.Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ExpirationDate"), TextAlignment.Center, "ExpirationDate", TextAlignment.Center, null, double.NaN);
            view.Columns.Insert(column, expirationDateColumn);
            column++; ;

            GridViewColumn containerColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Container"), TextAlignment.Center, "Container", TextAlignment.Left, null, double.NaN);
            view.Columns.Insert(column, containerColumn);
            column++;

            GridViewColumn lotNumberColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "LotNumber"), TextAlignment.Center, "LotNumber", TextAlignment.Left, null, double.NaN);
            view.Columns.Insert(column, lotNumberColumn);
            column++;

            GridViewColumn commentColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Comment"), TextAlignment.Center, "Comment", TextAlignment.Left, null, double.NaN);            
            view.Columns.Insert(column, commentColumn);            

            itemInventoryLocationListListView.View = view;
        }

        protected override void SetupControls()
        {
            // The base setup runs first, then the button states are set. The read-only fields are
            // filled only when an item is set.
            base.SetupControls();                        

            SetMainButtonsStatus();

            if (_inventoryParameter.Item != null)
            {
                SetUpReadOnlyTextBox();
                CountInventory();
            }

            // Focus goes to the adjust button, which SetMainButtonsStatus has disabled if nothing
            // is selected.
            adjustInventoryButton.Focus();
        }

        /// <summary>
        /// Fills the part number and three cost fields. Any null along the chain (parameter, item,
        /// inventory record or a single cost) shows as 0. For example, StandardCost null and
        /// AverageCost 12.5 give 0 and 12.5.
        /// </summary>
        private void SetUpReadOnlyTextBox()
        {
            if (_inventoryParameter != null)
            {
                Item item = _inventoryParameter.Item;
                if (item != null)
                {
                    // The description box shows the item's PartNumber.
                    descriptionTextBox.Text = item.PartNumber;

                    ItemInventory itemInventory = item.ItemInventory;
                    if (itemInventory != null)
                    {
                        decimal standardCost = 0;
                        if (itemInventory.StandardCost.HasValue)
                        {
                            standardCost = itemInventory.StandardCost.Value;
                        }
                        standardCostTextBox.Value = standardCost;

                        decimal averageCost = 0;
                        if (itemInventory.AverageCost.HasValue)
                        {
                            averageCost = itemInventory.AverageCost.Value;
                        }
                        averageCostTextBox.Value = averageCost;

                        decimal lastCost = 0;
                        if (itemInventory.LastCost.HasValue)
                        {
                            lastCost = itemInventory.LastCost.Value;
                        }
                        lastCostTextBox.Value = lastCost;
                    }
                    else
                    {
                        standardCostTextBox.Value = 0;
                        averageCostTextBox.Value = 0;
                        lastCostTextBox.Value = 0;
                    }
                }
                else
                {
                    standardCostTextBox.Value = 0;
                    averageCostTextBox.Value = 0;
                    lastCostTextBox.Value = 0;
                }
            }
            else
            {
                standardCostTextBox.Value = 0;
                averageCostTextBox.Value = 0;
                lastCostTextBox.Value = 0;
            }
        }

        private void CountInventory()
        {
            if (_inventoryParameter != null)
            {
                Item item = _inventoryParameter.Item;
                if (item != null)
                {
                    // The totals come from the static InventoryParameter.InventoryCount for the
                    // item, and this method only copies its ten values into the fields. Unlike
                    // SetUpReadOnlyTextBox, it leaves the fields unchanged when there is no item.
                    InventoryParameter.InventoryBasicData data = InventoryParameter.InventoryCount(item);

                    maximumQuantityOnHandTextBox.Value = data.MaximumQuantityOnHand;
                    minimumQuantityOrderedTextBox.Value = data.MinimumQuantityOrdered;
                    reorderPointTextBox.Value = data.ReorderPoint;
                    quantityOnHandTextBox.Value = data.QuantityOnHand;
                    quantityReservedTextBox.Value = data.QuantityReserved;
                    availableQuantityTextBox.Value = data.AvailableQuantity;
                    quantityDemandTextBox.Value = data.QuantityDemand;
                    quantityOrderedTextBox.Value = data.QuantityOrdered;
                    quantityWorkInProcessTextBox.Value = data.QuantityWorkInProcess;
                    quantityPullTextBox.Value = data.QuantityPull;
                }
            }
        }

        /// <summary>
        /// With no selection, all four action buttons are off. With a selection, edit, delete and
        /// adjust are on, and transfer is on only when the item has more than one location and at
        /// least one of them holds a positive Quantity. For example, locations holding 0 and 5
        /// enable transfer, while a single location holding 10 does not.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (itemInventoryLocationListListView.SelectedIndex < 0)
            {
                editItemInventoryLocationButton.IsEnabled = false;
                deleteItemInventoryLocationButton.IsEnabled = false;
                adjustInventoryButton.IsEnabled = false;
                transferInventoryLocationButton.IsEnabled = false;
            }
            else
            {
                editItemInventoryLocationButton.IsEnabled = true;
                deleteItemInventoryLocationButton.IsEnabled = true;
                adjustInventoryButton.IsEnabled = true;
                transferInventoryLocationButton.IsEnabled = false;
                // This reads the item's location collection, which LoadMainListControlData sets,
                // so it expects the list to have been loaded whenever a row is selected.
                if (_inventoryParameter.Item.ItemInventoryLocationList.Count > 1)
                {
                    for (int i = 0; i < _inventoryParameter.Item.ItemInventoryLocationList.Count; i++)
                    {     
                        if (_inventoryParameter.Item.ItemInventoryLocationList[i].Quantity.HasValue) 
                        {
                            decimal? quantity = _inventoryParameter.Item.ItemInventoryLocationList[i].Quantity;
                            // A null quantity never enables transfer: the lifted comparison with
                            // null is false. A zero quantity does not enable it either.
                            if ((quantity > 0) && quantity != null)
                            {                             
                                transferInventoryLocationButton.IsEnabled = true; 
                                break;                              
                            }
                        }
                    }
                }                
            }
        }

        protected override BusinessEntityBase GetMainListControlSelectedItem()
        {
            // Every read of the selection through the base also updates
            // _inventoryParameter.ItemInventoryLocation. A selected item that is not a location
            // sets it to null.
            BusinessEntityBase businessEntity = base.GetMainListControlSelectedItem();
            ItemInventoryLocation itemInventoryLocation = businessEntity as ItemInventoryLocation;
            _inventoryParameter.ItemInventoryLocation = itemInventoryLocation;
            return businessEntity;
        }

        protected override void SelectMainListControlItem(BusinessEntityBase item)
        {
            // Keeps _inventoryParameter.ItemInventoryLocation in step when the selection is set
            // from code.
            base.SelectMainListControlItem(item);
            ItemInventoryLocation itemInventoryLocation = item as ItemInventoryLocation;
            _inventoryParameter.ItemInventoryLocation = itemInventoryLocation;
        }

        protected override BusinessEntityBase ShowAddDataDialog()
        {
            // The add dialog receives only the item and returns the new location, or null.
            return UIManager.UIManager.ShowItemInventoryLocationDialog(_inventoryParameter.Item);
        }

        protected override bool SaveData(ref BusinessEntityBase data)
        {           
            // Quantities are recorded as a transaction instead of being written straight onto the
            // location. A new location's entered quantity becomes the transaction quantity and the
            // location is stored with 0. An edited location keeps its old quantity and the
            // transaction carries the difference. For example, old 10 and new 7 give a transaction
            // of -3 and a stored quantity of 10.
            ItemInventoryLocation itemInventoryLocation = data as ItemInventoryLocation;

            if (itemInventoryLocation != null)
            {
                IsProcessing = true;

                try
                {
                    // The save goes through a separate InventoryParameter instead of the shared
                    // _inventoryParameter.
                    InventoryParameter inventoryParameter = new InventoryParameter();
                    inventoryParameter.Item = _inventoryParameter.Item;
                    inventoryParameter.ItemInventoryLocation = itemInventoryLocation;
                    inventoryParameter.ItemInventoryTransaction = new ItemInventoryTransaction();
                    if (!itemInventoryLocation.IsNew)
                    {
                        // For an edited location, the transaction comment is whatever
                        // CheckForChanges reports between the snapshot and the edited location.
                        inventoryParameter.ItemInventoryTransaction.Comment = inventoryParameter.CheckForChanges(_oldItemInventoryLocation, itemInventoryLocation);
                    }

                    if (itemInventoryLocation.IsNew)
                    {
                        // Quantity.Value throws when a new location has no quantity. The catch
                        // below reports that as a save error.
                        inventoryParameter.ItemInventoryTransaction.Quantity = itemInventoryLocation.Quantity.Value;
                        inventoryParameter.ItemInventoryLocation.Quantity = 0;
                    } 
                    else if (_oldItemInventoryLocation != null)
                    {                        
                        // Null quantities on either side count as 0. An edited location with no
                        // snapshot skips this quantity handling entirely.
                        decimal newQuantity = 0;
                        if (itemInventoryLocation.Quantity.HasValue)
                        {
                            newQuantity = itemInventoryLocation.Quantity.Value;
                        }
                        decimal oldQuantity = 0;
                        if (_oldItemInventoryLocation.Quantity.HasValue)
                        {
                            oldQuantity = _oldItemInventoryLocation.Quantity.Value;
                        }
                        inventoryParameter.ItemInventoryTransaction.Quantity = newQuantity - oldQuantity;
                        inventoryParameter.ItemInventoryLocation.Quantity = oldQuantity;
                    }

                    inventoryParameter.SaveItemInventoryLocation();

                    // The caller receives the record as reloaded by Id rather than the object that
                    // was edited.
                    data = _itemInventoryLocationManager.FindById(itemInventoryLocation.Id);                   
                }
                catch (Exception exception)
                {
                    // On failure the message includes the exception text, the busy flag is cleared
                    // and false is returned.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            // Also returns true, without saving anything, when data is not an
            // ItemInventoryLocation.
            return true;
        }

        protected override void AddData(BusinessEntityBase data)
        {
            // After an add, the item is fetched again by Id so its data reflect the change. Then
            // the list is reloaded and the totals recounted; ReplaceData and RemoveData do the
            // same.
            _inventoryParameter.Item = _itemManager.FindById(_inventoryParameter.Item.Id);

            LoadMainListControlData();                                    

            CountInventory();
        }

        protected override BusinessEntityBase ShowEditDataDialog()
        {
            // The snapshot is taken before the dialog opens, so SaveData can compare against it.
            _oldItemInventoryLocation = ItemInventoryLocation;            
            return UIManager.UIManager.ShowItemInventoryLocationDialog(_inventoryParameter.Item, ItemInventoryLocation);
        }

        protected override void ReplaceData(BusinessEntityBase oldData, BusinessEntityBase newData)
        {
            _inventoryParameter.Item = _itemManager.FindById(_inventoryParameter.Item.Id);

            LoadMainListControlData();                       

            CountInventory();
        }

        protected override bool ValidateDeleteData()
        {
            // Deletion is refused when the item has one location or none.
            if (_inventoryParameter.Item.ItemInventoryLocationList.Count <= 1)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("InventoryAdjustment", "OnlyLocationErrorMessage"));
                return false;
            }

            decimal? quantity = ItemInventoryLocation.Quantity;
            // A location holding a positive quantity cannot be deleted. A null or zero quantity
            // passes this check.
            if ((quantity > 0) && quantity != null)            
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("InventoryAdjustment", "LocationQuantityErrorMessage"));
                return false;
            }
            
            bool? defaultLocation = ItemInventoryLocation.DefaultLocation;
            // The default location can be deleted only when CheckForDefault on the shared
            // parameter returns true.
            if ((defaultLocation != null && defaultLocation.Value) && (!_inventoryParameter.CheckForDefault()))
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("InventoryAdjustment", "NoDefaultErrorMessage"));
                return false;
            }
           
            return true;
        }

        protected override bool DeleteData()
        {
            // Deletion goes through a separate InventoryParameter with a new, empty transaction.
            // The list is refreshed afterwards in RemoveData.
            if (ItemInventoryLocation != null)
            {
                IsProcessing = true;

                try
                {
                    InventoryParameter inventory = new InventoryParameter();
                    inventory.Item = _inventoryParameter.Item;
                    inventory.ItemInventoryLocation = ItemInventoryLocation;
                    inventory.ItemInventoryTransaction = new ItemInventoryTransaction();
                    inventory.DeleteItemInventoryLocation();
                    
                }
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            // Also returns true when no location is selected.
            return true;
        }

        protected override void RemoveData(BusinessEntityBase data)
        {
            _inventoryParameter.Item = _itemManager.FindById(_inventoryParameter.Item.Id);

            LoadMainListControlData();

            CountInventory();
        }

        protected override object LoadReportData(ReportDivision reportDivision)
        {
            // Only report type "048001" gets data: the list view's current Items. Every other type
            // gets null.
            if (reportDivision.Report.ReportType.Code == "048001")
            {
                return itemInventoryLocationListListView.Items;
            }
            
            return null;
        }

        private void AdjustInventoryButton_Click(object sender, RoutedEventArgs e)
        {
            AdjustInventory();
        }

        private void AdjustInventory()
        {
            // Does nothing without an item and a selected location. The transaction type is looked
            // up by code "002" in the cached list. FirstOrDefault yields null when no such type
            // exists, and that null is passed on to the dialog.
            if (_inventoryParameter.Item != null && ItemInventoryLocation != null)
            {                                
                ItemInventoryTransactionType itemInventoryTransactionType1 = CachedData.ItemInventoryTransactionTypeList.Where(itemInventoryTransactionType => itemInventoryTransactionType.Code == "002").FirstOrDefault();
                ItemInventoryTransaction itemInventoryTransaction = UIManager.UIManager.ShowItemInventoryTransactionMaintenanceDialog(itemInventoryTransactionType1, _inventoryParameter.Item, ItemInventoryLocation.Location, _inventoryParameter.ItemInventoryLocation);
                // The transaction is saved only when the dialog returns one with a nonzero
                // quantity, with SetAsStandardCost true, or with a Cost. Quantity 0, no cost and
                // the flag unset saves nothing.
                if (itemInventoryTransaction != null && ((itemInventoryTransaction.Quantity != null && itemInventoryTransaction.Quantity != 0) || itemInventoryTransaction.SetAsStandardCost == true || itemInventoryTransaction.Cost != null))
                {                    
                    if (!SaveItemInventoryTransactionData(ref itemInventoryTransaction))
                    {
                        return;
                    }
                    IsProcessing = true;                    

                    // After a successful save, the item and the location are fetched again. The
                    // location is reassigned before the list reload so the selection can be
                    // restored afterwards.
                    _inventoryParameter.Item = _itemManager.FindById(_inventoryParameter.Item.Id);

                    ItemInventoryLocation = _itemInventoryLocationManager.FindById(ItemInventoryLocation.Id);

                    LoadMainListControlData();

                    // Both the costs and the totals are refreshed, since a transaction may change
                    // either.
                    SetUpReadOnlyTextBox();
                    CountInventory();

                    // The list reload replaces ItemsSource, so the selection is put back onto the
                    // fetched location.
                    itemInventoryLocationListListView.SelectedItem = ItemInventoryLocation;                    

                    IsProcessing = false;
                }
            }
        }

        private bool SaveItemInventoryTransactionData(ref ItemInventoryTransaction itemInventoryTransaction)
        {
            // The transaction is posted against the shared item and the selected location. On
            // success it is replaced by the record reloaded by Id. The method returns true without
            // saving when there is no transaction or no manager, and false after showing the error
            // on failure.
            if (itemInventoryTransaction != null && _itemInventoryTransactionManager != null)
            {
                IsProcessing = true;
                try
                {
                    InventoryParameter inventoryParameter = new InventoryParameter();
                    inventoryParameter.Item = _inventoryParameter.Item;
                    inventoryParameter.ItemInventoryLocation = ItemInventoryLocation;
                    inventoryParameter.ItemInventoryTransaction = itemInventoryTransaction;
                    inventoryParameter.SaveItemInventoryTransaction();

                    itemInventoryTransaction = _itemInventoryTransactionManager.FindById(itemInventoryTransaction.Id);
                }
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InventoryAdjustment", "UnableSaveItemInventoryTransactionErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        private void ItemInventoryLocationListListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click on a row runs the same adjustment as the button.
            AdjustInventory();
        }

        private void ReserveQuantityMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ReserveQuantity();
        }

        private void ReserveQuantity()
        {
            // Same flow as AdjustInventory, but with transaction type code "012" and no guard on
            // the item or the selection before ItemInventoryLocation.Location is read.
            ItemInventoryTransactionType itemInventoryTransactionType1 = CachedData.ItemInventoryTransactionTypeList.Where(itemInventoryTransactionType => itemInventoryTransactionType.Code == "012").FirstOrDefault();
            ItemInventoryTransaction itemInventoryTransaction = UIManager.UIManager.ShowItemInventoryTransactionMaintenanceDialog(itemInventoryTransactionType1, _inventoryParameter.Item, ItemInventoryLocation.Location, _inventoryParameter.ItemInventoryLocation);
            if (itemInventoryTransaction != null && ((itemInventoryTransaction.Quantity != null && itemInventoryTransaction.Quantity != 0) || itemInventoryTransaction.SetAsStandardCost == true || itemInventoryTransaction.Cost != null))
            {                
                if (!SaveItemInventoryTransactionData(ref itemInventoryTransaction))
                {
                    return;
                }
                IsProcessing = true;                

                _inventoryParameter.Item = _itemManager.FindById(_inventoryParameter.Item.Id);

                ItemInventoryLocation = _itemInventoryLocationManager.FindById(ItemInventoryLocation.Id);

                LoadMainListControlData();

                SetUpReadOnlyTextBox();
                CountInventory();

                itemInventoryLocationListListView.SelectedItem = ItemInventoryLocation;                
                
                IsProcessing = false;
            }
        }

        private void TransferInventoryLocationButton_Click(object sender, RoutedEventArgs e)
        {
            // The transfer dialog receives the item. Afterwards only the location list is
            // reloaded; the item is not fetched again and the totals are not recounted.
            UIManager.UIManager.ShowInventoryLocationTransfer(_inventoryParameter.Item);
            LoadMainListControlData();
        }        
    }
}
