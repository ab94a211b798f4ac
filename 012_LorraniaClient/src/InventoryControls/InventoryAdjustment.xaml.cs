/*
 * Shows the inventory locations of one item in a list and lets the user add, edit and delete them,
 * or post adjustment, reservation and transfer transactions against the selected location. The
 * constructor stores a shared InventoryParameter, and Initialize fetches the managers before
 * handing control to the base maintenance class, whose overridden hooks load the rows, build the
 * columns and save or delete entries. The selection-tracking overrides mirror the selected
 * location into that parameter, and each save builds a fresh InventoryParameter to do the work.
 * After a change the item is fetched again by Id, the rows are reloaded and the item summary
 * control is refreshed, so totals and costs match the stored data.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using MenuItem = Lorrania.Controls.LorraniaMenuItem;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Client.Setup;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using System.Windows.Input;

namespace Lorrania.Client.InventoryControls
{
    /// <summary>
    /// Interaction logic for InventoryAdjustment.xaml
    /// </summary>
    public partial class InventoryAdjustment : LorraniaListMaintenanceDialogUserControl
    {
        private IDocumentManager _documentManager;
        private IItemInventoryLocationManager _itemInventoryLocationManager;
        private IItemInventoryTransactionManager _itemInventoryTransactionManager;
        private IItemManager _itemManager;
        /// <summary>
        /// Snapshot of the location taken in ShowEditDataDialog just before the edit dialog opens.
        /// SaveData reads it to work out how much the quantity changed. It stays null until the
        /// first edit.
        /// </summary>
        private ItemInventoryLocation _oldItemInventoryLocation;
        /// <summary>
        /// Shared state for the whole control: Item is the item being maintained and
        /// ItemInventoryLocation follows the list selection. It is replaced or reloaded after each
        /// change.
        /// </summary>
        private InventoryParameter _inventoryParameter;
        /// <summary>
        /// In Add mode every action button stays disabled and a double-click does nothing, so no
        /// transactions can be posted from this control.
        /// </summary>
        private Lorrania.BusinessObjects.Enums.FileMode _mode;

        /// <summary>
        /// Typed view over the base class's WorkingData. It is null whenever WorkingData holds
        /// nothing or something other than an ItemInventoryLocation.
        /// </summary>
        private ItemInventoryLocation ItemInventoryLocation
        {
            get { return WorkingData as ItemInventoryLocation; }
            set { WorkingData = value; }
        }

        public InventoryAdjustment(InventoryParameter inventoryParameter, Lorrania.BusinessObjects.Enums.FileMode mode)
        {
            _inventoryParameter = inventoryParameter ;
            // EditData is seeded from the parameter before InitializeComponent runs, so the base
            // class already has the initially selected location while the XAML is being built.
            EditData = _inventoryParameter.ItemInventoryLocation;
            _mode = mode;

            InitializeComponent();
        }

        public override void Initialize()
        {
            // The managers and MainListControl are assigned before base.Initialize.
            // LoadMainListControlData does nothing while the location manager or MainListControl
            // is null, so any load triggered from the base would otherwise come up empty.
            _documentManager = ManagerFactory.GetInstance().GetManager<IDocumentManager>();
            _itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            _itemInventoryTransactionManager = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();

            MainListControl = itemInventoryLocationListListView;
            ReportGroupCode = "048";

            base.Initialize();
        }

        protected override void LoadSecurityPermissions()
        {
            // Every privilege is set to true here, so the permission object the base class reads
            // grants access, add, modify and delete rights for this dialog.
            MaintenancePermission = new SecurityGroupModulePermission
            {
                AccessPrivilege = true, AddPrivilege = true, ModifyPrivilege = true, DeletePrivilege = true
            };
        }

        protected override void LoadMainListControlData()
        {
            // All three must be present. Otherwise the method returns without touching the list or
            // calling the base load.
            if (_inventoryParameter.Item != null && _itemInventoryLocationManager != null && MainListControl != null)
            {
                IsProcessing = true;

                // The ItemsSource is detached before the new collection is built, so the view
                // never shows the previous item's rows while the new ones are being fetched.
                itemInventoryLocationListListView.ItemsSource = null;
                var result = _itemInventoryLocationManager.FindByItemId(_inventoryParameter.Item.Id);
                if (result != null)
                {
                    // The fetched rows replace the item's own location list. SetMainButtonsStatus
                    // and ValidateDeleteData count and scan this same collection, so it must be
                    // set before they run.
                    _inventoryParameter.Item.ItemInventoryLocationList =
                        new ObservableCollection<ItemInventoryLocation>(result); 
                }
                else
                {
                    // A null result from the manager becomes an empty collection, so later Count
                    // checks see 0 rather than a null list.
                    _inventoryParameter.Item.ItemInventoryLocationList = new ObservableCollection<ItemInventoryLocation>();
                }

                itemInventoryLocationListListView.ItemsSource = _inventoryParameter.Item.ItemInventoryLocationList;
                IsProcessing = false;
                base.LoadMainListControlData();
            }
        }

        protected override void SetupMainListControl()
        {
            // Columns are inserted at a rising columnOrder index, so they appear left to right in
            // the order written below. Each binding path is relative to an ItemInventoryLocation
            // row, for example "Location.Code" reads the Code of the row's Location.
            var gridView = new GridView { AllowsColumnReorder = true };
            gridView.Columns.Clear();
            //code
            var columnOrder = 0;
            var column = Setup.Setup.AddListViewTextColumn(ColumnMode.Initial, LorraniaGUILanguage.GetGUIText("Common", "Code"),
                                          TextAlignment.Center, "Location.Code", TextAlignment.Left);
            gridView.Columns.Insert(columnOrder, column);

            //location
            columnOrder++;
            column = Setup.Setup.AddListViewTextColumn(ColumnMode.Initial, LorraniaGUILanguage.GetGUIText("Common", "Location"),
                                          TextAlignment.Center, "Location.FullLocation", TextAlignment.Left);
            gridView.Columns.Insert(columnOrder, column);

            //location type
            columnOrder++;
            column = Setup.Setup.AddListViewTextColumn(ColumnMode.Initial, LorraniaGUILanguage.GetGUIText("Common", "LocationType"),
                                          TextAlignment.Center, "Location.LocationType.Description", TextAlignment.Left);
            gridView.Columns.Insert(columnOrder, column);

            //quantity
            columnOrder++;
            // Quantity columns use the quantity column helper with right alignment, unlike the
            // text columns, which are aligned left.
            column = Setup.Setup.AddListViewQuantityColumn(ColumnMode.Initial, LorraniaGUILanguage.GetGUIText("Common", "Quantity"),
                                          TextAlignment.Center, "Quantity", TextAlignment.Right);
            gridView.Columns.Insert(columnOrder, column);

            //quantity reserved
            columnOrder++;
            column = Setup.Setup.AddListViewQuantityColumn(ColumnMode.Initial, LorraniaGUILanguage.GetGUIText("Common", "QuantityReserved"),
                                          TextAlignment.Center, "QuantityReserved", TextAlignment.Right);
            gridView.Columns.Insert(columnOrder, column);

            //Default Location
            columnOrder++;
            // The boolean column takes no cell alignment argument, unlike the other helpers called
            // here.
            column = Setup.Setup.AddListViewBooleanColumn(ColumnMode.Initial, LorraniaGUILanguage.GetGUIText("Common", "DefaultLocation"),
                                          TextAlignment.Center, "DefaultLocation");
            gridView.Columns.Insert(columnOrder, column);

            //Create Date
            columnOrder++;
            column = Setup.Setup.AddListViewDateColumn(ColumnMode.Initial, LorraniaGUILanguage.GetGUIText("Common", "CreateDate"),
                                          TextAlignment.Center, "CreateDate", TextAlignment.Center);
            gridView.Columns.Insert(columnOrder, column);

            //Last Transaction Date
            columnOrder++;
            column = Setup.Setup.AddListViewDateColumn(ColumnMode.Initial, LorraniaGUILanguage.GetGUIText("Common", "LastTransactionDate"),
                                          TextAlignment.Center, "LastTransactionDate", TextAlignment.Center);
            gridView.Columns.Insert(columnOrder, column);

            //Expiration Date
            columnOrder++;
            column = Setup.Setup.AddListViewDateColumn(ColumnMode.Initial, LorraniaGUILanguage.GetGUIText("Common", "ExpirationDate"),
                                          TextAlignment.Center, "ExpirationDate", TextAlignment.Center);
            gridView.Columns.Insert(columnOrder, column);

            //Container
            columnOrder++;
            column = Setup.Setup.AddListViewTextColumn(ColumnMode.Initial, LorraniaGUILanguage.GetGUIText("Common", "Container"),
                                          TextAlignment.Center, "Container", TextAlignment.Left);
            gridView.Columns.Insert(columnOrder, column);

            //Lot Number
            columnOrder++;
            column = Setup.Setup.AddListViewTextColumn(ColumnMode.Initial, LorraniaGUILanguage.GetGUIText("Common", "LotNumber"),
                                          TextAlignment.Center, "LotNumber", TextAlignment.Left);
            gridView.Columns.Insert(columnOrder, column);

            //Comment
            columnOrder++;
            column = Setup.Setup.AddListViewTextColumn(ColumnMode.Initial, LorraniaGUILanguage.GetGUIText("Common", "Comment"),
                                          TextAlignment.Center, "Comment", TextAlignment.Left);
            gridView.Columns.Insert(columnOrder, column);

            // The finished GridView replaces whatever view the list had, so this method can run
            // again without duplicating columns.
            itemInventoryLocationListListView.View = gridView;

        }

        //set up data
        protected override void SetupControls()
        {
            // The base setup runs first, then the button states are fixed for the current mode and
            // selection. Only then are the item fields, document count and focus set.
            base.SetupControls();

            SetMainButtonsStatus();

            //Item
            if (_inventoryParameter.Item != null)
            {
                SetUpReadOnlyTextBox();

                inventoryBasicControl.CurrentItem = _inventoryParameter.Item;
                // The summary control shows CurrentItem only after RefreshContent, so the two
                // calls stay paired wherever the item is replaced.
                inventoryBasicControl.RefreshContent();
            }

            //Documents
            LoadDocumentAmount(); 

            //Focus
            adjustInventoryButton.Focus();
        }  

        //control setup
        private void SetUpReadOnlyTextBox()
        {
            // Any missing link in the chain (parameter, item, or its ItemInventory) shows all
            // three costs as 0. The description box is written only when an item exists.
            if (_inventoryParameter != null)
            {
                var item = _inventoryParameter.Item;
                if (item != null)
                {
                    descriptionTextBox.Text = item.PartNumberExtend;

                    var itemInventory = item.ItemInventory;
                    if (itemInventory != null)
                    {
                        // Each nullable cost falls back to 0 on its own. For example, with
                        // StandardCost 12.5, AverageCost null and LastCost 11, the boxes show
                        // 12.5, 0 and 11.
                        var standardCost = (decimal)0;
                        if (itemInventory.StandardCost != null)
                            standardCost = (decimal)itemInventory.StandardCost;
                        standardCostTextBox.Value = standardCost;

                        var averageCost = (decimal)0;
                        if (itemInventory.AverageCost != null)
                            averageCost = (decimal)itemInventory.AverageCost;
                        averageCostTextBox.Value = averageCost;

                        var lastCost = (decimal)0;
                        if (itemInventory.LastCost != null)
                            lastCost = (decimal)itemInventory.LastCost;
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

        protected override void SetMainButtonsStatus()
        {
            // In Add mode all five action buttons are disabled, including the add-location button.
            if (_mode == Lorrania.BusinessObjects.Enums.FileMode.Add)
            {
                adjustInventoryButton.IsEnabled = false;
                addItemInventoryLocationButton.IsEnabled = false;
                transferInventoryLocationButton.IsEnabled = false;
                editItemInventoryLocationButton.IsEnabled = false;
                deleteItemInventoryLocationButton.IsEnabled = false;
            }
            else
            {
                // With no row selected, the four row-based actions are disabled. The add-location
                // button keeps whatever state it already had.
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

                    // Transfer starts disabled and is enabled only when the item has more than one
                    // location and at least one of them holds a positive quantity. Locations with
                    // 0 and 3 enable it. A single location with 5 does not, and neither do two
                    // locations with null or zero quantities.
                    transferInventoryLocationButton.IsEnabled = false;
                    if (_inventoryParameter.Item.ItemInventoryLocationList.Count > 1)
                    {
                        for (var i = 0; i < _inventoryParameter.Item.ItemInventoryLocationList.Count; i++)
                        {
                            if (_inventoryParameter.Item.ItemInventoryLocationList[i].Quantity != null)
                            {
                                if (_inventoryParameter.Item.ItemInventoryLocationList[i].Quantity > 0)
                                {
                                    transferInventoryLocationButton.IsEnabled = true;
                                    // The first positive quantity found is enough, so the loop
                                    // stops there.
                                    return;
                                }
                            }

                        }
                    }
                }                
            }
        }

        protected override Lorrania.BusinessObjects.BusinessEntityBase GetMainListControlSelectedItem()
        {
            // The base selection is also copied into the shared parameter. The as cast leaves the
            // parameter's location null when nothing, or a non-location entity, is selected.
            var item = base.GetMainListControlSelectedItem();

            var itemInventoryLocation = item as ItemInventoryLocation;
            _inventoryParameter.ItemInventoryLocation = itemInventoryLocation;
            
            return item;
        }

        protected override void SelectMainListControlItem(BusinessEntityBase item)
        {
            // The same mirroring as GetMainListControlSelectedItem, so programmatic selection also
            // updates the location later passed to the transaction dialogs.
            base.SelectMainListControlItem(item);

            var itemInventoryLocation = item as ItemInventoryLocation;
            _inventoryParameter.ItemInventoryLocation = itemInventoryLocation;
        }

        /// <summary>
        /// Opens the location dialog for the item with no existing location. What it returns is
        /// what the base class passes on as the new data.
        /// </summary>
        protected override BusinessEntityBase ShowAddDataDialog()
        {
            //ItemInventoryLocation

            return UIManager.UIManager.ShowItemInventoryLocationDialog(_inventoryParameter.Item);
            
        }

        /// <summary>
        /// Saves an added or edited location through a new InventoryParameter, so the quantity
        /// reaches the store as a transaction rather than being written straight onto the location.
        /// Returns true without saving when data is not an ItemInventoryLocation. Returns false
        /// after showing the error text when saving throws.
        /// </summary>
        protected override bool SaveData(ref BusinessEntityBase data)
        {
            //Item Inventory Location
            var itemInventoryLocation = data as ItemInventoryLocation;
            if (itemInventoryLocation != null)
            {
                IsProcessing = true;

                try
                {
                    var newInventoryParameter = new InventoryParameter();
                    newInventoryParameter.Item = _inventoryParameter.Item;
                    newInventoryParameter.ItemInventoryLocation = itemInventoryLocation;
                    newInventoryParameter.ItemInventoryTransaction = new ItemInventoryTransaction();
                    
                    // For an existing location, CheckForChanges compares the pre-edit snapshot
                    // with the edited values. Its result becomes the transaction comment.
                    if (!itemInventoryLocation.IsNew)
                        newInventoryParameter.ItemInventoryTransaction.Comment = newInventoryParameter.CheckForChanges(_oldItemInventoryLocation, itemInventoryLocation);                    

                    // A new location is saved with quantity 0 and its entered quantity moves into
                    // the transaction. Entering 7 gives a transaction of 7 against a location
                    // stored at 0.
                    if (itemInventoryLocation.IsNew)
                    {
                        newInventoryParameter.ItemInventoryTransaction.Quantity = itemInventoryLocation.Quantity.Value;
                        newInventoryParameter.ItemInventoryLocation.Quantity = 0;
                    }
                    else
                        if (_oldItemInventoryLocation != null)
                        {
                            // For an edit, the location keeps its old quantity and the transaction
                            // carries the difference, with null counted as 0. Changing 10 to 15
                            // gives a transaction of 5 and a location quantity of 10. Changing 10
                            // to 4 gives a transaction of -6.
                            var newQuantity = itemInventoryLocation.Quantity.HasValue ? itemInventoryLocation.Quantity.Value : 0;
                            var oldQuantity = _oldItemInventoryLocation.Quantity.HasValue ? _oldItemInventoryLocation.Quantity.Value : 0;
                            newInventoryParameter.ItemInventoryTransaction.Quantity = newQuantity - oldQuantity;
                            newInventoryParameter.ItemInventoryLocation.Quantity = oldQuantity;                            
                        }                        

                    newInventoryParameter.SaveItemInventoryLocation();                    

                    // The saved entity is replaced by a fresh read by Id, so the caller gets the
                    // stored quantities after the save rather than the values prepared above.
                    data = _itemInventoryLocationManager.FindById(itemInventoryLocation.Id);//Recalculate
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        protected override void AddData(BusinessEntityBase data)
        {
            // The item is fetched again before the list reload because LoadMainListControlData
            // attaches the fresh rows to _inventoryParameter.Item. Reversing the order would leave
            // them on the discarded object.
            _inventoryParameter.Item = _itemManager.FindById(_inventoryParameter.Item.Id);

            LoadMainListControlData();


            inventoryBasicControl.CurrentItem = _inventoryParameter.Item;
            inventoryBasicControl.RefreshContent();
        }

        protected override BusinessEntityBase ShowEditDataDialog()
        {                
            // The current location is kept before the dialog opens so SaveData can compare old and
            // new quantities.
            _oldItemInventoryLocation = ItemInventoryLocation;
            var result = UIManager.UIManager.ShowItemInventoryLocationDialog(_inventoryParameter.Item, ItemInventoryLocation);

            return result;
        }

        protected override void ReplaceData(BusinessEntityBase oldData, BusinessEntityBase newData)
        {
            // Same refresh sequence as AddData: fetch the item again, reload the rows onto it,
            // then show it in the summary control.
            _inventoryParameter.Item = _itemManager.FindById(_inventoryParameter.Item.Id);

            LoadMainListControlData();

            inventoryBasicControl.CurrentItem = _inventoryParameter.Item;
            inventoryBasicControl.RefreshContent();

        }

        protected override bool ValidateDeleteData()
        {
            // Deleting is refused when the item has one location or none, when the selected
            // location holds a positive quantity, or when it is the default and CheckForDefault
            // returns false. A null quantity does not count as positive, because a lifted
            // comparison with null is false.
            if (_inventoryParameter.Item.ItemInventoryLocationList.Count <= 1)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("InventoryAdjustment", "OnlyLocationErrorMessage"));
                return false;
            }

            if (ItemInventoryLocation.Quantity > 0)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("InventoryAdjustment", "LocationQuantityErrorMessage"));
                return false;                
            }

            if (ItemInventoryLocation.DefaultLocation == true)
                if (!_inventoryParameter.CheckForDefault())
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("InventoryAdjustment", "NoDefaultErrorMessage"));
                    return false;   
                }

            return true;
        }

        /// <summary>
        /// Deletion goes through a new InventoryParameter carrying the item, the selected location
        /// and an empty transaction. With no location selected nothing is deleted and true is
        /// returned.
        /// </summary>
        protected override bool DeleteData()
        {
            //Item
            if (ItemInventoryLocation != null)
            {
                IsProcessing = true;

                try
                {
                    //Item Inventory Location                                                            
                    var newInventoryParameter = new InventoryParameter();
                    newInventoryParameter.Item = _inventoryParameter.Item;
                    newInventoryParameter.ItemInventoryLocation = ItemInventoryLocation;
                    newInventoryParameter.ItemInventoryTransaction = new ItemInventoryTransaction();

                    newInventoryParameter.DeleteItemInventoryLocation(); 
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        protected override void RemoveData(BusinessEntityBase data)
        {
            // Same refresh sequence as AddData, so totals and the remaining locations reflect the
            // deletion.
            _inventoryParameter.Item = _itemManager.FindById(_inventoryParameter.Item.Id);

            LoadMainListControlData();

            inventoryBasicControl.CurrentItem = _inventoryParameter.Item;
            inventoryBasicControl.RefreshContent();
        }

        /// <summary>
        /// Only the report type with code "048001" gets data: the rows as currently shown in the
        /// list. Any other report type receives null.
        /// </summary>
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            if (reportDivision.Report.ReportType.Code == "048001")
                return itemInventoryLocationListListView.Items;
            else
                return null;            
        }

        private void AdjustInventoryButton_Click(object sender, RoutedEventArgs e)
        {
            AdjustInventory();            
        }

        /// <summary>
        /// Needs both an item and a selected location. The transaction type is looked up by code
        /// "002" in the cache, and FirstOrDefault passes null to the dialog when no such type is
        /// cached.
        /// </summary>
        private void AdjustInventory()
        {
            if (_inventoryParameter.Item != null && ItemInventoryLocation != null)
            {
                var itemInventoryTransactionType =
                    CachedData.ItemInventoryTransactionTypeList.Where(itemInventoryTransactionType1 => itemInventoryTransactionType1.Code == "002").FirstOrDefault();

                var itemInventoryTransaction = UIManager.UIManager.ShowItemInventoryTransactionMaintenanceDialog(
                    itemInventoryTransactionType, _inventoryParameter.Item, ItemInventoryLocation.Location, _inventoryParameter.ItemInventoryLocation);


                // A null result means the dialog produced no transaction, and nothing happens.
                if (itemInventoryTransaction != null)
                {
                    // Something is saved only if the transaction changes something: a non-zero
                    // quantity, the standard-cost flag, or a cost. For example, quantity 0, flag
                    // false and cost null saves nothing.
                    if ((itemInventoryTransaction.Quantity != null && itemInventoryTransaction.Quantity != 0) || itemInventoryTransaction.SetAsStandardCost.Value || 
                        itemInventoryTransaction.Cost != null)
                    {
                        // On a failed save, SaveItemInventoryTransactionData has already shown the
                        // error and cleared IsProcessing, so returning here leaves no busy state
                        // behind.
                        if (!SaveItemInventoryTransactionData(ref itemInventoryTransaction))
                        {
                            return;
                        }

                        // load data
                        IsProcessing = true;

                        // The item and the location are both read again by Id, so the cost boxes,
                        // summary control and reselected row show the values recalculated by the
                        // save.
                        _inventoryParameter.Item = _itemManager.FindById(_inventoryParameter.Item.Id);
                        ItemInventoryLocation = _itemInventoryLocationManager.FindById(ItemInventoryLocation.Id);//Recalculate
                        LoadMainListControlData();

                        SetUpReadOnlyTextBox();

                        inventoryBasicControl.CurrentItem = _inventoryParameter.Item;
                        inventoryBasicControl.RefreshContent();

                        // The refreshed location is selected again so the user stays on the row
                        // just adjusted.
                        itemInventoryLocationListListView.SelectedItem = ItemInventoryLocation;

                        IsProcessing = false;
                    }
                }

            }
        }

        /// <summary>
        /// Saves the transaction through a new InventoryParameter tied to the current item and
        /// selected location, then replaces the caller's reference with the stored transaction by
        /// Id. With no transaction or no transaction manager it does nothing and reports success.
        /// On an exception it shows the error, clears IsProcessing and returns false.
        /// </summary>
        private bool SaveItemInventoryTransactionData(ref ItemInventoryTransaction itemInventoryTransaction)
        {
            // item inventory transaction   
            if (itemInventoryTransaction != null && _itemInventoryTransactionManager != null)
            {
                IsProcessing = true;

                try
                {
                    var newInventoryParameter = new InventoryParameter();
                    newInventoryParameter.Item = _inventoryParameter.Item;
                    newInventoryParameter.ItemInventoryLocation = ItemInventoryLocation;
                    newInventoryParameter.ItemInventoryTransaction = itemInventoryTransaction;

                    newInventoryParameter.SaveItemInventoryTransaction();

                    itemInventoryTransaction = _itemInventoryTransactionManager.FindById(itemInventoryTransaction.Id);
                    
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("InventoryAdjustment", "UnableSaveItemInventoryTransactionErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        private void ItemInventoryLocationListListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click is ignored in Add mode, matching the disabled adjust button. Otherwise
            // it behaves like that button.
            if (_mode == Lorrania.BusinessObjects.Enums.FileMode.Add)
                return;

            AdjustInventory();
        }

        private void ReserveQuantityMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ReserveQuantity();
        }

        /// <summary>
        /// Same flow as AdjustInventory, but with the transaction type coded "012". It returns
        /// early when there is no item or no selected location.
        /// </summary>
        private void ReserveQuantity()
        {
            if (_inventoryParameter.Item == null || ItemInventoryLocation == null)
                return;

            var itemInventoryTransactionType =
                CachedData.ItemInventoryTransactionTypeList.Where(itemInventoryTransactionType1 => itemInventoryTransactionType1.Code == "012").FirstOrDefault();

            var itemInventoryTransaction = UIManager.UIManager.ShowItemInventoryTransactionMaintenanceDialog(
                itemInventoryTransactionType, _inventoryParameter.Item, ItemInventoryLocation.Location,
                _inventoryParameter.ItemInventoryLocation);


            if (itemInventoryTransaction != null)
            {
                // The same filter and refresh as AdjustInventory, so a zero-effect transaction is
                // discarded here too.
                if ((itemInventoryTransaction.Quantity != null && itemInventoryTransaction.Quantity != 0) || itemInventoryTransaction.SetAsStandardCost.Value ||
                    itemInventoryTransaction.Cost != null)
                {
                    if (!SaveItemInventoryTransactionData(ref itemInventoryTransaction))
                    {
                        return;
                    }

                    // load data
                    IsProcessing = true;

                    _inventoryParameter.Item = _itemManager.FindById(_inventoryParameter.Item.Id);
                    ItemInventoryLocation = _itemInventoryLocationManager.FindById(ItemInventoryLocation.Id);//Recalculate
                    LoadMainListControlData();

                    SetUpReadOnlyTextBox();

                    inventoryBasicControl.CurrentItem = _inventoryParameter.Item;
                    inventoryBasicControl.RefreshContent();

                    itemInventoryLocationListListView.SelectedItem = ItemInventoryLocation;

                    IsProcessing = false;
                }
            }
        }

        private void TransferInventoryLocationButton_Click(object sender, RoutedEventArgs e)
        {
            // Transfers are made in their own window. Afterwards only the location rows are
            // reloaded, which shows the moved quantities.
            UIManager.UIManager.ShowInventoryLocationTransfer(_inventoryParameter.Item);

            LoadMainListControlData();
        }

        private void DocumentButton_Click(object sender, RoutedEventArgs e)
        {
            //Show the pick document window                                                   
            var documentType = CachedData.DocumentTypeList.Where(dt => dt.Code=="002" ).FirstOrDefault();//Item Document                

            UIManager.UIManager.ShowPickDocumentWindow(_inventoryParameter.Item.Id.ToString(), documentType);

            LoadDocumentAmount();
        }

        /// <summary>
        /// Hides the document button and returns 0 when there is no item, or when the manager
        /// returns no documents or an empty list. Otherwise it returns the number of documents
        /// found.
        /// </summary>
        private decimal GetDocumentCount()
        {
            if (_inventoryParameter.Item == null)
            {
                documentButton.Visibility = Visibility.Hidden;
                return 0;
            }

            var documentList = _documentManager.FindByItemId(_inventoryParameter.Item.Id, true);

            if (documentList == null || documentList.Count == 0)
            {
                documentButton.Visibility = Visibility.Hidden;
                return 0;
            }

            return documentList != null ? documentList.Count : 0;
        }

        private void LoadDocumentAmount()
        {
            var documentAmount = GetDocumentCount();
            // The count is passed into the localized "Documents" text, so the button caption shows
            // how many documents the item has.
            documentButton.Content = LorraniaGUILanguage.GetGUIText("Common", "Documents", documentAmount.ToString());
        }
    }
}
