/*
 * Shows one inventory item on a kiosk page: the search list picks the item, the detail fields show
 * its data, and read-only tables show where it is stocked and which work orders, sales lots,
 * invoice lines, receipts and price breaks refer to it. The base maintenance control drives the
 * flow by calling these overrides to query the search list, fetch the item again by Id, bind the
 * fields and fill the tables. Every table loader follows the same pattern: raise IsProcessing,
 * clear the source, query a service manager for the current Item, rebuild the columns, then lower
 * IsProcessing. The selection handlers check that flag and record the chosen row in a field.
 * Double-click handlers open the inventory adjust window, a work order window, or the documents
 * linked to the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Search;
using Lorrania.Client.Setup;
using Lorrania.Controls;
using CysaVio;
using Lorrania.Kios.WorkOrders;
using Lorrania.Kiosk.UIManager;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Persistence.WorkOrdersParameters;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Kiosk.InventoryPages
{
    /// <summary>
    /// Interaction logic for ItemMainControl.xaml
    /// </summary>
    public partial class ItemMainControl : LorraniaMaintenanceWindowUserControl
    {
        #region Private Variables

        /// <summary>
        /// Each service manager is taken from the shared ManagerFactory instance when the control
        /// is constructed and reused by every load on this page.
        /// </summary>
        private IItemManager _itemManager = Services.ManagerFactory.GetInstance().GetManager<IItemManager>();
        private IItemInventoryLocationManager _itemInventoryLocationManager = Services.ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
        /// <summary>
        /// The location row last selected in the locations table. Double-click editing uses it, so
        /// it must be set by the selection handler before the adjust window can open for a row.
        /// </summary>
        private ItemInventoryLocation _itemInventoryLocation;
        private IWorkOrderManager _workOrderManager = Services.ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
        /// <summary>
        /// The work order row last selected in the work orders table. The double-click handler
        /// reads it to decide which work order window to open.
        /// </summary>
        private WorkOrder _itemWO;
        private ISalesOrderManager _salesOrderManager = Services.ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();
        private ISalesOrderLineManager _salesLineOrderManager = Services.ManagerFactory.GetInstance().GetManager<ISalesOrderLineManager>();
        private ISalesOrderLineLotManager _salesOrderLineLotManager = Services.ManagerFactory.GetInstance().GetManager<ISalesOrderLineLotManager>();
        private SalesOrder _itemSO;
        private IInvoiceLineManager _lineLineManager = Services.ManagerFactory.GetInstance().GetManager<IInvoiceLineManager>();
        private IPurchaseOrderReceivingLineManager _purchaseOrderReceivingLineManager = Services.ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingLineManager>();
        private PurchaseOrder _itemPO;
        private Invoice _itemInvoice;

        #endregion

        #region Private Properties

        /// <summary>
        /// Typed view of the base class's WorkingData. The "as" cast yields null when WorkingData
        /// is null or holds another type, which is why every loader checks Item before using it.
        /// </summary>
        private Item Item
        {
            get { return WorkingData as Item; }
            set { WorkingData = value; }
        }

        #endregion


        #region Constructor

        public ItemMainControl()
        {
            // InitializeComponent has to run first, because Initialize reads
            // itemSearchUserControl, a named element that the XAML creates.
            InitializeComponent();

            Initialize();
        }
        #endregion

        #region Public Method

        /// <summary>
        /// Sets the module and permission codes and wires the kiosk search control in as the main
        /// list, then lets the base class finish its own setup.
        /// </summary>
        public override void Initialize()
        {
            try
            {
                // These codes are set ahead of base.Initialize() so they are already in place when
                // the base initialization runs.
                MaintenanceModuleCode = "013";
                MaintenanceModulePermissionCode = "013001";
                
                // From here on, every MainListControl override in this class casts this control to
                // ItemSearchKiosk to count, index, read and select rows.
                MainListControl = itemSearchUserControl;
                // Hidden, not collapsed, so the button keeps its layout space while staying
                // unavailable on the kiosk.
                itemSearchUserControl.ShowAddButton = Visibility.Hidden;
                base.Initialize();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Public entry point for other screens: it hands the item to the base OpenExist flow,
        /// which GetData and LoadControlsDataForOpenExist below take part in.
        /// </summary>
        public void OpenSelectedItem(Item itm)
        {
            OpenExist(itm);
        }
        #endregion

        #region Event Handling
        //Event Handling starts here
        //Form Event
       
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Puts keyboard focus in the search box once the control is loaded, so the user can
            // type a search at once.
            itemSearchUserControl.SetFocus();
        }
        #endregion End Form Event
        //End Form Event

        #region MainList User Control
        protected override void SetBinding()
        {
            
            // These path bindings resolve against the control's DataContext, so they follow
            // whatever item object the base class supplies and need no manual refresh.
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            otherDescriptionTextBox.SetBinding(TextBox.TextProperty, "OtherDescription");
            partNumberTextBox.SetBinding(TextBox.TextProperty, "PartNumber");
            revisionTextBox.SetBinding(TextBox.TextProperty, "Revision");

            // The decimal boxes bind their Value property instead of Text, so the numbers pass
            // through LorraniaDecimalTextBox as values and not as strings.
            maximumQuantityOnHandTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MaximumQuantityOnHand");
            minimumQuantityOrderedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MinimumQuantityOrder");
            reorderPointTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ReorderPoint");
            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            shippingNotesTextBox.SetBinding(TextBox.TextProperty, "ShippingNotes");

            // The inventory quantities are assigned, not bound, so they reflect the item only as
            // it was when SetBinding last ran. Every missing level shows 0: no item, no
            // ItemInventory, or a null quantity.
            if (Item != null)
            {
                if (Item.ItemInventory != null)
                {
                    if (Item.ItemInventory.QuantityOnHand != null)
                    {
                        // For example, a QuantityOnHand of 12.5 is shown as 12.5, while a null
                        // QuantityOnHand falls to the else branch and shows 0.
                        quantityOnHandTextBox.Value = Item.ItemInventory.QuantityOnHand;
                    }
                    else
                    {
                        quantityOnHandTextBox.Value = 0;
                    }

                    if (Item.ItemInventory.QuantityDemand != null)
                    {
                        quantityDemandTextBox.Value = Item.ItemInventory.QuantityDemand;
                    }
                    else
                    {
                        quantityDemandTextBox.Value = 0;
                    }

                    if (Item.ItemInventory.QuantityOrdered != null)
                    {
                        quantityOrderedTextBox.Value = Item.ItemInventory.QuantityOrdered;
                    }
                    else
                    {
                        quantityOrderedTextBox.Value = 0;
                    }

                    if (Item.ItemInventory.QuantityWorkInProcess != null)
                    {
                        quantityWorkInProcessTextBox.Value = Item.ItemInventory.QuantityWorkInProcess;
                    }
                    else
                    {
                        quantityWorkInProcessTextBox.Value = 0;
                    }

                    if (Item.ItemInventory.QuantityPull != null)
                    {
                        quantityPullTextBox.Value = Item.ItemInventory.QuantityPull;
                    }
                    else
                    {
                        quantityPullTextBox.Value = 0;
                    }
                }
                else
                {
                    // The item exists but has no inventory record, so all five quantity boxes are
                    // reset to 0 and no value from a previously shown item is left behind.
                    quantityOnHandTextBox.Value = 0;
                    quantityDemandTextBox.Value = 0;
                    quantityOrderedTextBox.Value = 0;
                    quantityWorkInProcessTextBox.Value = 0;
                    quantityPullTextBox.Value = 0;
                }
            }
            else
            {
                // With no item loaded at all, the quantities are also zeroed so the form shows a
                // blank state.
                quantityOnHandTextBox.Value = 0;
                quantityDemandTextBox.Value = 0;
                quantityOrderedTextBox.Value = 0;
                quantityWorkInProcessTextBox.Value = 0;
                quantityPullTextBox.Value = 0;
            }
            
        }

        /// <summary>
        /// Prepares the kiosk search list before the base class loads it. When an item is being
        /// edited, the search is preset to look up that item's part number, so the list can show
        /// and find the current record.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            ItemSearchKiosk isc = MainListControl as ItemSearchKiosk;
            if (isc != null)
            {
                // IsProcessing stays raised while the search control reinitializes, so selection
                // events raised during the reload are ignored by this page.
                IsProcessing = true;
                isc.UserContext = UserContext;
                // EditData is null or not an Item when nothing is being edited; the search
                // criteria are then left as they were and only Initialize runs.
                Item entityToFind = EditData as Item;
                if (entityToFind != null)
                {
                    // Advanced mode is used here together with zero values for type, field and
                    // match mode, so the lookup uses the search control's first option for each
                    // and matches on PartNumber.
                    isc.SearchMode = SearchMode.Advance;
                    isc.SearchType = 0;
                    isc.SearchBy = 0;
                    isc.SearchAt = 0;
                    isc.SearchValue = entityToFind.PartNumber;
                }
                isc.Initialize();
                IsProcessing = false;
                // The base load runs only after the search control has its user context and
                // criteria, and only when the main list really is an ItemSearchKiosk.
                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// Forwards the row count from the kiosk search list. It returns 0 when MainListControl is
        /// not an ItemSearchKiosk.
        /// </summary>
        protected override int GetMainListControlItemCount()
        {
            int toReturn = 0;
            ItemSearchKiosk isc = MainListControl as ItemSearchKiosk;
            if (isc != null)
            {
                toReturn = isc.GetItemCount();
            }
            return toReturn;
        }

        /// <summary>
        /// Finds where the given entity sits in the search list. The cast to Item turns any other
        /// entity type into null before the lookup.
        /// </summary>
        protected override int GetMainListControlItemIndexOf(BusinessEntityBase selectedItem)
        {
            int toReturn = 0;
            ItemSearchKiosk isc = MainListControl as ItemSearchKiosk;
            if (isc != null)
            {
                toReturn = isc.GetItemIndexOf(selectedItem as Item);
            }
            return toReturn;
        }

        /// <summary>
        /// Returns the search list row at the given index, or null when the main list is not an
        /// ItemSearchKiosk.
        /// </summary>
        protected override BusinessEntityBase GetMainListControlItem(int index)
        {
            BusinessEntityBase toReturn = null;
            ItemSearchKiosk isc = MainListControl as ItemSearchKiosk;
            if (isc != null)
            {
                toReturn = isc.GetItem(index);
            }
            return toReturn;
        }

        //Get Selected Index
        protected override int GetMainListControlSelectedIndex()
        {
            // Starts from 0 and is replaced by the search list's own selected index whenever the
            // kiosk search control is present.
            int toReturn = 0;
            ItemSearchKiosk isc = MainListControl as ItemSearchKiosk;
            if (isc != null)
            {
                toReturn = isc.GetSelectedIndex();
            }
            return toReturn;
        }

        //Get Selected Item
        protected override BusinessEntityBase GetMainListControlSelectedItem()
        {
            // The selected row comes back typed as BusinessEntityBase so the base class can treat
            // it like the other maintenance screens do.
            BusinessEntityBase toReturn = null;
            ItemSearchKiosk isc = MainListControl as ItemSearchKiosk;
            if (isc != null)
            {
                toReturn = isc.GetSelectedItem();
            }
            return toReturn;
        }

        //Set Selected Index
        protected override void SelectMainListControlItem(int index)
        {
            // Only a null MainListControl is checked here; the cast result isc is then used
            // directly to select the row.
            if (MainListControl != null)
            {
                ItemSearchKiosk isc = MainListControl as ItemSearchKiosk;
                isc.Select(index);
            }
        }
        #endregion

        #region Data

        /// <summary>
        /// Fetches a fresh copy of an existing item by Id so the page works on stored data rather
        /// than the list row. New items, non-Item inputs and a missing manager all return null.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase toReturn = null;
            Item entityToFind = existData as Item;

            if (entityToFind != null)
            {
                // IsNew is compared with false, so an item that has not been stored yet is never
                // looked up by Id.
                if (entityToFind.IsNew == false && _itemManager != null)
                {
                    toReturn = _itemManager.FindById(entityToFind.Id);
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Fills every related table after an item is opened. Pricing needs AccessPrivilege on the
        /// kiosk-wide permission; without it, both the pricing label and its table are collapsed.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            LoadItemInventoryLocationsListViewData();
            LoadWorkOrdersListViewData();
            LoadSalesOrdersListViewData();
            LoadShippingListViewData();
            LoadPurchaseOrdersListViewData();

            // AccessPrivilege must be exactly true. A null permission object or a false
            // AccessPrivilege hides pricing.
            if (UIManager.UIManager.MaintenancePermission != null && UIManager.UIManager.MaintenancePermission.AccessPrivilege == true)
            {
                LoadItemPricingListViewData();
            }
            else
            {
                // The label and the table are collapsed, not hidden, so they take no layout space
                // on screens without pricing access.
                itemPricingLabel.Visibility = Visibility.Collapsed;
                itemPricingListView.Visibility = Visibility.Collapsed;
            }
        }


        #endregion

        #region Item Inventory Location ListView
        /// <summary>
        /// Reloads the stock locations of the current item and shows them in the locations table.
        /// </summary>
        private void LoadItemInventoryLocationsListViewData()
        {
            IsProcessing = true;

            // The source is cleared first, so a missing item or a null result leaves the table
            // empty and shows no rows from the previous item.
            itemInventoryLocationsListView.ItemsSource = null;
            if (Item != null)
            {
                // The locations are queried again by item Id each time the item opens, not reused
                // from the item object, so stock changes made in the adjust window show up here.
                var itemInventoryLocationList = _itemInventoryLocationManager.FindByItemId(Item.Id);
                if (itemInventoryLocationList != null)
                {
                    // The list is also stored on the item, so the table and
                    // Item.ItemInventoryLocationList refer to the same collection.
                    Item.ItemInventoryLocationList = new System.Collections.ObjectModel.ObservableCollection<ItemInventoryLocation>(itemInventoryLocationList);
                    itemInventoryLocationsListView.ItemsSource = Item.ItemInventoryLocationList;
                }
            }

            // The columns are rebuilt even when no data was found, so the headers still show over
            // an empty table.
            SetupItemInventoryLocationsListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Builds a new read-only GridView for the locations table. The counter i inserts each
        /// column after the one before, giving the order code, location, type, quantity, default
        /// flag, container, revision and comment.
        /// </summary>
        private void SetupItemInventoryLocationsListView()
        {
            GridView toReturn = new GridView();
            // Users may drag the columns into another order, but the reorder lasts only until the
            // next load, because a new GridView replaces this one.
            toReturn.AllowsColumnReorder = true;
            toReturn.Columns.Clear();

            int i = 0;

            // Dotted paths such as Location.Code read nested properties of each row; if Location
            // is null, the binding shows a blank cell and no error.
            GridViewColumn gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Location.Code", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Location"), TextAlignment.Center, "Location.Description", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "LocationType"), TextAlignment.Center, "Location.LocationType.Description", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Quantity"), TextAlignment.Center, "Quantity", TextAlignment.Right, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            // DefaultLocation is shown through a boolean column instead of a text column, so the
            // flag does not appear as the words True or False.
            gvc = Setup.AddListViewBooleanColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "DefaultLocation"), TextAlignment.Center, "DefaultLocation", null, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Container"), TextAlignment.Center, "Container", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Revision"), TextAlignment.Center, "Revision", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Comment"), TextAlignment.Center, "Comment", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);


            itemInventoryLocationsListView.View = toReturn;
        }

        /// <summary>
        /// Records the clicked location for EditItemInventoryLocation. Changes raised while a table
        /// is being reloaded are skipped, so clearing ItemsSource does not overwrite the field.
        /// </summary>
        private void ItemInventoryLocationsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            _itemInventoryLocation = itemInventoryLocationsListView.SelectedItem as ItemInventoryLocation;
        }

        /// <summary>
        /// Opens stock adjustment for the selected location, but only for users whose base-class
        /// permission grants modify rights.
        /// </summary>
        private void ItemInventoryLocationsListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // ModifyPrivilege is treated as a nullable flag: both false and null count as no
            // permission, so only an explicit true continues.
            if (MaintenancePermission.ModifyPrivilege == false || MaintenancePermission.ModifyPrivilege == null)
            {
                return;
            }

            EditItemInventoryLocation();
        }

        /// <summary>
        /// Opens the adjust window for the location chosen last. It does nothing until a location
        /// row has been selected.
        /// </summary>
        private void EditItemInventoryLocation()
        {
            if (_itemInventoryLocation != null)
            {
                // When the form holds unsaved edits and the user confirms, they are saved before
                // the adjust window opens, so the adjustment does not run against an item with
                // pending changes.
                if (IsEdit && ConfirmSave())
                {
                    Save();
                }

                // The adjust window gets both the item and the chosen location, and the reload
                // below runs only after it has been shown.
                UIManager.UIManager.ShowKioskAdjustInventoryWindow(Item, _itemInventoryLocation);
                // The item is opened again through the base OpenExist flow, so the quantities and
                // tables are rebuilt from stored data after the adjustment.
                OpenExist(Item);
            }
        }

        private void AddItemInventoryLocationButton_Click(object sender, RoutedEventArgs e)
        {
            AddItemInventoryLocation();
        }

        /// <summary>
        /// Opens the adjust window without a location, so stock for a new location can be entered,
        /// then reopens the item so the tables are refreshed. Nothing happens when no item is
        /// loaded.
        /// </summary>
        private void AddItemInventoryLocation()
        {
            if (Item != null)
            {
                // This overload gets the item alone; the edit path passes a location as well.
                UIManager.UIManager.ShowKioskAdjustInventoryWindow(Item);
                OpenExist(Item);
            }
            
        }

        #endregion

        #region Work Orders ListView

        /// <summary>
        /// Lists the work orders whose item part number exactly matches the current item's, for the
        /// user's current division.
        /// </summary>
        private void LoadWorkOrdersListViewData()
        {
            IsProcessing = true;

            itemWorkOrdersListView.ItemsSource = null;
            if (Item != null)
            {

                // Both status fields are looked up in the cached status list by code.
                // FirstOrDefault leaves a field null when no cached status has that code.
                WorkOrderMainSearchCriteria criteria = new WorkOrderMainSearchCriteria();
                criteria.WorkOrderStatus = Services.Cache.CachedData.WorkOrderStatusList.Where(wos => wos.Code == "001").FirstOrDefault();
                criteria.CancelledStatus = Services.Cache.CachedData.WorkOrderStatusList.Where(wos => wos.Code == "005").FirstOrDefault();
                // The search is on the part number text, not on the item Id, and SearchAt is
                // Exactly, so only an identical part number matches.
                criteria.SeachValue = Item.PartNumber;
                criteria.Search = WorkOrderDictionary.WorkOrderSearchTypeEnum.ItemPartNumber;
                criteria.SearchAt = SearchDictionary.SearchAtEnumAdv.Exactly;
                // The date range spans two hundred years centred on today, so in practice the date
                // filter lets every work order through.
                criteria.DateRangeFrom = DateTime.Today.AddYears(-100);
                criteria.DateRangeTo = DateTime.Today.AddYears(100);

                // The division Id comes from the user context, so work orders of other divisions
                // are not listed.
                List<WorkOrder> workOrdersList = _workOrderManager.FindByCriteria(criteria, UserContext.CurrentDivision.Id);
                if (workOrdersList != null)
                {
                    // The result is wrapped in a new ObservableCollection; a null result leaves
                    // the table empty, since the source was cleared above.
                    itemWorkOrdersListView.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<WorkOrder>(workOrdersList);
                }
            }

            SetupWorkOrdersListView();

            IsProcessing = false;
        }


        /// <summary>
        /// Builds the work order columns in a fixed order: number, status, quantity fabricated,
        /// quantity complete, revision, create date, due date, estimated hours and actual hours.
        /// </summary>
        private void SetupWorkOrdersListView()
        {
            GridView toReturn = new GridView();
            toReturn.AllowsColumnReorder = true;
            toReturn.Columns.Clear();

            int i = 0;

            GridViewColumn gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "WorkOrder"), TextAlignment.Center, "WorkOrderNumber", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Status"), TextAlignment.Center, "WorkOrderStatus.Description", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            // Quantities and hours here use plain text columns, unlike the quantity and date
            // column types used in the sales order table.
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "QuantityFabricated"), TextAlignment.Center, "QuantityFab", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "QuantityCompletedShort"), TextAlignment.Center, "WorkOrderTotal.QuantityComplete", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Revision"), TextAlignment.Center, "Revision", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "CreateDate"), TextAlignment.Center, "CreateDate", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "DueDate"), TextAlignment.Center, "DueDate", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "EstimatedHours"), TextAlignment.Center, "WorkOrderTotal.TotalEstimatedHours", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ActualHours"), TextAlignment.Center, "WorkOrderTotal.ActualHours", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;



            itemWorkOrdersListView.View = toReturn;
        }

        /// <summary>
        /// Records the selected work order for the double-click handler, ignoring selection changes
        /// raised while a table is being reloaded.
        /// </summary>
        private void ItemWorkOrdersListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            _itemWO = itemWorkOrdersListView.SelectedItem as WorkOrder;
        }

        /// <summary>
        /// Opens the work order window for the row last recorded by the selection handler; nothing
        /// opens while that field is null.
        /// </summary>
        private void ItemWorkOrdersListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (_itemWO != null)
            {
                Lorrania.Kiosk.UIManager.UIManager.ShowWorkOrderMainWindow(_itemWO.Id);
            }
        }

        #endregion

        #region Sales Order ListView

        /// <summary>
        /// Lists the sales order line lots for the current item, with forecast and planned lines
        /// and lots that already have work orders included.
        /// </summary>
        private void LoadSalesOrdersListViewData()
        {
            IsProcessing = true;

            itemSalesOrdersListView.ItemsSource = null;

            if (Item != null)
            {
                // The criteria filter on the Item object itself and on a due-date window of two
                // hundred years centred on today.
                NewWorkOrderSearchCriteria criteria = new NewWorkOrderSearchCriteria();

                criteria.Item = Item;
                criteria.DueDateRangeFrom = DateTime.Today.AddYears(-100);
                criteria.DueDateRangeTo = DateTime.Today.AddYears(100);
                // All three include flags are set, so these rows are listed next to the ordinary
                // ones.
                criteria.IncludeForecast = true;
                criteria.IncludePlanned = true;
                criteria.IncludeJobsWithWO = true;

                // The rows come back as JobNumberQuery results, so the columns below and the
                // double-click handler bind to and read that type.
                List<JobNumberQuery> salesOrdersList = _salesOrderLineLotManager.FindByCondition(criteria);
                if (salesOrdersList != null)
                {
                    itemSalesOrdersListView.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<JobNumberQuery>(salesOrdersList);
                }
            }

            SetupSalesOrdersListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Builds the sales order columns. The due date uses a date column and the three quantities
        /// use quantity columns, so they are formatted unlike plain text.
        /// </summary>
        private void SetupSalesOrdersListView()
        {
            GridView toReturn = new GridView();
            toReturn.AllowsColumnReorder = true;
            toReturn.Columns.Clear();

            int i = 0;

            GridViewColumn gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "SalesOrderNumber"), TextAlignment.Center, "SalesOrderId", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "JobNumber"), TextAlignment.Center, "JobNumber", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Status"), TextAlignment.Center, "SalesOrderLineLotStatus", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Customer"), TextAlignment.Center, "Customer", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumber"), TextAlignment.Center, "PurchaseOrderNumber", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumber"), TextAlignment.Center, "WorkOrderNumber", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            // DueDate is formatted by the date column type rather than shown as raw text.
            gvc = Setup.AddListViewDateColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "DueDate"), TextAlignment.Center, "DueDate", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            // Due, shipped and to-fabricate quantities all use the quantity column type.
            gvc = Setup.AddListViewQuantityColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "QuantityDue"), TextAlignment.Center, "QuantityDue", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewQuantityColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "QuantityShipped"), TextAlignment.Center, "QuantityShipped", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewQuantityColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "QuantityToFabricate"), TextAlignment.Center, "QuantityToFabricate", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;

            itemSalesOrdersListView.View = toReturn;
        }

        private void ItemSalesOrdersListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            _itemSO = itemSalesOrdersListView.SelectedItem as SalesOrder;
        }

        /// <summary>
        /// Reads the selected row directly instead of a stored field, and opens the documents of
        /// the sales order that row belongs to.
        /// </summary>
        private void ItemSalesOrdersListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            JobNumberQuery salesOrderLot = itemSalesOrdersListView.SelectedItem as JobNumberQuery;
            if (salesOrderLot != null)
            {
                // SalesOrderId may be null; ShowDocuments then opens nothing.
                ShowDocuments(salesOrderLot.SalesOrderId, DocumentTypeBusinessEntity.SalesOrderDocumentTypeCode);
            }
        }

        /// <summary>
        /// The documents of a record the item appears in (the kiosk has no order or invoice screens).
        /// </summary>
        private void ShowDocuments(int? recordId, string documentTypeCode)
        {
            // Finds the document type by code in the cached list. An unknown code gives null, and
            // then no window opens.
            DocumentType documentType = CachedData.DocumentTypeList.Where(documentType1 => documentType1.Code == documentTypeCode).FirstOrDefault();
            // Both the record Id and the document type are required; if either is missing the call
            // does nothing and reports nothing.
            if (recordId != null && documentType != null)
            {
                // The Id is passed as a string, so an Id of 42 reaches the document window as
                // "42".
                UIManager.UIManager.ShowKioskPickDocumentWindow(recordId.ToString(), documentType);
            }
        }



        #endregion

        #region Shipping ListView

        /// <summary>
        /// Lists the invoice lines that contain the current item, within a date window of two
        /// hundred years centred on today.
        /// </summary>
        private void LoadShippingListViewData()
        {
            IsProcessing = true;

            itemShippingListView.ItemsSource = null;

            if (Item != null)
            {
                // The lines are looked up by item Id, unlike work orders, which are matched by
                // part number text.
                var shippingsList = _lineLineManager.FindByDatesAndItemId(Item.Id, DateTime.Today.AddYears(-100), DateTime.Today.AddYears(100));
                if (shippingsList != null)
                {
                    itemShippingListView.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<InvoiceLine>(shippingsList);
                }
            }

            SetupShippingListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Builds the shipping columns. Price and extended amount are added at the end only when
        /// the kiosk-wide permission grants AccessPrivilege.
        /// </summary>
        private void SetupShippingListView()
        {
            GridView toReturn = new GridView();
            toReturn.AllowsColumnReorder = true;
            toReturn.Columns.Clear();

            int i = 0;

            GridViewColumn gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Invoice"), TextAlignment.Center, "Invoice.Invoice", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort"), TextAlignment.Center, "LineReferenceNumber", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Customer"), TextAlignment.Center, "Invoice.Party.Name", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Revision"), TextAlignment.Center, "Revision", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewDateColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ShipDate"), TextAlignment.Center, "Invoice.ShipDate", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Quantity"), TextAlignment.Center, "Quantity", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;

            // A null permission object and a false or null AccessPrivilege both leave out the two
            // money columns, so such users see quantities without prices.
            if (UIManager.UIManager.MaintenancePermission != null)
            {
                if (UIManager.UIManager.MaintenancePermission.AccessPrivilege == true)
                {
                    gvc = Setup.AddListViewCurrencyColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Price"), TextAlignment.Center, "Price", TextAlignment.Left, null, double.NaN);
                    toReturn.Columns.Insert(i, gvc);
                    i++;
                    gvc = Setup.AddListViewCurrencyColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmount"), TextAlignment.Center, "ExtendedAmount", TextAlignment.Left, null, double.NaN);
                    toReturn.Columns.Insert(i, gvc);
                    i++;
                }
            }

            itemShippingListView.View = toReturn;
        }

        private void ItemShippingListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            _itemInvoice = itemShippingListView.SelectedItem as Invoice;
        }

        /// <summary>
        /// Opens the documents of the invoice that the selected line belongs to, found through the
        /// line's InvoiceFK.
        /// </summary>
        private void ItemShippingListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            InvoiceLine invoiceLine = itemShippingListView.SelectedItem as InvoiceLine;
            if (invoiceLine != null)
            {
                // A null InvoiceFK or a missing invoice document type in the cache means no window
                // opens.
                ShowDocuments(invoiceLine.InvoiceFK, DocumentTypeBusinessEntity.InvoiceDocumentTypeCode);
            }
        }

        #endregion

        #region Item Pricing ListView
        /// <summary>
        /// Turns the item's eight numbered price-break fields into eight BreakOut rows, so the
        /// pricing table can show them as a list.
        /// </summary>
        private void LoadItemPricingListViewData()
        {
            IsProcessing = true;

            //Clear item
            itemPricingListView.ItemsSource = null;

            if (Item != null)
            {
                // SortBreakOuts runs on the item first, before any of its numbered fields are read
                // below.
                Item.SortBreakOuts();
                // A new collection is built on every load, so the rows belong to this table and
                // are never added to the item.
                System.Collections.ObjectModel.ObservableCollection<BreakOut> breakoutWithOnlyPricingTab = new System.Collections.ObjectModel.ObservableCollection<BreakOut>();

                // Each row takes its OrderNumber from its slot, 1 through 8, and PartyBreakOut is
                // always false, so every row is an item-level break and none is customer-specific.
                BreakOut breakOut = new BreakOut();
                breakOut.OrderNumber = 1;
                breakOut.PartyBreakOut = false;
                breakOut.Quantity = Item.Quantity1;
                breakOut.Price = Item.Price1;
                // Commodity price and percentage come from single item-wide values and are copied
                // only to breaks that have a quantity. For example, if Quantity1 is 100 and
                // Quantity2 is null, row 1 shows the commodity values and row 2 shows blanks.
                if (breakOut.Quantity != null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }
                // Markup, sell price and MSRP come from the slot's own numbered fields, unlike the
                // commodity values, which are shared by all breaks.
                breakOut.MarkupPercentage = Item.MarkupPercentage1;
                breakOut.SellPrice = Item.SellPrice1;
                breakOut.MSRP = Item.MSRP1;
                breakoutWithOnlyPricingTab.Add(breakOut);

                // Slots 2 to 8 repeat the slot 1 steps with their own numbered fields. All eight
                // rows are added even when a slot is empty, so the table always has eight rows.
                breakOut = new BreakOut();
                breakOut.OrderNumber = 2;
                breakOut.PartyBreakOut = false;
                breakOut.Quantity = Item.Quantity2;
                breakOut.Price = Item.Price2;
                if (breakOut.Quantity != null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }
                breakOut.MarkupPercentage = Item.MarkupPercentage2;
                breakOut.SellPrice = Item.SellPrice2;
                breakOut.MSRP = Item.MSRP2;
                breakoutWithOnlyPricingTab.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 3;
                breakOut.PartyBreakOut = false;
                breakOut.Quantity = Item.Quantity3;
                breakOut.Price = Item.Price3;
                if (breakOut.Quantity != null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }
                breakOut.MarkupPercentage = Item.MarkupPercentage3;
                breakOut.SellPrice = Item.SellPrice3;
                breakOut.MSRP = Item.MSRP3;
                breakoutWithOnlyPricingTab.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 4;
                breakOut.PartyBreakOut = false;
                breakOut.Quantity = Item.Quantity4;
                breakOut.Price = Item.Price4;
                if (breakOut.Quantity != null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }
                breakOut.MarkupPercentage = Item.MarkupPercentage4;
                breakOut.SellPrice = Item.SellPrice4;
                breakOut.MSRP = Item.MSRP4;
                breakoutWithOnlyPricingTab.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 5;
                breakOut.PartyBreakOut = false;
                breakOut.Quantity = Item.Quantity5;
                breakOut.Price = Item.Price5;
                if (breakOut.Quantity != null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }
                breakOut.MarkupPercentage = Item.MarkupPercentage5;
                breakOut.SellPrice = Item.SellPrice5;
                breakOut.MSRP = Item.MSRP5;
                breakoutWithOnlyPricingTab.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 6;
                breakOut.PartyBreakOut = false;
                breakOut.Quantity = Item.Quantity6;
                breakOut.Price = Item.Price6;
                if (breakOut.Quantity != null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }
                breakOut.MarkupPercentage = Item.MarkupPercentage6;
                breakOut.SellPrice = Item.SellPrice6;
                breakOut.MSRP = Item.MSRP6;
                breakoutWithOnlyPricingTab.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 7;
                breakOut.PartyBreakOut = false;
                breakOut.Quantity = Item.Quantity7;
                breakOut.Price = Item.Price7;
                if (breakOut.Quantity != null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }
                breakOut.MarkupPercentage = Item.MarkupPercentage7;
                breakOut.SellPrice = Item.SellPrice7;
                breakOut.MSRP = Item.MSRP7;
                breakoutWithOnlyPricingTab.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 8;
                breakOut.PartyBreakOut = false;
                breakOut.Quantity = Item.Quantity8;
                breakOut.Price = Item.Price8;
                if (breakOut.Quantity != null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }
                breakOut.MarkupPercentage = Item.MarkupPercentage8;
                breakOut.SellPrice = Item.SellPrice8;
                breakOut.MSRP = Item.MSRP8;
                breakoutWithOnlyPricingTab.Add(breakOut);

                // The pricing table is bound only when an item is loaded; otherwise it stays empty
                // after the clear above.
                itemPricingListView.ItemsSource = breakoutWithOnlyPricingTab;
            }

            // The columns are set up even without an item, so the empty table still shows its
            // headers.
            SetupItemPricingListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Builds the pricing columns: quantity, base cost, commodity price and percentage, markup
        /// or margin, sell price and MSRP.
        /// </summary>
        private void SetupItemPricingListView()
        {
            GridView toReturn = new GridView();
            toReturn.AllowsColumnReorder = true;
            toReturn.Columns.Clear();

            int i = 0;

            GridViewColumn gvc = Setup.AddListViewQuantityColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Quantity"), TextAlignment.Center, "Quantity", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewCurrencyColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "BaseCost"), TextAlignment.Center, "Price", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewCurrencyColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "CommodityPrice"), TextAlignment.Center, "CommodityPrice", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewPercentColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "CommodityPercentage"), TextAlignment.Center, "CommodityPercentage", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;

            // Only the header text changes with the division setting. The column stays bound to
            // MarkupPercentage in both cases, so a division that uses margin sees the same value
            // under a margin heading.
            string markupOrMargin = "MarkupPercentage";
            // With no division parameters, the header keeps the markup text.
            if (UserContext.CurrentDivision.DivisionParameter != null)
            {
                if (UserContext.CurrentDivision.DivisionParameter.UseMarkup == false)
                {
                    markupOrMargin = "MarginPercentage";
                }
            }
            // The text key is chosen above, but the binding path is the fixed string
            // "MarkupPercentage".
            gvc = Setup.AddListViewPercentColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", markupOrMargin), TextAlignment.Center, "MarkupPercentage", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;

            gvc = Setup.AddListViewCurrencyColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "SellPrice"), TextAlignment.Center, "SellPrice", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewCurrencyColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "MSRP"), TextAlignment.Center, "MSRP", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;

            itemPricingListView.View = toReturn;
        }
        #endregion

        #region Purchase Orders ListView

        /// <summary>
        /// Lists the purchase order receiving lines for the current item, within a date window of
        /// two hundred years centred on today.
        /// </summary>
        private void LoadPurchaseOrdersListViewData()
        {
            IsProcessing = true;

            itemPurchaseOrdersListView.ItemsSource = null;

            if (Item != null)
            {
                // Like shipping, this lookup uses the item Id and a date range, here through the
                // receiving-line manager.
                var purchaseOrdersList = _purchaseOrderReceivingLineManager.FindByDatesAndItemId(Item.Id, DateTime.Today.AddYears(-100), DateTime.Today.AddYears(100));
                if (purchaseOrdersList != null)
                {
                    itemPurchaseOrdersListView.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<PurchaseOrderReceivingLine>(purchaseOrdersList);
                }
            }

            SetupPurchaseOrdersListView();
            IsProcessing = false;
        }

        /// <summary>
        /// Builds the receiving columns. Price and extended amount are added only with
        /// AccessPrivilege, under the same rule as the shipping table.
        /// </summary>
        private void SetupPurchaseOrdersListView()
        {
            GridView toReturn = new GridView();
            toReturn.AllowsColumnReorder = true;
            toReturn.Columns.Clear();

            int i = 0;
            GridViewColumn gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumber"), TextAlignment.Center, "PurchaseOrderNumber", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            // This column shows the PurchaseOrderReceivingFK key value as text, and the
            // double-click handler uses the same key to find documents.
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderReceiving"), TextAlignment.Center, "PurchaseOrderReceivingFK", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Revision"), TextAlignment.Center, "Revision", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Quantity"), TextAlignment.Center, "Quantity", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;
            gvc = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ReceiveDate"), TextAlignment.Center, "ReceiveDate", TextAlignment.Left, null, double.NaN);
            toReturn.Columns.Insert(i, gvc);
            i++;

            // Users without the permission object, or without AccessPrivilege set to true, see
            // receipts without any money columns.
            if (UIManager.UIManager.MaintenancePermission != null)
            {
                if (UIManager.UIManager.MaintenancePermission.AccessPrivilege == true)
                {
                    gvc = Setup.AddListViewCurrencyColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Price"), TextAlignment.Center, "Price", TextAlignment.Left, null, double.NaN);
                    toReturn.Columns.Insert(i, gvc);
                    i++;
                    gvc = Setup.AddListViewCurrencyColumn(Lorrania.Controls.ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmount"), TextAlignment.Center, "ExtendedAmount", TextAlignment.Left, null, double.NaN);
                    toReturn.Columns.Insert(i, gvc);
                    i++;
                }
            }

            itemPurchaseOrdersListView.View = toReturn;
        }

        private void ItemPurchaseOrdersListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            _itemPO = itemPurchaseOrdersListView.SelectedItem as PurchaseOrder;
        }

        /// <summary>
        /// Opens the documents of the receiving record the selected line belongs to, reading the
        /// row directly from the table.
        /// </summary>
        private void ItemPurchaseOrdersListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            PurchaseOrderReceivingLine receivingLine = itemPurchaseOrdersListView.SelectedItem as PurchaseOrderReceivingLine;
            if (receivingLine != null)
            {
                // The foreign key is used as the record Id with the receiving document type. A
                // null key opens nothing.
                ShowDocuments(receivingLine.PurchaseOrderReceivingFK, DocumentTypeBusinessEntity.PurchaseOrderReceivingDocumentTypeCode);
            }
        }

        #endregion
    }
}
