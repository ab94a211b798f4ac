/*
 * Builds a sales order from a request for quote. Each quantity break on the quote's lines becomes
 * one grid row. The user checks rows, may split a row into lots, picks addresses and a due date,
 * and on save each checked row becomes a sales order line. The grid's ObservableCollection of
 * RFQToSalesOrder rows is the shared working state: the load step fills it, the cell, edit,
 * check-all and due-date handlers change it, and SetSOLines reads it at save time. Handlers use
 * the base IsProcessing flag as a guard and return early while it is set, so updates made in code
 * do not start further handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lorrania.BusinessObjects; 
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Client.CreateWindows
{
    /// <summary>
    /// Interaction logic for RequestForQuoteCreateSalesOrder.xaml
    /// </summary>
    public partial class RequestForQuoteCreateSalesOrder : LorraniaMaintenanceDialogUserControl
    {

        #region Fields
        /// <summary>
        /// Managers are fetched in Initialize. The precompile actions, the grid load, the address
        /// loading and the save path dereference them, so Initialize has to run before any of
        /// those.
        /// </summary>
        private IAddressManager _addressManager;
        private IItemManager _itemManager;
        private IItemInventoryLocationManager _itemInventoryLocationManager;
        private IRequestForQuoteLineQuantityManager _requestForQuoteLineQuantityManager;
        private ISalesOrderManager _salesOrderManager;
        private ISalesOrderLineItemInventoryLocationManager _salesOrderLineItemInventoryLocationManager;
        /// <summary>
        /// The quote passed to the constructor. SetRFQToSalesOrder and CreateSOLine fill in its
        /// lines' quantity lists and Item references in place when they are missing, so later reads
        /// reuse what was loaded.
        /// </summary>
        private RequestForQuote _requestForQuote;
        /// <summary>
        /// Row currently selected in the grid. It is set by the selection handler and by
        /// SetupControlsForCreateNew, and read by LoadItemDetail and the lot edit handler.
        /// </summary>
        private RFQToSalesOrder _rfqToSalesOrder;

        #endregion
        
        #region Properties

        /// <summary>
        /// Gets or sets get or set SalesOrder
        /// </summary>
        private SalesOrder SalesOrder
        {
            // Typed view over the base WorkingData. The "as" cast yields null if WorkingData holds
            // something that is not a SalesOrder, and LoadAddressComboBoxesData checks for that.
            get { return WorkingData as SalesOrder; }
            set { WorkingData = value; }
        }

        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Only stores the quote. Managers and data are not touched until the base lifecycle calls
        /// Initialize and the load and setup overrides.
        /// </summary>
        public RequestForQuoteCreateSalesOrder(RequestForQuote requestForQuote)
        {
            this._requestForQuote = requestForQuote;
            // The quote is stored before InitializeComponent, so it is already set if anything
            // raised during component setup reaches it.
            InitializeComponent();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// User control init
        /// </summary>
        public override void Initialize()
        {
            // Each manager comes from the shared ManagerFactory instance and is assigned before
            // base.Initialize runs, so base steps that call back into overrides already find them
            // set.
            _addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            _requestForQuoteLineQuantityManager = ManagerFactory.GetInstance().GetManager<IRequestForQuoteLineQuantityManager>();
            _salesOrderManager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();
            _salesOrderLineItemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineItemInventoryLocationManager>();
            base.Initialize();
        }
        #endregion

        #region Protected Methods and Operators
        /// <summary>
        /// Returns warm-up actions for the base class to run. Each action calls CompileFunction for
        /// a manager query by name. FindByPartyId is used again in LoadAddressComboBoxesData,
        /// FindDefaultByItemId in LoadItemDetail and FindById in SaveData. The last action runs the
        /// same cached-status lookup as LoadItemDetail and throws the result away.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            return new List<Action>
                {
                    //Precompile
                    new Action(() => _addressManager.CompileFunction("FindByPartyId")),
                    new Action(() => _addressManager.CompileFunction("FindShippingAddressByPartyId")),
                    new Action(() => _itemInventoryLocationManager.CompileFunction("FindDefaultByItemId")),
                    new Action(() => _salesOrderManager.CompileFunction("FindById")),
                    new Action(() => CachedData.SalesOrderStatusList.Where(salesOrderStatus1 => salesOrderStatus1.Code == "005").FirstOrDefault())
                };
        }
        /// <summary>
        /// Only the term list needs loading here. Grid rows are built later in SetupControls and
        /// address lists in SetBinding.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadTermComboBox();
        }

        #endregion

        #region Private Methods

        //Load Term Combo Box
        private void LoadTermComboBox()
        {
            // Items come straight from the cached term list. The sort below is added to the
            // control's item view, so the cached list keeps its own order.
            termComboBox.ItemsSource = CachedData.TermList;
            // Sorting by Description ascending matches the DisplayMemberPath set next, so the
            // entries show in alphabetical order of the visible text.
            termComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            termComboBox.DisplayMemberPath = "Description";
        }
        
        public int SelectionOption { get; set; }

        /// <summary>
        /// The grid rows are built before base.SetupControls, so base setup that looks at the grid
        /// or its selection finds the rows in place.
        /// </summary>
        protected override void SetupControls()
        {
            LoadRFQLinesDataGridDataGridData();
            base.SetupControls();
        }

        #region AddressDetail
        //Display Selected Address Detail
        private void LoadAddressDetailData(LorraniaComboBox comboBox, LorraniaTextBox textBox)
        {
            // Builds up to four text lines: Address1, Address2, AddressAlt, then a combined
            // city/state/zip line. Null or empty parts are skipped. If nothing is selected, the
            // box is set to an empty string.
            string text = string.Empty;
            Address address = comboBox.SelectedItem as Address;
            if (address != null)
            {
                if (address.Address1 != null && address.Address1.Length > 0)
                {
                    // Address1 gets no leading newline. If it is empty and Address2 is set, the
                    // text starts with a newline followed by Address2.
                    text += address.Address1;
                }
                if (address.Address2 != null && address.Address2.Length > 0)
                {
                    text += "\n" + address.Address2;
                }
                if (address.AddressAlt != null && address.AddressAlt.Length > 0)
                {
                    text += "\n" + address.AddressAlt;
                }
                // The city line is joined as City, then ", " plus State.Code, then " " plus
                // ZipCode. With only a zip present the element starts with a space, and with only
                // a state code it starts with ", ".
                string element = string.Empty;
                if (address.City != null && address.City.Length > 0)
                {
                    element += address.City;
                }
                if (address.State != null && address.State.Code != null && address.State.Code.Length > 0)
                {
                    element += ", " + address.State.Code;
                }
                if (address.ZipCode != null && address.ZipCode.Length > 0)
                {
                    element += " " + address.ZipCode;
                }
                // The city line is added only when at least one of its three parts was present, so
                // no blank trailing line appears.
                if (element.Length > 0)
                {
                    text += "\n" + element;
                }
            }
            textBox.Text = text;
        }
        #endregion


        #region SOLines
        //Load RFQ Lines Grid
        private void LoadRFQLinesDataGridDataGridData()
        {
            // The flag is held for the whole rebuild so that selection and cell events raised
            // while the rows and columns are replaced are ignored by their handlers.
            IsProcessing = true;

            // Nulling ItemsSource first drops the old rows and selection before the new collection
            // is bound.
            this.rfqLinesDataGrid.ItemsSource = null;
            // SetRFQToSalesOrder may call the database once per quote line, for its quantity list
            // and its item, so this line can be slow for large quotes.
            this.rfqLinesDataGrid.ItemsSource = SetRFQToSalesOrder();
            SetupRFQLinesDataGrid();

            IsProcessing = false;
        }

        //Group Quantity as one Line
        private ObservableCollection<RFQToSalesOrder> SetRFQToSalesOrder()
        {
            // Produces one row per quantity break, not one per quote line. For example, a line
            // quoted at 100 and 500 and another line quoted at 50 give three rows, numbered 1, 2
            // and 3. A quote line with no quantity breaks gives no row at all.
            ObservableCollection<RFQToSalesOrder> _lines = new ObservableCollection<RFQToSalesOrder>();

            //Loop RFQ Lines
            for (int i = 0; i < _requestForQuote.RequestForQuoteLineList.Count; i++)
            {
                // The quote line object itself is changed below, so the loaded quantities and item
                // stay on the quote for CreateSOLine to use.
                RequestForQuoteLine rfqLine = _requestForQuote.RequestForQuoteLineList[i];

                //Call DB to load quantity
                if (rfqLine.RequestForQuoteLineQuantityList == null || rfqLine.RequestForQuoteLineQuantityList.Count == 0)
                {
                    // The database is queried only when the line has no quantities in memory. A
                    // null result is turned into an empty collection, so the inner loop simply
                    // runs zero times.
                    var qList = _requestForQuoteLineQuantityManager.FindByRequestForQuoteLineId(rfqLine.Id);
                    if (qList == null)
                    {
                        rfqLine.RequestForQuoteLineQuantityList = new ObservableCollection<RequestForQuoteLineQuantity>();
                    }
                    else
                    {
                        rfqLine.RequestForQuoteLineQuantityList = new ObservableCollection<RequestForQuoteLineQuantity>(qList);
                    }
                }

                // The item is loaded only when the line has a foreign key but no object. A line
                // without ItemFK keeps a null Item, and such rows are left out of SetSOLines at
                // save time.
                if (rfqLine.Item == null && rfqLine.ItemFK != null)
                {
                    rfqLine.Item = _itemManager.FindById(rfqLine.ItemFK.Value);
                }
                
                // Every row starts unchecked with no lots and a zero surcharge. The user must tick
                // UseLine for a row to reach the sales order.
                for (int j = 0; j < rfqLine.RequestForQuoteLineQuantityList.Count; j++)
                {
                    RequestForQuoteLineQuantity lineQty = rfqLine.RequestForQuoteLineQuantityList[j];

                    RFQToSalesOrder rfqSOLine = new RFQToSalesOrder();
                    rfqSOLine.Surcharge = 0;
                    rfqSOLine.SOLineLots = new List<SalesOrderLineLot>();

                    // Both foreign keys are kept on the row so that CreateSOLine can find the
                    // original quote line and quantity break again at save time.
                    rfqSOLine.RequestForQuoteLineFK = rfqLine.Id;
                    rfqSOLine.RequestForQuoteLineQuantityFK = lineQty.Id;
                    rfqSOLine.Item = rfqLine.Item;
                    rfqSOLine.UseLine = false;
                    // Numbers run across all rows in creation order, not per quote line, because
                    // the count of the shared list is used. This number is only for display:
                    // SetSOLines renumbers the lines it saves.
                    rfqSOLine.LineReferenceNumber = _lines.Count + 1;
                    // A null quantity or delivery becomes 0 rather than staying empty, so the
                    // price and extended price arithmetic below always has a number.
                    rfqSOLine.Quantity = lineQty.Quantity.HasValue ? lineQty.Quantity.Value : Convert.ToDecimal(0);
                    rfqSOLine.Delivery = lineQty.Delivery.HasValue ? lineQty.Delivery.Value : Convert.ToDecimal(0);
                                        
                    // Price priority: the quantity break's own price first, then the item's price
                    // for this quantity via Item.GetPrice. If neither exists, the row's Price is
                    // not assigned here.
                    if (lineQty.Price != null)
                    {
                        rfqSOLine.Price = lineQty.Price.Value;
                    }
                    else if (rfqSOLine.Item != null)
                    {
                        rfqSOLine.Price = rfqSOLine.Item.GetPrice(rfqSOLine.Quantity);
                    }

                    if (lineQty.Surcharge != null)
                    {
                        rfqSOLine.Surcharge = lineQty.Surcharge.Value;
                    }
                                        
                    // The extended price is the unit price plus surcharge, times the quantity. For
                    // example, price 2.50, surcharge 0.50 and quantity 100 give 300.00.
                    rfqSOLine.ExtendedPrice = (rfqSOLine.Price + rfqSOLine.Surcharge) * rfqSOLine.Quantity;
                    // The stored extended price from the quote is used only when the computed one
                    // is exactly 0, for example when quantity is 0 or no price was found. A
                    // non-zero computed value always wins over the stored one.
                    if (rfqSOLine.ExtendedPrice == 0 && lineQty.ExtendedPrice != null)
                    {
                        rfqSOLine.ExtendedPrice = lineQty.ExtendedPrice.Value;
                    }
                    
                    if (lineQty.PriceTypeFK != null)
                    {
                        // The price type is looked up in the cache by id. If no entry matches,
                        // FirstOrDefault leaves PriceType null and the grid's
                        // PriceType.Description cell shows nothing.
                        rfqSOLine.PriceType = CachedData.PriceTypeList.Where(p => p.Id == lineQty.PriceTypeFK.Value).FirstOrDefault();
                    }
                    
                    _lines.Add(rfqSOLine);
                }
            }

            return _lines;
        }

        //Setup RFQ Lines Grid
        private void SetupRFQLinesDataGrid()
        {
            // Columns are rebuilt from scratch each time, so calling this again does not duplicate
            // them. The index i keeps each column at the next position in the order they are
            // declared here.
            rfqLinesDataGrid.Columns.Clear();

            int i = 0;

            // The UseLine checkbox column is what ValidateSaveData, SetSOLines and the
            // check/uncheck buttons read and write. It is editable so the user can pick rows.
            LorraniaDataGridCheckBoxColumn useLine = new LorraniaDataGridCheckBoxColumn();
            useLine.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("RequestForQuoteCreateSalesOrder", "UseLine"));
            useLine.ColumnMode = ColumnMode.Edit;
            useLine.Binding = new Binding("UseLine");
            useLine.Width = DataGridLength.Auto;
            rfqLinesDataGrid.Columns.Insert(i, useLine);
            i++;

            LorraniaDataGridIntegerColumn lineNumber = new LorraniaDataGridIntegerColumn();
            lineNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort"));
            lineNumber.ColumnMode = ColumnMode.Edit;
            lineNumber.Binding = new Binding("LineReferenceNumber");
            lineNumber.Width = DataGridLength.Auto;
            rfqLinesDataGrid.Columns.Insert(i, lineNumber);
            i++;

            // Part number, description and revision are read-only and bound through Item. For a
            // row whose Item is null these bindings resolve to empty cells.
            LorraniaDataGridTextColumn partNumber = new LorraniaDataGridTextColumn();
            partNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumber.ColumnMode = ColumnMode.ReadOnly;
            partNumber.Binding = new Binding("Item.PartNumber");
            partNumber.Width = DataGridLength.Auto;
            rfqLinesDataGrid.Columns.Insert(i, partNumber);
            i++;

            LorraniaDataGridTextColumn description = new LorraniaDataGridTextColumn();
            description.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            description.ColumnMode = ColumnMode.ReadOnly;
            description.Binding = new Binding("Item.Description");
            description.Width = DataGridLength.Auto;
            rfqLinesDataGrid.Columns.Insert(i, description);
            i++;

            LorraniaDataGridTextColumn revision = new LorraniaDataGridTextColumn();
            revision.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            revision.ColumnMode = ColumnMode.ReadOnly;
            revision.Binding = new Binding("Item.Revision");
            revision.Width = DataGridLength.Auto;
            rfqLinesDataGrid.Columns.Insert(i, revision);
            i++;

            // The per-row due date is editable here and is also overwritten on every row by
            // DueDatePicker_Changed. At save, a row or lot with no date falls back to the header
            // picker.
            LorraniaDataGridDateColumn dueDate = new LorraniaDataGridDateColumn();
            dueDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            dueDate.ColumnMode = ColumnMode.Edit;
            dueDate.Binding = new Binding("DueDate");
            dueDate.Width = DataGridLength.Auto;
            rfqLinesDataGrid.Columns.Insert(i, dueDate);
            i++;

            // Quantity, price and surcharge are editable. The cell-changed handler recomputes
            // ExtendedPrice from them when they change.
            LorraniaDataGridQuantityColumn quantity = new LorraniaDataGridQuantityColumn();
            quantity.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantity.ColumnMode = ColumnMode.Edit;
            quantity.Binding = new Binding("Quantity");
            quantity.Width = DataGridLength.Auto;
            rfqLinesDataGrid.Columns.Insert(i, quantity);
            i++;

            LorraniaDataGridQuantityColumn delivery = new LorraniaDataGridQuantityColumn();
            delivery.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Delivery"));
            delivery.ColumnMode = ColumnMode.Edit;
            delivery.Binding = new Binding("Delivery");
            delivery.Width = DataGridLength.Auto;
            rfqLinesDataGrid.Columns.Insert(i, delivery);
            i++;

            LorraniaDataGridTextColumn priceType = new LorraniaDataGridTextColumn();
            priceType.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PriceType"));
            priceType.ColumnMode = ColumnMode.ReadOnly;
            priceType.Binding = new Binding("PriceType.Description");
            priceType.Width = DataGridLength.Auto;
            rfqLinesDataGrid.Columns.Insert(i, priceType);
            i++;

            LorraniaDataGridCurrencyColumn price = new LorraniaDataGridCurrencyColumn();
            price.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
            price.ColumnMode = ColumnMode.Edit;
            price.Binding = new Binding("Price");
            price.Width = DataGridLength.Auto;
            rfqLinesDataGrid.Columns.Insert(i, price);
            i++;

            LorraniaDataGridCurrencyColumn surcharge = new LorraniaDataGridCurrencyColumn();
            surcharge.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Surcharge"));
            surcharge.ColumnMode = ColumnMode.Edit;
            surcharge.Binding = new Binding("Surcharge");
            surcharge.Width = DataGridLength.Auto;
            rfqLinesDataGrid.Columns.Insert(i, surcharge);
            i++;

            // Extended price is read-only because it is always derived: quantity times the sum of
            // price and surcharge, set at load and again in the cell-changed handler.
            LorraniaDataGridStandardCurrencyColumn extendedPrice = new LorraniaDataGridStandardCurrencyColumn();
            extendedPrice.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedPrice"));
            extendedPrice.ColumnMode = ColumnMode.ReadOnly;
            extendedPrice.Binding = new Binding("ExtendedPrice");
            extendedPrice.Width = DataGridLength.Auto;
            rfqLinesDataGrid.Columns.Insert(i, extendedPrice);
            i++;

            //Cannot delete or create new line
            rfqLinesDataGrid.ShowButtons(false, true, false);
            // User preferences are loaded after all columns exist, so saved layout settings have
            // columns to apply to.
            rfqLinesDataGrid.LoadUserPreferences();
        }

        //Handle RFQ Line Quantity Change
        private void RFQLinesDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            // The event is marked handled before any checks, so it does not bubble further even
            // when the handler returns early.
            e.Handled = true;
            
            // Returns early while a code-driven update is running, so that programmatic changes to
            // rows do not recompute prices or uncheck lines.
            if (IsProcessing) return;

            RFQToSalesOrder selectedRFQToSalesOrder = rfqLinesDataGrid.SelectedItem as RFQToSalesOrder;

            if (selectedRFQToSalesOrder == null) return;

            IsProcessing = true;

            // Recomputes the selected row only, using the same formula as at load. Quantity 40,
            // price 10 and surcharge 1 give 440.
            selectedRFQToSalesOrder.ExtendedPrice = (selectedRFQToSalesOrder.Quantity * (selectedRFQToSalesOrder.Price + selectedRFQToSalesOrder.Surcharge));

            //Update other Line with same Item number
            if (selectedRFQToSalesOrder.UseLine)
            {
                // When the edited row is checked, every other checked row for the same item is
                // compared with it, and any whose quantity now differs is unchecked.
                ObservableCollection<RFQToSalesOrder> _lines = this.rfqLinesDataGrid.ItemsSource as ObservableCollection<RFQToSalesOrder>;

                // Matches by Item.Id among rows with UseLine set. The edited row itself is in this
                // list, but it never differs from its own quantity, so it stays checked.
                List<RFQToSalesOrder> sameItemList = _lines.Where(c => c.Item.Id == selectedRFQToSalesOrder.Item.Id && c.UseLine == true).ToList<RFQToSalesOrder>();

                for (int i = 0, len = sameItemList.Count; i < len; i++)
                {
                    RFQToSalesOrder soLine = sameItemList[i];

                    //Disable checked if Different Qunatity
                    //User need check the LotQuantity again
                    if (selectedRFQToSalesOrder.Quantity != soLine.Quantity)
                    {
                        // Unchecking forces the user to look at and re-tick the other rows for
                        // that item. Lot quantities set through the edit dialog may no longer fit
                        // the changed quantity.
                        soLine.UseLine = false;
                    }
                }
            }

            IsProcessing = false;
        }
        
        //Handle Mouse Selected Line Changed
        private void RFQLinesDataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Ignored during code-driven updates. This includes the reselection done after a lot
            // edit, so _rfqToSalesOrder is not reassigned at that point.
            if (IsProcessing) return;

            // A null selection, for example while the grid is cleared, leaves the side panel as it
            // was.
            _rfqToSalesOrder = rfqLinesDataGrid.SelectedItem as RFQToSalesOrder;

            if (_rfqToSalesOrder == null) return;

            LoadItemDetail();
        }
        
        //Load Item Detail
        private void LoadItemDetail()
        {
            // Fills the item detail panel from the selected row's item. Every nullable value shows
            // as 0 when it has no value, and a row with no item clears every field.
            IsProcessing = true;

            if (_rfqToSalesOrder.Item != null)
            {
                // The maximum on-hand box takes Item.MaximumQuantityOnHand, or 0 when it is null.
                decimal maxiQOH = 0;
                if (_rfqToSalesOrder.Item.MaximumQuantityOnHand != null)
                {
                    maxiQOH = _rfqToSalesOrder.Item.MaximumQuantityOnHand.Value;
                }
                maximumQuantityOnHandTextBox.Value = maxiQOH;

                //Minumum QOH
                decimal miniQOH = 0;
                // The minimum box is filled from Item.MinimumQuantityOrder, or 0 when that is
                // null.
                if (_rfqToSalesOrder.Item.MinimumQuantityOrder != null)
                {
                    miniQOH = _rfqToSalesOrder.Item.MinimumQuantityOrder.Value;
                }
                minimumQuantityOnHandTextBox.Value = miniQOH;

                //Re-order point
                decimal reorderPoint = 0;
                if (_rfqToSalesOrder.Item.ReorderPoint != null)
                {
                    reorderPoint = _rfqToSalesOrder.Item.ReorderPoint.Value;
                }
                reorderPointTextBox.Value = reorderPoint;

                //Location
                ItemInventoryLocation itemInvLocation = null;
                // The default location is fetched from the manager on every selection change, so
                // switching rows makes one lookup each time. Without a default location the box is
                // blanked.
                if (_itemInventoryLocationManager != null)
                {
                    itemInvLocation = _itemInventoryLocationManager.FindDefaultByItemId(_rfqToSalesOrder.Item.Id);
                }

                if (itemInvLocation != null)
                {
                    locationTextBox.Text = itemInvLocation.Location.Description;
                }
                else
                {
                    locationTextBox.Text = string.Empty;
                }

                ////Reserved
                SalesOrderStatus salesOrderType = CachedData.SalesOrderStatusList.Where(salesOrderStatus1 => salesOrderStatus1.Code == "005").FirstOrDefault();
                // The reserved quantity is asked for the item together with the cached sales order
                // status whose Code is "005". If that status is not cached, null is passed.
                if (_salesOrderLineItemInventoryLocationManager != null)
                {
                    reservedTextBox.Value = _salesOrderLineItemInventoryLocationManager.FindReservedQuantity(_rfqToSalesOrder.Item.Id, salesOrderType);
                }
                else
                {
                    reservedTextBox.Value = string.Empty;
                }
                                
                //Item Inventory
                ItemInventory itemInventory = _rfqToSalesOrder.Item.ItemInventory;

                // The quantity and cost figures come from the item's ItemInventory object already
                // loaded with the item. Nothing is fetched here, and a missing inventory object
                // sets all eight boxes to 0.
                if (itemInventory != null)
                {
                    //QOH
                    decimal onHand = 0;
                    if (itemInventory.QuantityOnHand != null)
                    {
                        onHand = itemInventory.QuantityOnHand.Value;
                    }
                    quantityOnHandTextBox.Value = onHand;

                    //QD
                    decimal demand = 0;
                    if (itemInventory.QuantityDemand != null)
                    {
                        demand = itemInventory.QuantityDemand.Value;
                    }
                    quantityDemandTextBox.Value = demand;

                    //QO
                    decimal ordered = 0;
                    if (itemInventory.QuantityOrdered != null)
                    {
                        ordered = itemInventory.QuantityOrdered.Value;
                    }
                    quantityOrderedTextBox.Value = ordered;

                    //QWIP
                    decimal wip = 0;
                    if (itemInventory.QuantityWorkInProcess != null)
                    {
                        wip = itemInventory.QuantityWorkInProcess.Value;
                    }
                    quantityWorkInProcessTextBox.Value = wip;

                    //QP
                    decimal QP = 0;
                    if (itemInventory.QuantityPull != null)
                    {
                        QP = itemInventory.QuantityPull.Value;
                    }
                    quantityPullTextBox.Value = QP;


                    // The standard, average and last cost values follow the same rule as the
                    // quantities: null becomes 0.
                    decimal sCost = 0;
                    if (itemInventory.StandardCost != null)
                    {
                        sCost = itemInventory.StandardCost.Value;
                    }
                    standardCostTextBox.Value = sCost;

                    decimal aCost = 0;
                    if (itemInventory.AverageCost != null)
                    {
                        aCost = itemInventory.AverageCost.Value;
                    }
                    averageCostTextBox.Value = aCost;

                    decimal lCost = 0;
                    if (itemInventory.LastCost != null)
                    {
                        lCost = itemInventory.LastCost.Value;
                    }
                    lastCostTextBox.Value = lCost;
                }
                else
                {
                    quantityOnHandTextBox.Value = 0;
                    quantityDemandTextBox.Value = 0;
                    quantityOrderedTextBox.Value = 0;
                    quantityWorkInProcessTextBox.Value = 0;
                    quantityPullTextBox.Value = 0;
                    standardCostTextBox.Value = 0;
                    averageCostTextBox.Value = 0;
                    lastCostTextBox.Value = 0;
                }
            }
            else
            {
                // With no item, the fields are cleared to 0 or empty so the previous row's values
                // do not stay on screen.
                maximumQuantityOnHandTextBox.Value = 0;
                minimumQuantityOnHandTextBox.Value = 0;
                reorderPointTextBox.Value = 0;
                locationTextBox.Text = string.Empty;
                reservedTextBox.Value = 0;
                quantityOnHandTextBox.Value = 0;
                quantityDemandTextBox.Value = 0;
                quantityOrderedTextBox.Value = 0;
                quantityWorkInProcessTextBox.Value = 0;
                quantityPullTextBox.Value = 0;
                standardCostTextBox.Value = 0;
                averageCostTextBox.Value = 0;
                lastCostTextBox.Value = 0;
            }
            IsProcessing = false;
        }

        //Pop New window to input/update the Lot Quantity
        private void RFQLinesDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            // Finds the selected row's position so that the edited copy returned by the dialog can
            // be put back in the same place.
            ObservableCollection<RFQToSalesOrder> _lines = this.rfqLinesDataGrid.ItemsSource as ObservableCollection<RFQToSalesOrder>;
            int index = _lines.IndexOf(_rfqToSalesOrder);
            // Counts rows for the same item, this one included. More than one tells the lot dialog
            // that other rows share this item.
            List<RFQToSalesOrder> sameItemList = _lines.Where(r => r.Item.Id == _rfqToSalesOrder.Item.Id).ToList();

            // The dialog returns a new row object, or null if it was cancelled. On cancel the grid
            // is left unchanged.
            RFQToSalesOrder newRFQToSOLine = UIManager.UIManager.ShowSalesOrderLotDialog(_rfqToSalesOrder, (sameItemList != null && sameItemList.Count > 1));
            if (newRFQToSOLine != null)
            {
                // The row's quantity becomes the sum of its lots' QuantityDue, so lots of 40 and
                // 60 give 100. Null lot quantities are skipped by the nullable Sum, and an empty
                // lot list gives 0. The old row is then replaced at the same index and reselected.
                // The flag stays set throughout, so the reselection does not reload the detail
                // panel.
                IsProcessing = true;

                //Update Line Quantity
                newRFQToSOLine.Quantity = newRFQToSOLine.SOLineLots.Sum(s => s.QuantityDue).Value;
                
                //Remove itself
                _lines.RemoveAt(index);
                //Add new SO Line
                _lines.Insert(index, newRFQToSOLine);

                //Re-select the Line
                this.rfqLinesDataGrid.SelectedItem = newRFQToSOLine;

                // The extended price of the replaced row is not recomputed in this method. It
                // keeps whatever value the dialog returned.
                IsProcessing = false;
            }
        }
        #endregion

        #region SO
        /// <summary>
        /// Creates a new sales order in WorkingData. Customer data is applied first through
        /// CopyFromCustomer, then header fields are copied from the quote. Lookups by foreign key
        /// go through the cached lists, and an id not found in its cache leaves that field null.
        /// </summary>
        protected override void CreateData()
        {
            SalesOrder = SalesOrderParameter.CreateSalesOrder(UserContext, false);
            SalesOrder = SalesOrderParameter.CopyFromCustomer(SalesOrder, _requestForQuote.Party1, UserContext.CurrentDivision);
            // The line list starts empty here. Lines are added only at save time, by SetSOLines,
            // from the checked grid rows.
            SalesOrder.SalesOrderLineList = new ObservableCollection<SalesOrderLine>();

            // The quote is linked by its numeric Id turned into a string, not by any other quote
            // number.
            SalesOrder.RequestForQuoteNumber = _requestForQuote.Id.ToString();
            SalesOrder.ExternalReferenceNumber = _requestForQuote.ExternalReferenceNumber;
            SalesOrder.Project = _requestForQuote.Project;

            if (_requestForQuote.CurrencyCodeFK != null)
            {
                SalesOrder.CurrencyCode = CachedData.CurrencyCodeList.Where(cc => cc.Id == _requestForQuote.CurrencyCodeFK.Value).FirstOrDefault();
            }

            if (_requestForQuote.DiscountFK != null)
            {
                SalesOrder.Discount = CachedData.DiscountList.Where(d => d.Id == _requestForQuote.DiscountFK.Value).FirstOrDefault();
            }
            SalesOrder.PurchaseOrderNumber = _requestForQuote.PurchaseOrderNumber;

            if (_requestForQuote.ShipViaFK != null)
            {
                SalesOrder.ShipVia = CachedData.ShipViaList.Where(t => t.Id == _requestForQuote.ShipViaFK.Value).FirstOrDefault();
            }

            if (_requestForQuote.TermFK != null)
            {
                SalesOrder.Term = CachedData.TermList.Where(t => t.Id == _requestForQuote.TermFK.Value).FirstOrDefault();
            }

            SalesOrder.Delivery = _requestForQuote.Delivery;
            SalesOrder.PrepaidOrCollection = _requestForQuote.PrepaidOrCollection;

            // A salesperson entry is created only when the quote names one. Otherwise
            // SalesOrderSalespersonList is left as CreateSalesOrder set it up.
            if (_requestForQuote.SalespersonFK != null)
            {
                SalesOrderSalesperson rfqSalesPerson = new SalesOrderSalesperson();
                rfqSalesPerson.SalesPersonFK = _requestForQuote.SalespersonFK;
                rfqSalesPerson.SalesOrder = SalesOrder;
                rfqSalesPerson.CommisionPercentage = _requestForQuote.SalespersonCommissionPercentage;
                SalesOrder.SalesOrderSalespersonList = new ObservableCollection<SalesOrderSalesperson>();
                SalesOrder.SalesOrderSalespersonList.Add(rfqSalesPerson);
            }

            SalesOrder.Comment = _requestForQuote.Comment;

            //SalesOrderPayment
            //No need to copy to Sales order
        }
        #endregion

        protected override void SetBinding()
        {
            // Each call binds a dependency property to a path on the control's data context.
            // Customer and buyer names are read through Party1.Name and Party.Name.
            this.customerTextBox.SetBinding(LorraniaTextBox.TextProperty, "Party1.Name");
            this.purchaseOrderNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "PurchaseOrderNumber");
            this.buyerTextBox.SetBinding(LorraniaTextBox.TextProperty, "Party.Name");
            this.termComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "Term");

            // The address combo boxes are loaded and bound first, so the two detail boxes below
            // show the addresses now selected.
            SetAddressesBinding();
            LoadAddressDetailData(billToComboBox, billToTextBox);
            LoadAddressDetailData(shipToComboBox, shipToTextBox);

        }
        
        /// <summary>
        /// The existing SelectedItem bindings are removed before the lists are replaced, so that
        /// emptying ItemsSource cannot write a null selection back to the order. The bindings are
        /// then put back on the Address and Address1 paths.
        /// </summary>
        private void SetAddressesBinding()
        {
            System.Windows.Data.BindingOperations.ClearBinding(this.billToComboBox, Selector.SelectedItemProperty);
            System.Windows.Data.BindingOperations.ClearBinding(this.shipToComboBox, Selector.SelectedItemProperty);
            LoadAddressComboBoxesData();
            this.billToComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "Address");
            this.shipToComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "Address1");
        }
        
        //Load Address data for combo boxes
        private void LoadAddressComboBoxesData()
        {
            // The caller's flag value is saved and restored rather than cleared. Callers such as
            // EditBillingAddress that already set it still have it set on return.
            bool isProcessing1 = IsProcessing; IsProcessing = true;

            this.billToComboBox.ItemsSource = null;
            this.shipToComboBox.ItemsSource = null;

            // Both lists stay empty when there is no order, no customer or no address manager. The
            // column setup below still runs, so the drop-downs keep their layout.
            if (SalesOrder != null && SalesOrder.Customer != null && _addressManager != null)
            {
                List<Address> addressList = _addressManager.FindByPartyId(SalesOrder.Customer.Id);
                if (addressList != null)
                {
                    // Addresses are split by type code. Bill-to takes codes "001" and "003",
                    // ship-to takes "002" and "003", so a "003" address appears in both lists.
                    this.billToComboBox.ItemsSource = new ObservableCollection<Address>(addressList.Where(address1 => address1.AddressType.Code == "001" || address1.AddressType.Code == "003"));
                    this.shipToComboBox.ItemsSource = new ObservableCollection<Address>(addressList.Where(address1 => address1.AddressType.Code == "002" || address1.AddressType.Code == "003"));
                }
            }

            SetupBillingComboBox();
            SetupShippingComboBox();

            IsProcessing = isProcessing1;
        }

        /// <summary>
        /// Sets the bill-to drop-down to show addresses by Name, sorted by Name, with six read-only
        /// columns. The columns are cleared first, so repeated calls from SetAddressesBinding do
        /// not add duplicates.
        /// </summary>
        private void SetupBillingComboBox()
        {
            this.billToComboBox.DisplayMemberPath = "Name";
            this.billToComboBox.Sort("Name", ListSortDirection.Ascending);
            this.billToComboBox.Columns.Clear();
            int i = 0;

            LorraniaDataGridTextColumn name = new LorraniaDataGridTextColumn();
            name.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
            name.ColumnMode = ColumnMode.ReadOnly;
            name.Binding = new Binding("Name");
            name.Width = DataGridLength.Auto;
            this.billToComboBox.Columns.Insert(i, name);
            i++;

            LorraniaDataGridTextColumn address1 = new LorraniaDataGridTextColumn();
            address1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address1"));
            address1.ColumnMode = ColumnMode.ReadOnly;
            address1.Binding = new Binding("Address1");
            address1.Width = DataGridLength.Auto;
            this.billToComboBox.Columns.Insert(i, address1);
            i++;

            LorraniaDataGridTextColumn address2 = new LorraniaDataGridTextColumn();
            address2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address2"));
            address2.ColumnMode = ColumnMode.ReadOnly;
            address2.Binding = new Binding("Address2");
            address2.Width = DataGridLength.Auto;
            this.billToComboBox.Columns.Insert(i, address2);
            i++;

            LorraniaDataGridTextColumn city = new LorraniaDataGridTextColumn();
            city.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "City"));
            city.ColumnMode = ColumnMode.ReadOnly;
            city.Binding = new Binding("City");
            city.Width = DataGridLength.Auto;
            this.billToComboBox.Columns.Insert(i, city);
            i++;

            LorraniaDataGridTextColumn state = new LorraniaDataGridTextColumn();
            state.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "State"));
            state.ColumnMode = ColumnMode.ReadOnly;
            state.Binding = new Binding("State.Code");
            state.Width = DataGridLength.Auto;
            this.billToComboBox.Columns.Insert(i, state);
            i++;

            LorraniaDataGridTextColumn zipCode = new LorraniaDataGridTextColumn();
            zipCode.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ZipCode"));
            zipCode.ColumnMode = ColumnMode.ReadOnly;
            zipCode.Binding = new Binding("ZipCode");
            zipCode.Width = DataGridLength.Auto;
            this.billToComboBox.Columns.Insert(i, zipCode);
            i++;
        }

        /// <summary>
        /// Same layout as the billing drop-down, applied to ship-to. A change to one list's columns
        /// has to be repeated here to keep the two matching.
        /// </summary>
        private void SetupShippingComboBox()
        {
            this.shipToComboBox.DisplayMemberPath = "Name";
            this.shipToComboBox.Sort("Name", ListSortDirection.Ascending);
            this.shipToComboBox.Columns.Clear();
            int i = 0;

            LorraniaDataGridTextColumn name = new LorraniaDataGridTextColumn();
            name.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
            name.ColumnMode = ColumnMode.ReadOnly;
            name.Binding = new Binding("Name");
            name.Width = DataGridLength.Auto;
            this.shipToComboBox.Columns.Insert(i, name);
            i++;

            LorraniaDataGridTextColumn address1 = new LorraniaDataGridTextColumn();
            address1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address1"));
            address1.ColumnMode = ColumnMode.ReadOnly;
            address1.Binding = new Binding("Address1");
            address1.Width = DataGridLength.Auto;
            this.shipToComboBox.Columns.Insert(i, address1);
            i++;

            LorraniaDataGridTextColumn address2 = new LorraniaDataGridTextColumn();
            address2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address2"));
            address2.ColumnMode = ColumnMode.ReadOnly;
            address2.Binding = new Binding("Address2");
            address2.Width = DataGridLength.Auto;
            this.shipToComboBox.Columns.Insert(i, address2);
            i++;

            LorraniaDataGridTextColumn city = new LorraniaDataGridTextColumn();
            city.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "City"));
            city.ColumnMode = ColumnMode.ReadOnly;
            city.Binding = new Binding("City");
            city.Width = DataGridLength.Auto;
            this.shipToComboBox.Columns.Insert(i, city);
            i++;

            LorraniaDataGridTextColumn state = new LorraniaDataGridTextColumn();
            state.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "State"));
            state.ColumnMode = ColumnMode.ReadOnly;
            state.Binding = new Binding("State.Code");
            state.Width = DataGridLength.Auto;
            this.shipToComboBox.Columns.Insert(i, state);
            i++;

            LorraniaDataGridTextColumn zipCode = new LorraniaDataGridTextColumn();
            zipCode.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ZipCode"));
            zipCode.ColumnMode = ColumnMode.ReadOnly;
            zipCode.Binding = new Binding("ZipCode");
            zipCode.Width = DataGridLength.Auto;
            this.shipToComboBox.Columns.Insert(i, zipCode);
            i++;
        }

        protected override void SetupControlsForCreateNew()
        {
            // Captures the grid's current selection before the base setup runs, so item detail and
            // lot editing start from the selected row.
            _rfqToSalesOrder = rfqLinesDataGrid.SelectedItem as RFQToSalesOrder;

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Two checks: the header due date must be set, and at least one row must be checked. Each
        /// failure shows a warning, moves focus to the date picker and returns false.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            // The header date is required even when every row has its own date, because
            // CreateSOLine uses it as the fallback for rows and lots without one.
            if (dueDatePicker.DatePicker.Value == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DateBlankValidationDialogMessage"));
                dueDatePicker.Focus();
                return false;
            }

            //No Line Use
            ObservableCollection<RFQToSalesOrder> _lines = this.rfqLinesDataGrid.ItemsSource as ObservableCollection<RFQToSalesOrder>;
            // Validation counts checked rows regardless of Item. A checked row with no item passes
            // this check but produces no line in SetSOLines.
            List<RFQToSalesOrder> selectedLines = _lines.Where(c => c.UseLine == true).ToList<RFQToSalesOrder>();
            
            if (selectedLines == null || selectedLines.Count == 0)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteCreateSalesOrder", "NoRFQlineSelectedDialogBoxMessage"));
                dueDatePicker.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Order matters: validate, add lines, save, then reload the saved order by Id. ReturnData
        /// is the reloaded copy, so the caller sees what was stored rather than the in-memory
        /// object built here.
        /// </summary>
        protected override bool SaveData()
        {
            if (ValidateSaveData())
            {
                SetSOLines();
                SalesOrderParameter.SaveSalesOrder(SalesOrder);
                SalesOrder = _salesOrderManager.FindById(SalesOrder.Id);
                ReturnData = SalesOrder;
                // Clearing IsEdit after a successful save marks the dialog as having no pending
                // changes.
                IsEdit = false;
                return true;
            }
            return false;
        }

        private void SetSOLines()
        {
            ObservableCollection<RFQToSalesOrder> _lines = this.rfqLinesDataGrid.ItemsSource as ObservableCollection<RFQToSalesOrder>;
            List<RFQToSalesOrder> selectedLines = _lines.Where(c => c.Item != null && c.UseLine == true).ToList<RFQToSalesOrder>();
            
            for (int i = 0, len = selectedLines.Count; i < len; i++)
            {
                RFQToSalesOrder rfqToSalesOrder = selectedLines[i];
                CreateSOLine(rfqToSalesOrder, i + 1);
            }
        }

        //Create Line
        private void CreateSOLine(RFQToSalesOrder rfqToSalesOrder, int lineNumber)
        {
            // A new line starts with every flag false, today's create date, the customer id, item
            // type code "001" and status code "002", both taken from the cached lists.
            SalesOrderLine newSOLine = new SalesOrderLine();
            newSOLine.BlanketOrderFlag = false;
            newSOLine.CertificationOfPerformanceRequired = false;
            newSOLine.CreateDate = DateTime.Today;
            newSOLine.CustomerFK = SalesOrder.Customer.Id;
            newSOLine.Exploded = false;
            newSOLine.HardwareApprovedSupplierRequired = false;
            newSOLine.IncludeKitWhenCopy = false;
            newSOLine.IncludeSalesOrderLineLotWhenCopy = false;
            newSOLine.LineReferenceNumber = lineNumber;
            newSOLine.LotPrice = false;
            newSOLine.MaterialApprovedSupplierRequired = false;
            newSOLine.NewOrderFlag = false;
            newSOLine.NonCommissionable = false;
            newSOLine.OutsideProcessingApprovedSupplierRequired = false;
            newSOLine.PurchaseOrderReceivedFlag = false;
            newSOLine.ReadyToShipFlag = false;
            newSOLine.RequiresSource = false;
            newSOLine.SalesOrder = SalesOrder;
            newSOLine.SalesOrderLineLotList = new ObservableCollection<SalesOrderLineLot>();
            newSOLine.SalesOrderLineItemType = CachedData.SalesOrderLineItemTypeList.Where(s => s.Code == "001").FirstOrDefault();
            newSOLine.SalesOrderStatus = CachedData.SalesOrderStatusList.Where(s => s.Code == "002").FirstOrDefault();
            newSOLine.ShipOnEveryShipmentOneItemFlag = false;
            newSOLine.ShipOnFirstSalesOrderShipmentOnly = false;
            newSOLine.TimeAndMaterialJob = false;
            newSOLine.UserDefinedFlag = false;

            // With no lots, one lot is created for the whole row quantity. The due quantity,
            // original quantity and quantity to fabricate all equal the row's Quantity, and
            // shipped and pulled are 0.
            if (rfqToSalesOrder.SOLineLots == null || rfqToSalesOrder.SOLineLots.Count == 0)
            {
                SalesOrderLineLot soLineLot = new SalesOrderLineLot();
                soLineLot.SalesOrderLine = newSOLine;
                soLineLot.SalesOrderLineLotStatus = CachedData.SalesOrderLineLotStatusList.Where(s => s.Code == "003").FirstOrDefault();
                soLineLot.DateStamp = DateTime.Today;
                // The row's own due date is used when it has one. Otherwise the header picker
                // value is used, which ValidateSaveData has already checked is set.
                soLineLot.DueDate = rfqToSalesOrder.DueDate.HasValue == true ? rfqToSalesOrder.DueDate : this.dueDatePicker.DatePicker.Value;
                soLineLot.OriginalDueDate = rfqToSalesOrder.DueDate.HasValue == true ? rfqToSalesOrder.DueDate : this.dueDatePicker.DatePicker.Value;
                soLineLot.PlannedFlag = false;
                soLineLot.QuantityDue = rfqToSalesOrder.Quantity;
                soLineLot.OriginalQuantity = rfqToSalesOrder.Quantity;
                soLineLot.QuantityShipped = 0;
                soLineLot.QuantityToFabricate = rfqToSalesOrder.Quantity;
                soLineLot.QuantityToPull = 0;

                newSOLine.SalesOrderLineLotList.Add(soLineLot);
            }
            else
            {
                // With lots from the dialog, each lot is copied into a fresh SalesOrderLineLot
                // with status code "003" and today's date stamp. Only the due date and due
                // quantity are taken from the source lot.
                for (int i = 0, len = rfqToSalesOrder.SOLineLots.Count; i < len; i++)
                {
                    SalesOrderLineLot rfqSOLineLot = rfqToSalesOrder.SOLineLots[i];

                    SalesOrderLineLot soLineLot = new SalesOrderLineLot();
                    soLineLot.SalesOrderLine = newSOLine;
                    soLineLot.SalesOrderLineLotStatus = CachedData.SalesOrderLineLotStatusList.Where(s => s.Code == "003").FirstOrDefault();
                    soLineLot.DateStamp = DateTime.Today;
                    soLineLot.DueDate = rfqSOLineLot.DueDate.HasValue == true ? rfqSOLineLot.DueDate : this.dueDatePicker.DatePicker.Value;
                    soLineLot.OriginalDueDate = rfqSOLineLot.DueDate.HasValue == true ? rfqSOLineLot.DueDate : this.dueDatePicker.DatePicker.Value;
                    soLineLot.PlannedFlag = false;
                    soLineLot.QuantityDue = rfqSOLineLot.QuantityDue;
                    soLineLot.OriginalQuantity = rfqSOLineLot.QuantityDue;
                    soLineLot.QuantityShipped = 0;
                    soLineLot.QuantityToFabricate = rfqSOLineLot.QuantityDue;
                    soLineLot.QuantityToPull = 0;

                    newSOLine.SalesOrderLineLotList.Add(soLineLot);
                }
            }
            
            // The address selected in ship-to is copied onto this line. With nothing selected, the
            // line's shipping fields are left unset.
            Address shippingAddress = shipToComboBox.SelectedItem as Address;

            if (shippingAddress != null)
            {
                newSOLine.ShippingAddressFK = shippingAddress.Id;
                newSOLine.ShippingAddress1 = shippingAddress.Address1;
                newSOLine.ShippingAddress2 = shippingAddress.Address2;
                newSOLine.ShippingAddressAlt = shippingAddress.AddressAlt;
                newSOLine.ShippingAddressCity = shippingAddress.City;
                newSOLine.ShippingAddressName = shippingAddress.Name;
                newSOLine.ShippingAddressZipCode = shippingAddress.ZipCode;
            }
                        
            // The original quote line and quantity break are found again through the keys stored
            // on the row at load time.
            RequestForQuoteLine rfqLine = _requestForQuote.RequestForQuoteLineList.Where(r => r.Id == rfqToSalesOrder.RequestForQuoteLineFK).FirstOrDefault();
            RequestForQuoteLineQuantity rfqLineQuantity 
                = rfqLine.RequestForQuoteLineQuantityList.Where(r => r.Id == rfqToSalesOrder.RequestForQuoteLineQuantityFK).FirstOrDefault();

            if (rfqLine != null)
            {
                // The item is loaded again here if it is still missing, because kit components and
                // the part, revision and stock fields below read from it.
                if (rfqLine.Item == null && rfqLine.ItemFK != null)
                {
                    rfqLine.Item = _itemManager.FindById(rfqLine.ItemFK.Value);
                }

                newSOLine.AlternativePrice = rfqLine.AlternativePrice;
                newSOLine.AlternativeQuantity = rfqLine.AlternativeQuantity;
                newSOLine.AlternativeUnitOfMeasureSetFK = rfqLine.AlternativeUnitOfMeasureSetFK;
                newSOLine.CustomDescription = rfqLine.CustomDescription;
                newSOLine.ItemFK = rfqLine.ItemFK;
                newSOLine.KitComponentsShowTypeFK = rfqLine.KitComponentsShowTypeFK;

                // Each kit entry of the quote line is copied into a new Kit with type code "001"
                // and is marked IsChanged. The kit's ItemKit is set to the quote line's item.
                if (rfqLine.KitList != null)
                {
                    foreach (Kit kit in rfqLine.KitList)
                    {
                        Kit newKit = new Kit();
                        newKit.KitType = CachedData.KitTypeList.Where(kitType1 => kitType1.Code == "001").FirstOrDefault();
                        newKit.Component = kit.Component;
                        newKit.ComponentOptional = kit.ComponentOptional;
                        newKit.ComponentCost = kit.ComponentCost;
                        newKit.ComponentPrice = kit.ComponentPrice;
                        newKit.ComponentQuantity = kit.ComponentQuantity;
                        newKit.ComponentSubstitutable = kit.ComponentSubstitutable;
                        newKit.ComponentSubstituted = kit.ComponentSubstituted;
                        newKit.ItemKit = rfqLine.Item;
                        newKit.IncludeComponent = kit.IncludeComponent;
                        newKit.OriginalComponent = kit.OriginalComponent;
                        newKit.SalesOrderLine = newSOLine;
                        newKit.IsChanged = true;
                        newSOLine.AddKit(newKit);
                    }
                }

                if (rfqLine.Item != null)
                {
                    newSOLine.PartNumber = rfqLine.Item.PartNumber;
                    newSOLine.Revision = rfqLine.Item.Revision;
                    newSOLine.StockLength = rfqLine.Item.StockLength;
                    newSOLine.StockWidth = rfqLine.Item.StockWidth;
                    newSOLine.Thickness = rfqLine.Item.Thickness;
                    newSOLine.VendorUnit = rfqLine.Item.VendorUnit;
                }

                // A null Taxable on the quote line becomes false, so the sales order line always
                // has a value.
                if (rfqLine.Taxable != null)
                {
                    newSOLine.Taxable = rfqLine.Taxable;
                }
                else
                {
                    newSOLine.Taxable = false;
                }

                newSOLine.UnitOfMessureSetFK = rfqLine.UnitOfMeasureSetFK;

                // The price fields are set only when the quantity break is found. Price is the
                // row's price plus surcharge, and ExtendedAmount is that times the row quantity:
                // 2.50 plus 0.50 over 100 units gives a unit price of 3.00 and 300.00 in total.
                if (rfqLineQuantity != null)
                {
                    newSOLine.Cost = rfqLineQuantity.Cost;
                    newSOLine.MarkupPercentage = rfqLineQuantity.MarkupPercentage;
                    newSOLine.Price = rfqToSalesOrder.Price + rfqToSalesOrder.Surcharge;
                    newSOLine.ExtendedAmount = rfqToSalesOrder.Quantity * (rfqToSalesOrder.Price + rfqToSalesOrder.Surcharge);
                }                
            }

            // The line is added to the working order, which SaveData then saves as a whole.
            SalesOrder.SalesOrderLineList.Add(newSOLine);
        }
        #endregion


        #region Events

        //Handle buyer search
        private void SearchBuyerButton_Click(object sender, RoutedEventArgs e)
        {
            SearchBuyer();
        }

        //Search Buyer
        private void SearchBuyer()
        {
            // These values are passed by reference to the search dialog, which starts from the
            // quote's customer. Only resultParty is read back afterwards.
            int elementCount = 2;
            Int32 pageNumber = 0;
            Int32 totalNumberOfPages = 0;
            string searchString = string.Empty;
            Party resultParty = null;

            //Open Party Advance Search
            UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref elementCount, ref pageNumber, ref totalNumberOfPages, ref searchString, _requestForQuote.Customer, true, ref resultParty, PartySearchEnum.AdvanceSearch, false);

            // The chosen party is replaced by the matching entry in the cached party list by Id.
            // If it is not cached, the buyer becomes null. Either way the dialog is marked as
            // edited.
            if (resultParty != null)
            {
                SalesOrder.Party = CachedData.PartyList.Where(p => p.Id == resultParty.Id).FirstOrDefault();
                this.ChangeEditStatus();
            }
        }

        //Check All Button Click
        private void CheckAllButton_Click(object sender, RoutedEventArgs e)
        {
            // Every row is checked, including rows whose quantities differ for the same item. The
            // same-item check only runs in the cell-changed handler.
            ObservableCollection<RFQToSalesOrder> _lines = this.rfqLinesDataGrid.ItemsSource as ObservableCollection<RFQToSalesOrder>;

            for (int i = 0, len = _lines.Count; i < len; i++)
            {
                RFQToSalesOrder rfqSOLine = _lines[i];
                rfqSOLine.UseLine = true;
            }
        }

        //Uncheck All Button Click
        private void UncheckAllButton_Click(object sender, RoutedEventArgs e)
        {
            // Clears UseLine on every row. Saving is then blocked by ValidateSaveData until a row
            // is checked again.
            ObservableCollection<RFQToSalesOrder> _lines = this.rfqLinesDataGrid.ItemsSource as ObservableCollection<RFQToSalesOrder>;

            for (int i = 0, len = _lines.Count; i < len; i++)
            {
                RFQToSalesOrder rfqSOLine = _lines[i];
                rfqSOLine.UseLine = false;
            }
        }


        //Billing Address Combobox Changed
        private void BillToComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Skipped during code-driven changes, for example while the address lists are
            // reloaded. Otherwise the order's billing fields are copied from the new selection and
            // the order is marked as edited.
            if (IsProcessing) return;

            IsProcessing = true;

            Address address = billToComboBox.SelectedItem as Address;
            // A null selection is passed through to CopyFromBillingAddress unchanged when no
            // address is selected.
            SalesOrderParameter.CopyFromBillingAddress(SalesOrder, address);
            LoadAddressDetailData(billToComboBox, billToTextBox);

            IsProcessing = false;
            ChangeEditStatus();
        }

        //Edit billing address
        private void EditBillingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            EditBillingAddress();
        }
        //Edit billing address
        private void EditBillingAddress()
        {
            // Editing needs a selected address. The selected index is remembered because the list
            // is rebuilt after the save.
            Address address = billToComboBox.SelectedItem as Address;
            if (address == null) return;

            //Save current billing address index
            int currentBillingAddressIndex = billToComboBox.SelectedIndex;

            //Open address window
            Address address1 = LoadAddressWindow(address);

            if (address1 != null)
            {
                // The address lists are reloaded from the database because the saved address
                // changed. The billing fields are copied from the saved address explicitly, since
                // the selection handler is blocked by the flag.
                IsProcessing = true;

                //Re bind the Address Data, because Addresses will be refreshed
                this.SetAddressesBinding();

                IsProcessing = true;

                SalesOrderParameter.CopyFromBillingAddress(SalesOrder, address1);

                //Reset current selected Index
                billToComboBox.SelectedIndex = -1;
                // Setting the index to -1 and then back makes the combo box select the refreshed
                // entry at the same position. This relies on the reloaded, name-sorted list
                // keeping the same order.
                billToComboBox.SelectedIndex = currentBillingAddressIndex;
                LoadAddressDetailData(billToComboBox, billToTextBox);

                IsProcessing = false;
            }
        }

        //Load Address Window
        private Address LoadAddressWindow(Address address)
        {
            // Returns the address saved and reloaded from the manager, or null when the dialog is
            // cancelled or the save fails. Callers only rebind when they get a non-null result.
            Address address1 = UIManager.UIManager.ShowAddressMaintenanceDialog(address);

            if (address1 != null)
            {
                // The party is filled in before saving, so an address created without one belongs
                // to the order's customer.
                this.CorrectSaveAddressData(ref address1);
                if (!this.SaveAddressData(ref address1))
                {
                    address1 = null;
                }
            }

            return address1;
        }
        //Correct Save address data
        private void CorrectSaveAddressData(ref Address address)
        {
            // Only a missing party is replaced. The customer is looked up by Id in the cached
            // party list, so an address that already has a party keeps it.
            if (address.Party == null)
            {
                address.Party = CachedData.PartyList.Where(party1 => party1.Id == SalesOrder.Customer.Id).FirstOrDefault();
            }
        }
        //Save address data
        private bool SaveAddressData(ref Address address)
        {
            // Saves and then reloads the address by Id, so the caller gets the stored copy. On an
            // exception the error is shown, the flag is reset and false is returned. A null
            // address or a missing manager skips the save and returns true.
            if (address != null && _addressManager != null)
            {
                IsProcessing = true;
                try
                {
                    _addressManager.Save(address);
                    address = _addressManager.FindById(address.Id);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveAddressErrorDialogMessage", new string[] { ex.ToString() }));
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }
            return true;
        }

        //Add new billing address
        private void AddBillingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            // Creates an address of type code "001" with no party set. CorrectSaveAddressData
            // fills in the party during save.
            AddBillingAddress();
        }
        //Add new billing address
        private void AddBillingAddress()
        {
            Address address = new Address();
            address.AddressType = CachedData.AddressTypeList.Where(addressType1 => addressType1.Code.Equals("001")).FirstOrDefault();

            //Open add billing address
            Address address1 = LoadAddressWindow(address);

            // After a successful save the lists are reloaded, the billing fields are copied from
            // the new address, and it is selected while the flag keeps the selection handler from
            // running.
            if (address1 != null)
            {
                IsProcessing = true;

                //Re bind the Address Data, because Addresses will be refreshed
                this.SetAddressesBinding();

                SalesOrderParameter.CopyFromBillingAddress(SalesOrder, address1);
                this.billToComboBox.SelectedItem = address1;
                LoadAddressDetailData(billToComboBox, billToTextBox);

                IsProcessing = false;
            }
        }
        
        //Shipping Address Combobox Changed
        private void ShipToComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Mirrors the billing handler for ship-to: skipped during code-driven changes,
            // otherwise the shipping fields are copied onto the order and the order is marked as
            // edited.
            if (IsProcessing) return;

            IsProcessing = true;

            Address address = shipToComboBox.SelectedItem as Address;
            SalesOrderParameter.CopyFromShippingAddress(SalesOrder, address);
            LoadAddressDetailData(shipToComboBox, shipToTextBox);

            IsProcessing = false;
            ChangeEditStatus();
        }
        //Edit shipping address
        private void EditShippingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            EditShippingAddress();
        }
        //Edit shipping address
        private void EditShippingAddress()
        {
            // Uses the same remember-index, save, reload and reselect sequence as the billing
            // edit.
            Address address = shipToComboBox.SelectedItem as Address;
            if (address == null) return;

            //Save current shipping address index
            int currentShippingAddressIndex = shipToComboBox.SelectedIndex;

            //Open address window
            Address address1 = LoadAddressWindow(address);

            if (address1 != null)
            {
                IsProcessing = true;

                //Re bind the Address Data, because Addresses will be refreshed
                this.SetAddressesBinding();

                SalesOrderParameter.CopyFromShippingAddress(SalesOrder, address1);

                //Reset current selected Index
                shipToComboBox.SelectedIndex = -1;
                shipToComboBox.SelectedIndex = currentShippingAddressIndex;
                LoadAddressDetailData(shipToComboBox, shipToTextBox);

                IsProcessing = false;
            }
        }
        
        //Add new shipping address
        private void AddShippingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            AddShippingAddress();
        }
        //Add new shipping address
        private void AddShippingAddress()
        {
            // The new shipping address gets type code "002", and its party is taken from the
            // current division's cached parties. If no party is found there,
            // CorrectSaveAddressData fills it in during save.
            Address address = new Address();
            address.AddressType = CachedData.AddressTypeList.Where(addressType1 => addressType1.Code.Equals("002")).FirstOrDefault();
            address.Party = CachedData.PartyFromCurrentDivisionList.Where(party1 => party1.Id == SalesOrder.Customer.Id).FirstOrDefault();

            //Open add shipping address
            Address address1 = LoadAddressWindow(address);

            if (address1 != null)
            {
                IsProcessing = true;

                //Re bind the Address Data, because Addresses will be refreshed
                this.SetAddressesBinding();

                SalesOrderParameter.CopyFromShippingAddress(SalesOrder, address1);
                this.shipToComboBox.SelectedItem = address1;
                LoadAddressDetailData(shipToComboBox, shipToTextBox);

                IsProcessing = false;
            }
        }

        //Force change due date of all lines when due date field is changed
        private void DueDatePicker_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A cleared picker leaves the rows' dates as they are. Otherwise every row, checked or
            // not, gets the picker's date, replacing any date entered on a row.
            if (IsProcessing || dueDatePicker.DatePicker.Value == null) return;

            IsProcessing = true;

            ObservableCollection<RFQToSalesOrder> _lines = this.rfqLinesDataGrid.ItemsSource as ObservableCollection<RFQToSalesOrder>;

            for (int i = 0, len = _lines.Count; i < len; i++)
            {
                RFQToSalesOrder rfqSOLine = _lines[i];
                rfqSOLine.DueDate = dueDatePicker.DatePicker.Value.Value;
            }

            IsProcessing = false;
        }
        #endregion

        #region Command Implementations
        /// <summary>
        /// IsEdit is cleared before the base close runs, so the close sees the dialog as not being
        /// edited.
        /// </summary>
        protected override void StartClose()
        {
            IsEdit = false;
            base.StartClose();
        }
        #endregion
    }
}
