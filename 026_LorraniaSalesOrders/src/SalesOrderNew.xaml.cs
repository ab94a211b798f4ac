/*
 * Builds and saves a new sales order, or a return when the constructor's flag is set, from a
 * customer header, bill-to and ship-to addresses and a grid of order lines. The overridden hooks
 * create the order from the customer, bind the header controls and fill the address pickers from
 * the customer's stored addresses. They then validate, link, save and log the order. Line entry
 * runs from part number to item lookup, then revision, then a lot dialog whose returned line is
 * placed by its one-based reference number. _item and _salesOrderLine hold the line being edited,
 * and IsProcessing makes selection and key handlers ignore programmatic changes.
 */
using System;
using System.Linq;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;

using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services.Cache;
using Lorrania.Resources;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.UIManager;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Client.Util;
using Lorrania.Client.Log;

namespace Lorrania.SalesOrders
{
    /// <summary>
    /// Sales Order New User Control
    /// </summary>
    public partial class SalesOrderNew : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// The service managers stay null until Initialize fetches them from the manager factory.
        /// The address, default-location, reservation and grid-selection item lookups skip their
        /// work while their manager is null.
        /// </summary>
        IAddressManager _addressManager = null;
        IItemInventoryLocationManager _itemInventoryLocationManager = null;
        IItemManager _itemManager = null;
        ISalesOrderLineItemInventoryLocationManager _salesOrderLineItemInventoryLocationManager = null;
        ISalesOrderManager _salesOrderManager = null;

        #region Attributes
        /// <summary> The Sales Order </summary>
        SalesOrder SalesOrder { get { return WorkingData as SalesOrder; } set { WorkingData = value; } }
        /// <summary> The Item </summary>
        Item _item = null;
        /// <summary> The Customer </summary>
        Party _customer = null;
        /// <summary> The Sales Order Line </summary>
        SalesOrderLine _salesOrderLine = null;
        /// <summary> Is Return Merchanidise Authorazation </summary>
        bool _isRMA = false;
        #endregion

        #region Constructors
        /// <summary>  The Sales Order Constructor</summary>
        /// <param name="customer"> The Customer</param>
        /// <param name="isRMA"> Is Return Merchanidise Authorazation </param>
        public SalesOrderNew(Party customer, bool isRMA)
        {
            // Both values are kept for CreateData, which builds the order from them. The RMA flag
            // also picks the line type code in ShowLotWindow.
            this._customer = customer;
            this._isRMA = isRMA;

            InitializeComponent();
        }
        #endregion

        #region Class Methods

        #region Setup Methods
        /// <summary>
        /// Initialize the user control
        /// </summary>
        public override void Initialize()
        {
            // Each manager is resolved once here and reused for every lookup and save this control
            // makes.
            this._addressManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IAddressManager>();
            this._itemInventoryLocationManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            this._itemManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IItemManager>();
            this._salesOrderLineItemInventoryLocationManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<ISalesOrderLineItemInventoryLocationManager>();
            this._salesOrderManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();

            // Set the view between division parameter
            ItemIncludeAllDivisions = UserContext.CurrentDivision.DivisionParameter != null && UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions == true;

            // The base initialization is called only after the managers and the cross-division
            // flag are set, so both are in place for whatever it triggers.
            base.Initialize();
        }

        /// <summary>
        /// Load the controls data
        /// </summary>
        protected override void LoadControlsData()
        {
            // Terms come from the client cache, not from a service call. They are loaded before
            // the base loads the rest of the control data.
            this.LoadTermComboBoxData();

            base.LoadControlsData();
        }

        private void LoadTermComboBoxData()
        {
            // IsProcessing is held true while the picker is refilled. Handlers in this control
            // that check it ignore events raised in the meantime.
            this.IsProcessing = true;

            GenericUtil<Term>.LoadComboBoxCachedData
                (CachedData.TermList, new ComboBox[] { this.termComboBox });
            // Terms show their Description and are sorted by it. The Term binding in SetBinding
            // then selects among these cached instances.
            this.termComboBox.DisplayMemberPath = "Description";
            this.termComboBox.Sort("Description", ListSortDirection.Ascending);

            this.IsProcessing = false;
        }

        /// <summary>
        /// Setup the controls
        /// </summary>
        protected override void SetupControls()
        {
            // Both address pickers get the same Enter-key behavior. Their selection changes are
            // handled by BillToComboBox_SelectionChanged and ShipToComboBox_SelectionChanged.
            billToComboBox.EnterKeyBehavior = EnterKeyBehavior.SelectionChange;
            shipToComboBox.EnterKeyBehavior = EnterKeyBehavior.SelectionChange;
        }
        #endregion

        #region CreateNew Methods
        /// <summary>
        /// Create a new data
        /// </summary>
        protected override void CreateData()
        {
            // CopyFromCustomer writes into the order, so it runs after the order exists. It uses
            // the customer given to the constructor and the current division.
            this.SalesOrder = SalesOrderParameter.CreateSalesOrder(this.UserContext, this._isRMA);
            SalesOrderParameter.CopyFromCustomer(this.SalesOrder, this._customer, this.UserContext.CurrentDivision);
        }

        /// <summary>
        /// Load the controls data for create new
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            // The grid is pointed at the new order's line list before the base create-new work, so
            // lines added to SalesOrderLineList later can appear in it.
            this.LoadSalesOrderLinesDataGrid();

            base.LoadControlsDataForCreateNew();
        }
        #endregion

        #region Prepare For Binding Methods
        #region SalesOrderLinesDataGrid
        private void LoadSalesOrderLinesDataGrid()
        {
            this.IsProcessing = true;

            // ItemsSource is cleared first because assigning the same list instance again would
            // not count as a change. This is how ShowLotWindow forces the grid to redraw after a
            // line is replaced by index.
            this.salesOrderLinesDataGrid.ItemsSource = null;
            this.salesOrderLinesDataGrid.ItemsSource = SalesOrder.SalesOrderLineList;
            // The columns are rebuilt on every reload, because SetupSalesOrderLinesDataGrid clears
            // them before inserting.
            this.SetupSalesOrderLinesDataGrid();

            this.IsProcessing = false;
        }

        private void SetupSalesOrderLinesDataGrid()
        {
            // Clearing first keeps repeated calls from stacking duplicate columns. position moves
            // up after each insert, so the columns appear in build order: line, part number,
            // revision, quantity, price, extended amount.
            this.salesOrderLinesDataGrid.Columns.Clear();

            int position = 0;

            #region Line
            LorraniaDataGridTextColumn lineColumn = new LorraniaDataGridTextColumn();
            {
                lineColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LineNumber"));
                // LineReferenceNumber is the one-based position of the line in SalesOrderLineList.
                // ShowLotWindow, SaveLineItem and the delete handler turn it into a list index by
                // subtracting one.
                lineColumn.Binding = new Binding("LineReferenceNumber");
                lineColumn.Width = DataGridLength.Auto;
                lineColumn.ColumnMode = ColumnMode.Fill;
            }
            this.salesOrderLinesDataGrid.Columns.Insert(position, lineColumn);
            position++;
            #endregion

            #region PartNumber
            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
            {
                partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
                partNumberColumn.Binding = new Binding("PartNumber");
                partNumberColumn.Width = DataGridLength.Auto;
                partNumberColumn.ColumnMode = ColumnMode.Fill;
            }
            this.salesOrderLinesDataGrid.Columns.Insert(position, partNumberColumn);
            position++;
            #endregion

            #region Revision
            LorraniaDataGridTextColumn revisionColumn = new LorraniaDataGridTextColumn();
            {
                revisionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
                revisionColumn.Binding = new Binding("Revision");
                revisionColumn.Width = DataGridLength.Auto;
                revisionColumn.ColumnMode = ColumnMode.Fill;
            }
            this.salesOrderLinesDataGrid.Columns.Insert(position, revisionColumn);
            position++;
            #endregion

            #region Quantity
            LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
            {
                quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
                quantityColumn.Binding = new Binding("QuantityOrdered");
                quantityColumn.Width = DataGridLength.Auto;
                quantityColumn.ColumnMode = ColumnMode.Fill;
            }
            this.salesOrderLinesDataGrid.Columns.Insert(position, quantityColumn);
            position++;
            #endregion

            #region Unit Price
            LorraniaDataGridStandardCurrencyColumn unitPriceColumn = new LorraniaDataGridStandardCurrencyColumn();
            {
                unitPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
                unitPriceColumn.Binding = new Binding("Price");
                unitPriceColumn.Width = DataGridLength.Auto;
                unitPriceColumn.ColumnMode = ColumnMode.Fill;
            }
            this.salesOrderLinesDataGrid.Columns.Insert(position, unitPriceColumn);
            position++;
            #endregion

            #region Amount
            LorraniaDataGridStandardCurrencyColumn amountColumn = new LorraniaDataGridStandardCurrencyColumn();
            {
                amountColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedPrice"));
                amountColumn.Binding = new Binding("ExtendedAmount");
                amountColumn.Width = DataGridLength.Auto;
                amountColumn.ColumnMode = ColumnMode.Fill;
            }
            this.salesOrderLinesDataGrid.Columns.Insert(position, amountColumn);
            position++;
            #endregion

            this.salesOrderLinesDataGrid.ShowButtons(true, false, true);
            // User preferences are loaded only after all six columns are inserted, so there are
            // columns for them to apply to.
            this.salesOrderLinesDataGrid.LoadUserPreferences();
        }
        #endregion
        #endregion

        #region Binding Methods

        /// <summary>
        /// Set the Binding Mode and rules
        /// </summary>
        protected override void SetBinding()
        {
            // The customer box shows Party1.Name and the buyer box shows Party.Name. Both paths
            // resolve against the control's data context.
            this.customerTextBox.TextBox.SetBinding(TextBox.TextProperty, "Party1.Name");
            this.purchaseOrderNumberTextBox.SetBinding(TextBox.TextProperty, "PurchaseOrderNumber");
            this.buyerTextBox.TextBox.SetBinding(TextBox.TextProperty, "Party.Name");
            this.termComboBox.SetBinding(ComboBox.SelectedItemProperty, "Term");
            // The address pickers are bound after the other header fields. The address text is
            // rebuilt right afterwards, because LoadAddressDetailData reads the selection that the
            // new bindings produce.
            this.SetAddressesBinding();

            this.LoadAddressDetailData(this.billToComboBox, this.billToTextBox);
            this.LoadAddressDetailData(this.shipToComboBox, this.shipToTextBox);

            // The cross-division flag is recomputed with the same test as in Initialize. It
            // decides whether part number lookups search every division or only the current one.
            this.ItemIncludeAllDivisions = UserContext.CurrentDivision.DivisionParameter != null && UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions == true;
        }

        private void SetAddressesBinding()
        {
            // The SelectedItem bindings are removed before the item lists are replaced, so
            // emptying ItemsSource cannot write a changed selection back into the order's Address
            // or Address1. They are restored once the new lists are in place.
            BindingOperations.ClearBinding(this.billToComboBox, LorraniaComboBox.SelectedItemProperty);
            BindingOperations.ClearBinding(this.shipToComboBox, LorraniaComboBox.SelectedItemProperty);

            this.LoadAddressComboBoxesData();

            // Bill-to binds to the order's Address and ship-to to Address1. Rebinding after the
            // reload selects the stored address again if it is in the new list.
            this.billToComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "Address");
            this.shipToComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "Address1");
        }
        private void LoadAddressComboBoxesData()
        {
            // The earlier IsProcessing value is restored at the end instead of cleared. Callers
            // such as SetupCustomer and EditBillingAddress already hold it true and expect it to
            // stay true after this returns.
            bool processingBackup = this.IsProcessing;
            this.IsProcessing = true;

            // Both lists are emptied first. A missing order, customer or manager, or a null result
            // from FindByPartyId, therefore leaves both pickers empty but still configured.
            this.billToComboBox.ItemsSource = null;
            this.shipToComboBox.ItemsSource = null;

            if (SalesOrder != null && SalesOrder.Customer != null && this._addressManager != null)
            {
                List<Address> addressList = this._addressManager.FindByPartyId(SalesOrder.Customer.Id);
                if (addressList != null)
                {
                    // Addresses are split by type code: bill-to keeps codes 001 and 003, and
                    // ship-to keeps 002 and 003. So a 003 address appears in both lists, and any
                    // other code appears in neither.
                    this.billToComboBox.ItemsSource = new ObservableCollection<Address>(addressList.Where(address1 => (address1.AddressType.Code == "001" || address1.AddressType.Code == "003")));
                    this.shipToComboBox.ItemsSource = new ObservableCollection<Address>(addressList.Where(address1 => (address1.AddressType.Code == "002" || address1.AddressType.Code == "003")));
                }
            }

            // Display path, sorting and columns are set up even when the lists are empty.
            this.SetupBillingComboBox();
            this.SetupShippingComboBox();

            this.IsProcessing = processingBackup;
        }
        private void SetupBillingComboBox()
        {
            // The closed picker shows Name, and the drop-down shows the six-column grid built
            // below. SetupShippingComboBox repeats the same layout for the ship-to picker, so a
            // column change normally has to be made in both.
            this.billToComboBox.DisplayMemberPath = "Name";
            this.billToComboBox.Sort("Name", ListSortDirection.Ascending);

            this.billToComboBox.Columns.Clear();

            int position = 0;

            #region AddressName
            LorraniaDataGridTextColumn addressNameColumn = new LorraniaDataGridTextColumn();
            {
                addressNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
                addressNameColumn.ColumnMode = ColumnMode.Fill;
                addressNameColumn.Binding = new Binding("Name");
                addressNameColumn.Width = DataGridLength.Auto;
            }
            this.billToComboBox.Columns.Insert(position, addressNameColumn);
            position++;
            #endregion

            #region Address1
            LorraniaDataGridTextColumn address1Column = new LorraniaDataGridTextColumn();
            {
                address1Column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address1"));
                address1Column.ColumnMode = ColumnMode.Fill;
                address1Column.Binding = new Binding("Address1");
                address1Column.Width = DataGridLength.Auto;
            }
            this.billToComboBox.Columns.Insert(position, address1Column);
            position++;
            #endregion

            #region Address2
            LorraniaDataGridTextColumn address2Column = new LorraniaDataGridTextColumn();
            {
                address2Column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address2"));
                address2Column.ColumnMode = ColumnMode.Fill;
                address2Column.Binding = new Binding("Address2");
                address2Column.Width = DataGridLength.Auto;
            }
            this.billToComboBox.Columns.Insert(position, address2Column);
            position++;
            #endregion

            #region City
            LorraniaDataGridTextColumn cityColumn = new LorraniaDataGridTextColumn();
            {
                cityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "City"));
                cityColumn.ColumnMode = ColumnMode.Fill;
                cityColumn.Binding = new Binding("City");
                cityColumn.Width = DataGridLength.Auto;
            }
            this.billToComboBox.Columns.Insert(position, cityColumn);
            position++;
            #endregion

            #region State
            LorraniaDataGridTextColumn stateColumn = new LorraniaDataGridTextColumn();
            {
                stateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "State"));
                stateColumn.ColumnMode = ColumnMode.Fill;
                // State is shown by its Code through a nested path. An address with no State gets
                // an empty cell instead of an error.
                stateColumn.Binding = new Binding("State.Code");
                stateColumn.Width = DataGridLength.Auto;
            }
            this.billToComboBox.Columns.Insert(position, stateColumn);
            position++;
            #endregion

            #region ZipCode
            LorraniaDataGridTextColumn zipCodeColumn = new LorraniaDataGridTextColumn();
            {
                zipCodeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ZipCode"));
                zipCodeColumn.ColumnMode = ColumnMode.Fill;
                zipCodeColumn.Binding = new Binding("ZipCode");
                zipCodeColumn.Width = DataGridLength.Auto;
            }
            this.billToComboBox.Columns.Insert(position, zipCodeColumn);
            position++;
            #endregion
        }

        private void SetupShippingComboBox()
        {
            // Same display path, sort order and columns as the bill-to picker, applied to the
            // ship-to picker.
            this.shipToComboBox.DisplayMemberPath = "Name";
            this.shipToComboBox.Sort("Name", ListSortDirection.Ascending);

            this.shipToComboBox.Columns.Clear();

            int position = 0;

            #region AddressName
            LorraniaDataGridTextColumn addressNameColumn = new LorraniaDataGridTextColumn();
            {
                addressNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
                addressNameColumn.ColumnMode = ColumnMode.Fill;
                addressNameColumn.Binding = new Binding("Name");
                addressNameColumn.Width = DataGridLength.Auto;
            }
            this.shipToComboBox.Columns.Insert(position, addressNameColumn);
            position++;
            #endregion

            #region Address1
            LorraniaDataGridTextColumn address1Column = new LorraniaDataGridTextColumn();
            {
                address1Column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address1"));
                address1Column.ColumnMode = ColumnMode.Fill;
                address1Column.Binding = new Binding("Address1");
                address1Column.Width = DataGridLength.Auto;
            }
            this.shipToComboBox.Columns.Insert(position, address1Column);
            position++;
            #endregion

            #region Address2
            LorraniaDataGridTextColumn address2Column = new LorraniaDataGridTextColumn();
            {
                address2Column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address2"));
                address2Column.ColumnMode = ColumnMode.Fill;
                address2Column.Binding = new Binding("Address2");
                address2Column.Width = DataGridLength.Auto;
            }
            this.shipToComboBox.Columns.Insert(position, address2Column);
            position++;
            #endregion

            #region City
            LorraniaDataGridTextColumn cityColumn = new LorraniaDataGridTextColumn();
            {
                cityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "City"));
                cityColumn.ColumnMode = ColumnMode.Fill;
                cityColumn.Binding = new Binding("City");
                cityColumn.Width = DataGridLength.Auto;
            }
            this.shipToComboBox.Columns.Insert(position, cityColumn);
            position++;
            #endregion

            #region State
            LorraniaDataGridTextColumn stateColumn = new LorraniaDataGridTextColumn();
            {
                stateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "State"));
                stateColumn.ColumnMode = ColumnMode.Fill;
                stateColumn.Binding = new Binding("State.Code");
                stateColumn.Width = DataGridLength.Auto;
            }
            this.shipToComboBox.Columns.Insert(position, stateColumn);
            position++;
            #endregion

            #region ZipCode
            LorraniaDataGridTextColumn zipCodeColumn = new LorraniaDataGridTextColumn();
            {
                zipCodeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ZipCode"));
                zipCodeColumn.ColumnMode = ColumnMode.Fill;
                zipCodeColumn.Binding = new Binding("ZipCode");
                zipCodeColumn.Width = DataGridLength.Auto;
            }
            this.shipToComboBox.Columns.Insert(position, zipCodeColumn);
            position++;
            #endregion
        }

        /// <summary>
        /// Builds a multi-line address block from the picker's current selection, skipping null or
        /// empty parts. The text box is always assigned, so a null selection clears it. For
        /// example, Address1 "A1", no Address2 or AddressAlt, City "C", state code "S" and ZipCode
        /// "Z" give "A1", a line break, then "C, S Z".
        /// </summary>
        private void LoadAddressDetailData(LorraniaComboBox comboBox, LorraniaTextBox textBox)
        {
            string address = string.Empty;
            Address selectedAddress = comboBox.SelectedItem as Address;
            if (selectedAddress != null)
            {
                #region Address
                if (selectedAddress.Address1 != null && selectedAddress.Address1.Length > 0)
                {
                    address += selectedAddress.Address1;
                }
                if (selectedAddress.Address2 != null && selectedAddress.Address2.Length > 0)
                {
                    address += "\n" + selectedAddress.Address2;
                }
                if (selectedAddress.AddressAlt != null && selectedAddress.AddressAlt.Length > 0)
                {
                    address += "\n" + selectedAddress.AddressAlt;
                }
                // Each separator belongs to the part after it: ", " goes before the state code and
                // a space before the zip. The combined line is appended only when at least one of
                // the three parts is present.
                string cityStateZipCode = string.Empty;
                if (selectedAddress.City != null && selectedAddress.City.Length > 0)
                {
                    cityStateZipCode += selectedAddress.City;
                }
                if (selectedAddress.State != null && selectedAddress.State.Code != null && selectedAddress.State.Code.Length > 0)
                {
                    cityStateZipCode += ", " + selectedAddress.State.Code;
                }
                if (selectedAddress.ZipCode != null && selectedAddress.ZipCode.Length > 0)
                {
                    cityStateZipCode += " " + selectedAddress.ZipCode;
                }
                if (cityStateZipCode.Length > 0)
                {
                    address += "\n" + cityStateZipCode;
                }
                #endregion
            }
            textBox.Text = address;
        }
        #endregion

        #region Data Setup Methods

        #region SetupControls
        /// <summary>
        /// Setup the controls
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // The grid selection is cleared under IsProcessing, so
            // SalesOrderLinesDataGrid_SelectionChanged ignores it and does not load a line into
            // the editor.
            this.IsProcessing = true;

            this.salesOrderLinesDataGrid.SelectedIndex = -1;
            this._salesOrderLine = null;

            this.IsProcessing = false;

            // The line editor and item detail panel are emptied before the base finishes its
            // create-new setup.
            this.SetupSalesOrderLineControls();

            base.SetupControlsForCreateNew();

            // The nullable RMA flag is read with Value, so CreateData must leave it non-null.
            // Hidden keeps the label's layout space when it is not shown.
            this.RMALabel.Visibility = this.SalesOrder.RMA.Value ? Visibility.Visible : Visibility.Hidden;
            this.customerTextBox.Focus();
        }

        /// <summary>
        /// Returns the line editor to an empty state: texts cleared, no current item or line, and
        /// no grid selection. LoadItemDetail then runs with _item null, which zeroes the detail
        /// panel.
        /// </summary>
        private void SetupSalesOrderLineControls()
        {
            this.IsProcessing = true;

            this.searchPartNumberTextBox.Text = string.Empty;
            this.revisionTextBox.Text = string.Empty;

            this._item = null;
            this._salesOrderLine = null;

            this.salesOrderLinesDataGrid.SelectedIndex = -1;

            this.IsProcessing = false;

            // This is called after the guard is lowered. LoadItemDetail only writes display boxes
            // and raises no handled events here.
            this.LoadItemDetail();
        }

        /// <summary>
        /// Fills the inventory panel from _item, showing 0 for any null nullable number. The
        /// default location and reserved quantity come from service calls. On-hand, demand,
        /// ordered, work-in-process, pull and cost figures come from the item's ItemInventory, and
        /// all of them are zeroed when it is missing. With no item, every box is reset to 0 or
        /// empty.
        /// </summary>
        private void LoadItemDetail()
        {
            if (this._item != null)
            {
                decimal itemMaximumQuantityOnHand = 0;
                if (this._item.MaximumQuantityOnHand != null)
                {
                    itemMaximumQuantityOnHand = this._item.MaximumQuantityOnHand.Value;
                }
                this.maximumQuantityOnHandTextBox.Value = itemMaximumQuantityOnHand;

                decimal itemMinimumQuantityOnHand = 0;
                // The minimum box shows the item's MinimumQuantityOrder.
                if (this._item.MinimumQuantityOrder != null)
                {
                    itemMinimumQuantityOnHand = this._item.MinimumQuantityOrder.Value;
                }
                this.minimumQuantityOnHandTextBox.Value = itemMinimumQuantityOnHand;

                decimal itemReorderPoint = 0;
                if (this._item.ReorderPoint != null)
                {
                    itemReorderPoint = this._item.ReorderPoint.Value;
                }
                this.reorderPointTextBox.Value = itemReorderPoint;

                ItemInventoryLocation defaultItemInventoryLocation = null;
                if (this._itemInventoryLocationManager != null)
                {
                    defaultItemInventoryLocation = this._itemInventoryLocationManager.FindDefaultByItemId(this._item.Id);
                }
                // The location text is cleared when the item has no default location or the
                // location manager is missing.
                if (defaultItemInventoryLocation != null)
                {
                    this.locationTextBox.Text = defaultItemInventoryLocation.Location.Description;
                }
                else
                {
                    this.locationTextBox.Text = string.Empty;
                }

                // The status whose code is 005 is taken from the cached list and passed to
                // FindReservedQuantity with the item id. If no cached status has that code, null
                // is passed.
                SalesOrderStatus active = CachedData.SalesOrderStatusList.Where(salesOrderStatus1 => salesOrderStatus1.Code == "005").FirstOrDefault();
                if (this._salesOrderLineItemInventoryLocationManager != null)
                {
                    this.reservedTextBox.Value = this._salesOrderLineItemInventoryLocationManager.FindReservedQuantity(this._item.Id, active);
                }
                else
                {
                    // Without the reservation manager this branch assigns an empty string, while
                    // the no-item branch below assigns 0.
                    this.reservedTextBox.Value = string.Empty;
                }

                if (this._item.ItemInventory != null)
                {
                    ItemInventory itemInventory = this._item.ItemInventory;

                    decimal itemQuantityOnHand = 0;
                    if (itemInventory.QuantityOnHand != null)
                    {
                        itemQuantityOnHand = itemInventory.QuantityOnHand.Value;
                    }
                    this.quantityOnHandTextBox.Value = itemQuantityOnHand;

                    decimal itemQuantityDemand = 0;
                    if (itemInventory.QuantityDemand != null)
                    {
                        itemQuantityDemand = itemInventory.QuantityDemand.Value;
                    }
                    this.quantityDemandTextBox.Value = itemQuantityDemand;

                    decimal itemQuantityOrdered = 0;
                    if (itemInventory.QuantityOrdered != null)
                    {
                        itemQuantityOrdered = itemInventory.QuantityOrdered.Value;
                    }
                    this.quantityOrderedTextBox.Value = itemQuantityOrdered;

                    decimal itemQuantityWorkInProcess = 0;
                    if (itemInventory.QuantityWorkInProcess != null)
                    {
                        itemQuantityWorkInProcess = itemInventory.QuantityWorkInProcess.Value;
                    }
                    this.quantityWorkInProcessTextBox.Value = itemQuantityWorkInProcess;

                    decimal itemQuantityPull = 0;
                    if (itemInventory.QuantityPull != null)
                    {
                        itemQuantityPull = itemInventory.QuantityPull.Value;
                    }
                    this.quantityPullTextBox.Value = itemQuantityPull;

                    decimal itemCurrentBudgeoStandardCost = 0;
                    if (itemInventory.StandardCost != null)
                    {
                        itemCurrentBudgeoStandardCost = itemInventory.StandardCost.Value;
                    }
                    this.standardCostTextBox.Value = itemCurrentBudgeoStandardCost;

                    decimal itemCurrentAverageCost = 0;
                    if (itemInventory.AverageCost != null)
                    {
                        itemCurrentAverageCost = itemInventory.AverageCost.Value;
                    }
                    this.averageCostTextBox.Value = itemCurrentAverageCost;

                    decimal itemCurrentCurrentLastCost = 0;
                    if (itemInventory.LastCost != null)
                    {
                        itemCurrentCurrentLastCost = itemInventory.LastCost.Value;
                    }
                    this.lastCostTextBox.Value = itemCurrentCurrentLastCost;
                }
                else
                {
                    this.quantityOnHandTextBox.Value = 0;
                    this.quantityDemandTextBox.Value = 0;
                    this.quantityOrderedTextBox.Value = 0;
                    this.quantityWorkInProcessTextBox.Value = 0;
                    this.quantityPullTextBox.Value = 0;
                    this.standardCostTextBox.Value = 0;
                    this.averageCostTextBox.Value = 0;
                    this.lastCostTextBox.Value = 0;
                }
            }
            else 
            {
                this.maximumQuantityOnHandTextBox.Value = 0;
                this.minimumQuantityOnHandTextBox.Value = 0;
                this.reorderPointTextBox.Value = 0;
                this.locationTextBox.Text = string.Empty;
                this.reservedTextBox.Value = 0;

                this.quantityOnHandTextBox.Value = 0;
                this.quantityDemandTextBox.Value = 0;
                this.quantityOrderedTextBox.Value = 0;
                this.quantityWorkInProcessTextBox.Value = 0;
                this.quantityPullTextBox.Value = 0;
                this.standardCostTextBox.Value = 0;
                this.averageCostTextBox.Value = 0;
                this.lastCostTextBox.Value = 0;
            }
        }

        /// <summary>
        /// Set the main buttons status
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Adding an address needs a customer to own it, and editing one needs a current
            // address, so each button follows the matching field of the order. The line save and
            // reset buttons start hidden: SelectSalesOrderLine shows them when a grid line is
            // picked, and ResetLineItem hides them again.
            if (SalesOrder.Customer != null)
            {
                this.addBillingAddressButton.IsEnabled = true;
                this.addShippingAddressButton.IsEnabled = true;
            }
            else
            {
                this.addBillingAddressButton.IsEnabled = false;
                this.addShippingAddressButton.IsEnabled = false;
            }

            if (SalesOrder.BillingAddress != null)
            {
                this.editBillingAddressButton.IsEnabled = true;
            }
            else
            {
                this.editBillingAddressButton.IsEnabled = false;
            }
            if (SalesOrder.ShippingAddress != null)
            {
                this.editShippingAddressButton.IsEnabled = true;
            }
            else
            {
                this.editShippingAddressButton.IsEnabled = false;
            }

            resetLineItemButton.Visibility = Visibility.Hidden;
            saveLineItemButton.Visibility = Visibility.Hidden;
        }
        #endregion

        #region Save Methods
        /// <summary>
        /// Validate the data
        /// </summary>
        /// <returns> True if data is valid</returns>
        protected override bool ValidateSaveData()
        {
            // Addresses are required only when the cash order box is unchecked, but at least one
            // line is required in every case. Each failure shows a warning, moves focus to the
            // control at fault and stops the save. IsChecked.Value requires the check box not to
            // be in its indeterminate state.
            if (this.cashOrderCheckBox.IsChecked.Value == false)
            {
                if (this.billToComboBox.SelectedItem == null)
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderNew", "NoBillingAddressDialogMessage"));
                    this.billToComboBox.Focus();
                    return false;
                }

                if (this.shipToComboBox.SelectedItem == null)
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderNew", "NoShippingAddressDialogMessage"));
                    this.shipToComboBox.Focus();
                    return false;
                }
            }

            if (SalesOrder.SalesOrderLineList.Count == 0)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderNew", "NoLinesDialogMessage"));
                this.salesOrderLinesDataGrid.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Correct the save data
        /// </summary>
        protected override void CorrectSaveData()
        {
            // Before saving, every line gets its SalesOrder back reference and every lot its
            // SalesOrderLine. This links the graph passed to SaveSalesOrder in both directions,
            // including lines that ShowLotWindow replaced by index without setting SalesOrder. The
            // counts are read before the loops, which do not change either list.
            int salesOrderLineCount = SalesOrder.SalesOrderLineList.Count;
            for (int i = 0; i < salesOrderLineCount; i++)
            {
                SalesOrderLine salesOrderLine = SalesOrder.SalesOrderLineList[i];
                salesOrderLine.SalesOrder = SalesOrder;

                int salesOrderLineLotCount = salesOrderLine.SalesOrderLineLotList.Count;
                for (int j = 0; j < salesOrderLineLotCount; j++)
                {
                    SalesOrderLineLot salesOrderLineLot = salesOrderLine.SalesOrderLineLotList[j];
                    salesOrderLineLot.SalesOrderLine = salesOrderLine;
                }
            }
        }

        /// <summary>
        /// Save the data
        /// </summary>
        protected override bool SaveData()
        {
            // With no order there is nothing to save, and true is returned.
            if (SalesOrder != null)
            {
                this.IsProcessing = true;

                #region Save SalesOrder
                try
                {
                    // On failure the exception text is shown, IsProcessing is lowered and false is
                    // returned. The in-memory order and IsEdit are left as they were, so the user
                    // can try again.
                    SalesOrderParameter.SaveSalesOrder(SalesOrder);
                }
                catch (Exception e)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveSalesOrderErrorDialogMessage", new string[] { e.ToString() }));

                    this.IsProcessing = false;
                    return false;
                }
                // After a successful save the order is reloaded by Id, so later steps work with
                // the stored copy. IsEdit is cleared so CanClose no longer asks for confirmation.
                SalesOrder = this._salesOrderManager.FindById(SalesOrder.Id);
                IsEdit = false;
                #endregion

                this.IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// End of save data
        /// </summary>
        protected override void EndSaveData()
        {
            // A log entry with activity code 007 is linked to the saved order's Id. A logging
            // failure only shows an error: ReturnData is still set, so the caller receives the
            // saved order either way.
            ActivityLog saveActivityLog = LogActivity.CreatedBasicLog("007", string.Empty, string.Empty, string.Empty);
            saveActivityLog.SalesOrderFK = SalesOrder.Id;
            try
            {
                LogActivity.SaveActivityLog(saveActivityLog);
            }
            catch (Exception e)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", new string[] { e.ToString() }));
            }
            ReturnData = SalesOrder;
        }
        #endregion

        #region Close Methods
        /// <summary>
        /// Check if everything is right to close
        /// </summary>
        /// <returns>True - Can Close / False - Can Not Close</returns>
        protected override bool CanClose()
        {
            // Closing is allowed outright unless there are unsaved edits. In that case the user's
            // answer to the confirmation decides.
            bool ok = true;

            if (IsEdit)
            {
                ok = Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderNew", "CloseConfirmationDialogMessage"));
            }

            return ok;
        }
        #endregion

        #endregion

        #region Events
        private void SearchCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            this.SearchCustomer();
        }

        private void SearchCustomer()
        {
            // The search settings start fresh on every call: criteria 1, type 0, by 0 and an empty
            // text. The dialog may change them through ref, but they are dropped afterwards. Only
            // a non-null resultParty changes the order.
            int customerSearchCriteria = 1;
            int customerSearchType = 0;
            int customerSearchBy = 0;
            string customerSearchValue = string.Empty;
            Party resultParty = null;

            Lorrania.Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref customerSearchCriteria, ref customerSearchType, ref customerSearchBy, ref customerSearchValue,
                null, true, ref resultParty, PartySearchEnum.CustomerBuyer, false);

            if (resultParty != null)
            {
                this.SetupCustomer(resultParty);
            }
        }

        /// <summary>
        /// Copies the chosen party into the order as its customer, then reloads both address
        /// pickers with that customer's addresses and refreshes the address text. IsProcessing
        /// stays raised throughout, so selection changes caused by the reload do not run the picker
        /// handlers. ChangeEditStatus runs once the guard is lowered.
        /// </summary>
        private void SetupCustomer(Party resultParty)
        {
            this.IsProcessing = true;

            SalesOrderParameter.CopyFromCustomer(this.SalesOrder, resultParty, this.UserContext.CurrentDivision);

            this.SetAddressesBinding();

            this.LoadAddressDetailData(this.billToComboBox, this.billToTextBox);
            this.LoadAddressDetailData(this.shipToComboBox, this.shipToTextBox);

            this.IsProcessing = false;

            this.ChangeEditStatus();
        }

        private void SearchBuyerButton_Click(object sender, RoutedEventArgs e)
        {
            this.SearchBuyer();
        }

        private void SearchBuyer()
        {
            // Criteria starts at 2, and the current customer is passed to the dialog, whereas
            // SearchCustomer passes null. Only a party picked in the dialog is copied into the
            // order as the buyer.
            int partySearchCriteria = 2;
            int partySearchType = 0;
            int partySearchBy = 0;
            string partySearchValue = string.Empty;
            Party resultParty = null;

            Lorrania.Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref partySearchCriteria, ref partySearchType, ref partySearchBy, ref partySearchValue,
                SalesOrder.Customer, true, ref resultParty, PartySearchEnum.Buyer, false);

            if (resultParty != null)
            {
                SalesOrderParameter.CopyFromBuyer(this.SalesOrder, resultParty);

                this.ChangeEditStatus();
            }
        }

        /// <summary>
        /// This is ignored while IsProcessing is true, which covers address reloads and
        /// programmatic selection. A user's pick is passed to CopyFromBillingAddress, and may be
        /// null. The detail text is then refreshed, and ChangeEditStatus runs after the guard is
        /// lowered.
        /// </summary>
        private void BillToComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }
            this.IsProcessing = true;

            Address address = this.billToComboBox.SelectedItem as Address;
            SalesOrderParameter.CopyFromBillingAddress(this.SalesOrder, address);

            this.LoadAddressDetailData(this.billToComboBox, this.billToTextBox);

            this.IsProcessing = false;

            this.ChangeEditStatus();
        }

        private void EditBillingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            this.EditBillingAddress();
        }

        private void EditBillingAddress()
        {
            Address address = this.billToComboBox.SelectedItem as Address;
            // The index is captured before the dialog opens, because SetAddressesBinding replaces
            // the list. Reselection goes by position, so it picks whatever address sits at that
            // index in the reloaded, name-sorted list.
            int selectedIndex = this.billToComboBox.SelectedIndex;

            if (address == null)
            {
                return;
            }

            // A null result means the dialog was cancelled or the address save failed. In both
            // cases the pickers and the order are left unchanged.
            Address resultAddress = LoadAddressWindow(address);
            if (resultAddress != null)
            {
                #region Set Combo Boxes Data
                {
                    this.IsProcessing = true;

                    this.SetAddressesBinding();

                    SalesOrderParameter.CopyFromBillingAddress(this.SalesOrder, resultAddress);

                    // Setting -1 first makes the final assignment a real change even when the
                    // index is the same. Both happen under IsProcessing, so
                    // BillToComboBox_SelectionChanged ignores them.
                    this.billToComboBox.SelectedIndex = -1;
                    this.billToComboBox.SelectedIndex = selectedIndex;

                    this.LoadAddressDetailData(this.billToComboBox, this.billToTextBox);

                    this.IsProcessing = false;
                }
                #endregion
            }
        }

        /// <summary>
        /// Shows the address dialog and, when the user confirms, fills in a missing owning party
        /// and saves the address. It returns the address read back after saving, or null if the
        /// dialog was cancelled or the save failed.
        /// </summary>
        private Address LoadAddressWindow(Address address)
        {
            Address resultAddress = Lorrania.Maintenance.UIManager.UIManager.ShowAddressMaintenanceDialog(address);
            if (resultAddress != null)
            {
                this.CorrectSaveAddressData(ref resultAddress);

                if (!this.SaveAddressData(ref resultAddress))
                {
                    resultAddress = null;
                }
            }
            return resultAddress;
        }

        private void CorrectSaveAddressData(ref Address address)
        {
            if (address.Party == null)
            {
                // An address without a party gets the order's customer as found in the cached
                // party list, or null if that customer is not cached. This needs
                // SalesOrder.Customer to be set, which is the condition SetMainButtonsStatus uses
                // to enable the add buttons.
                address.Party = CachedData.PartyList.Where(party1 => party1.Id == SalesOrder.Customer.Id).FirstOrDefault();
            }
        }

        private bool SaveAddressData(ref Address address)
        {
            // Saves the address and then replaces the caller's reference with the copy read back
            // by Id. A null address or a missing manager skips the save but still returns true, so
            // LoadAddressWindow treats that as success.
            if (address != null && this._addressManager != null)
            {
                this.IsProcessing = true;
                #region Save Address
                try
                {
                    this._addressManager.Save(address);
                    address = this._addressManager.FindById(address.Id);
                }
                catch (Exception e)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveAddressErrorDialogMessage", new string[] { e.ToString() }));

                    this.IsProcessing = false;
                    return false;
                }
                #endregion
                this.IsProcessing = false;
            }
            return true;
        }

        private void AddBillingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            this.AddBillingAddress();
        }

        private void AddBillingAddress()
        {
            // A new bill-to address starts with the type whose code is 001, which the bill-to
            // filter in LoadAddressComboBoxesData keeps. Its party is filled in later by
            // CorrectSaveAddressData.
            Address address = new Address();
            address.AddressType = CachedData.AddressTypeList.Where(addressType1 => addressType1.Code.Equals("001")).FirstOrDefault();

            Address resultAddress = LoadAddressWindow(address);
            if (resultAddress != null)
            {
                #region Set Combo Boxes Data
                {
                    this.IsProcessing = true;

                    this.SetAddressesBinding();

                    SalesOrderParameter.CopyFromBillingAddress(this.SalesOrder, resultAddress);

                    // The saved address is selected while IsProcessing is raised, so
                    // BillToComboBox_SelectionChanged does not copy it into the order a second
                    // time.
                    this.billToComboBox.SelectedItem = resultAddress;

                    this.LoadAddressDetailData(this.billToComboBox, this.billToTextBox);

                    this.IsProcessing = false;
                }
                #endregion
            }
        }

        /// <summary>
        /// Mirrors the bill-to handler for the ship-to picker, using CopyFromShippingAddress, with
        /// the same IsProcessing guard.
        /// </summary>
        private void ShipToComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }
            this.IsProcessing = true;

            Address address = this.shipToComboBox.SelectedItem as Address;
            SalesOrderParameter.CopyFromShippingAddress(this.SalesOrder, address);

            this.LoadAddressDetailData(this.shipToComboBox, this.shipToTextBox);

            this.IsProcessing = false;

            this.ChangeEditStatus();
        }

        private void EditShippingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            this.EditShippingAddress();
        }

        private void EditShippingAddress()
        {
            // Mirrors EditBillingAddress: the index is captured before the dialog, and the address
            // is reselected by that index after the ship-to list is reloaded.
            Address address = this.shipToComboBox.SelectedItem as Address;
            int selectedIndex = this.shipToComboBox.SelectedIndex;

            if (address == null)
            {
                return;
            }

            Address resultAddress = LoadAddressWindow(address);
            if (resultAddress != null)
            {
                #region Set Combo Boxes Data
                {
                    this.IsProcessing = true;

                    this.SetAddressesBinding();

                    SalesOrderParameter.CopyFromShippingAddress(this.SalesOrder, resultAddress);

                    this.shipToComboBox.SelectedIndex = -1;
                    this.shipToComboBox.SelectedIndex = selectedIndex;
                    this.LoadAddressDetailData(this.shipToComboBox, this.shipToTextBox);

                    this.IsProcessing = false;
                }
                #endregion
            }
        }

        private void AddShippingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            this.AddShippingAddress();
        }

        private void AddShippingAddress()
        {
            Address address = new Address();
            // A new ship-to address gets type code 002. Unlike the bill-to case, its party is set
            // here from the current-division party list, and CorrectSaveAddressData fills it only
            // if this lookup found nothing.
            address.AddressType = CachedData.AddressTypeList.Where(addressType1 => addressType1.Code.Equals("002")).FirstOrDefault();
            address.Party = CachedData.PartyFromCurrentDivisionList.Where(party1 => party1.Id == SalesOrder.Customer.Id).FirstOrDefault();

            Address resultAddress = LoadAddressWindow(address);
            if (resultAddress != null)
            {
                #region Set Combo Boxes Data
                {
                    this.IsProcessing = true;

                    this.SetAddressesBinding();

                    SalesOrderParameter.CopyFromShippingAddress(this.SalesOrder, resultAddress);

                    this.shipToComboBox.SelectedItem = resultAddress;

                    this.LoadAddressDetailData(this.shipToComboBox, this.shipToTextBox);

                    this.IsProcessing = false;
                }
                #endregion
            }
        }
        #endregion

        #region Sales Order Line Item Details

        /// <summary>
        /// Enter with a non-empty, trimmed part number looks the item up either in all divisions or
        /// only the current one, depending on ItemIncludeAllDivisions. A hit loads the item and its
        /// detail panel. A miss opens the advanced item search with the typed text.
        /// </summary>
        private void SearchPartNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (e.Key == Key.Return)
            {
                string partNumber = this.searchPartNumberTextBox.Text.Trim();

                if (partNumber.Length > 0)
                {
                    Item itemPartNumberResult = null;
                    if (base.ItemIncludeAllDivisions)
                    {
                        itemPartNumberResult = this._itemManager.FindByPartNumber(partNumber);
                    }
                    else
                    {
                        itemPartNumberResult = this._itemManager.FindByPartNumberAndDivisionId(partNumber, UserContext.CurrentDivision.Id);
                    }

                    if (itemPartNumberResult != null)
                    {
                        this.IsProcessing = true;
                        // The lookup result is used only for its Id, part number and revision. The
                        // item kept in _item is the one FindById returns.
                        this._item = this._itemManager.FindById(itemPartNumberResult.Id);
                        this.LoadItemDetail();
                        this.searchPartNumberTextBox.Text = itemPartNumberResult.PartNumber;
                        this.revisionTextBox.Text = itemPartNumberResult.Revision;
                        this.IsProcessing = false;

                        // When no customer has been entered yet, the item's party becomes the
                        // order's customer through SetupCustomer.
                        if (customerTextBox.Text == string.Empty && this._item.Party != null)
                        {
                            this.SetupCustomer(this._item.Party);
                        }

                        // Focus moves to the revision box, where Enter or Tab opens the lot dialog
                        // for this item.
                        this.revisionTextBox.Focus();

                        ChangeEditStatus();
                    }
                    else
                    {
                        SearchItem();
                    }
                }
            }
        }

        private void SearchItem()
        {
            // The search settings are copied from the base into locals for the ref parameters.
            // They are written back only when an item is chosen, so a cancelled search leaves the
            // remembered settings unchanged.
            int itemSearchType = base.ItemSearchType;
            int itemSearchBy = base.ItemSearchBy;
            int itemSearchAt = base.ItemSearchAt;
            string itemSearchText = this.searchPartNumberTextBox.Text.Trim();
            bool itemIncludeArchive = base.ItemIncludeArchive;
            bool itemIncludeAllDivisions = base.ItemIncludeAllDivisions;
            Item resultItem = null;

            Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref itemSearchText,
                ref itemIncludeArchive, ref resultItem, ref itemIncludeAllDivisions, false);

            if (resultItem != null)
            {
                base.ItemSearchType = itemSearchType;
                base.ItemSearchBy = itemSearchBy;
                base.ItemSearchAt = itemSearchAt;
                base.ItemIncludeArchive = itemIncludeArchive;
                base.ItemIncludeAllDivisions = itemIncludeAllDivisions;

                this.IsProcessing = true;
                this._item = this._itemManager.FindById(resultItem.Id);
                this.LoadItemDetail();
                this.searchPartNumberTextBox.Text = this._item.PartNumber;
                this.IsProcessing = false;

                if (customerTextBox.Text == string.Empty && this._item.Party != null)
                {
                    this.SetupCustomer(this._item.Party);
                }

                this.revisionTextBox.Text = this._item.Revision;
                this.revisionTextBox.Focus();
            }
        }

        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            this.SearchItem();
        }

        private void AddItemButton_Click(object sender, RoutedEventArgs e)
        {
            this.AddItem();
        }

        private void AddItem()
        {
            // The quick-add dialog is seeded with the typed part number. The item it returns is
            // used as is, without a reload by Id, and no customer is taken from it.
            Item resultItem = Lorrania.Client.UIManager.UIManager.ShowItemQuickAddDialog(this.searchPartNumberTextBox.Text);
            if (resultItem != null)
            {
                this.IsProcessing = true;
                this._item = resultItem;
                this.LoadItemDetail();
                this.searchPartNumberTextBox.Text = resultItem.PartNumber;
                this.IsProcessing = false;
            }
        }

        private void RevisionTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // Shift+Tab passes through so the user can move back to the part number without
            // opening the lot dialog. Enter or plain Tab is marked handled, which keeps focus in
            // place, and opens the dialog.
            if (e.Key == Key.Tab && Keyboard.Modifiers == ModifierKeys.Shift)
            {
                return;
            }
            if (e.Key == Key.Return || e.Key == Key.Return || e.Key == Key.Tab)
            {
                e.Handled = true;

                ShowLotWindow();
            }
        }

        /// <summary>
        /// Builds or updates the current line from _item and the revision text, lets the user edit
        /// it in the lot dialog, and merges the result into the order. A new line is validated
        /// first and numbered count + 1; with three lines it gets 4. An existing line has its item
        /// data refreshed only when the item changed. Cancelling the dialog resets the editor.
        /// </summary>
        private void ShowLotWindow()
        {
            if (this.SalesOrder == null)
            {
                return;
            }

            //validtaion of data only for first time. Later it will happen when when clciki save button only.
            if (this._salesOrderLine == null && ValidateData(false) != true)
            {
                return;
            }

            if (this._salesOrderLine == null)
            {
                // Returns use line type code 002, and ordinary orders use 001.
                string salesOrderLineType = _isRMA == true ? "002" : "001";
                this._salesOrderLine = SalesOrderParameter.CreateSalesOrderLine(this.SalesOrder.Customer, this._item,
                    this.SalesOrder.SalesOrderLineList.Count + 1, salesOrderLineType, this.UserContext);
            }
            else if (this._salesOrderLine.Item != this._item)
            {
                SalesOrderParameter.CopyFromItem(this._salesOrderLine, this._item, this.UserContext);
            }
            this._salesOrderLine.Revision = this.revisionTextBox.Text;

            SalesOrderLine salesOrderLine = Lorrania.SalesOrders.UIManager.UIManager.ShowSalesOrderLotWindow(this._salesOrderLine);
            if (salesOrderLine == null)
            {
                this.ResetLineItem();
            }
            else
            {
                this.IsProcessing = true;
                this._salesOrderLine = salesOrderLine;
                #region Update SalesOrderLineList
                // Totals are recalculated on the returned line before it is placed, so the grid's
                // price and extended amount reflect the lot dialog's changes. A line with no lots
                // is not added to the order.
                SalesOrderParameter.RecalculateSalesOrderLine(this._salesOrderLine);

                if (this._salesOrderLine.SalesOrderLineLotList.Count > 0)
                {
                    int salesOrderLinePosition = -1;
                    if (this._salesOrderLine.LineReferenceNumber != null)
                    {
                        salesOrderLinePosition = this._salesOrderLine.LineReferenceNumber.Value;
                    }
                    // With three lines, a line numbered 2 overwrites index 1. A new line numbered
                    // 4 falls outside 1 to 3 and is appended, which also sets its order back
                    // reference.
                    if (salesOrderLinePosition > 0 && salesOrderLinePosition <= SalesOrder.SalesOrderLineList.Count)
                    {
                        SalesOrder.SalesOrderLineList[salesOrderLinePosition - 1] = this._salesOrderLine;
                    }
                    else
                    {
                        this._salesOrderLine.SalesOrder = SalesOrder;
                        SalesOrder.AddSalesOrderLine(this._salesOrderLine);
                    }
                }
                #region Kit
                // Each kit entry is pointed back at the final line object, which may be a
                // different instance from the one passed to the dialog.
                if (this._salesOrderLine.KitList != null)
                {
                    for (int i = 0; i < this._salesOrderLine.KitList.Count; i++)
                    {
                        Kit kit = this._salesOrderLine.KitList[i];
                        kit.SalesOrderLine = this._salesOrderLine;
                    }
                }
                #endregion
                #endregion
                this.IsProcessing = false;

                // The grid is rebound so the new or replaced line shows. The reset then clears the
                // editor and the grid selection under its own guard.
                this.LoadSalesOrderLinesDataGrid();
                this.ResetLineItem();
            }
        }

        /// <summary>
        /// Requires a customer with a nonzero Id and a chosen item, warning and focusing the
        /// matching control when either is missing. A part number already on the order only raises
        /// a warning and does not fail validation. With validateLines, each line without lots asks
        /// for confirmation, and a refusal fails validation. The callers in this control pass
        /// false.
        /// </summary>
        private bool ValidateData(bool validateLines)
        {
            int salesOrderLineCount = SalesOrder.SalesOrderLineList.Count;
            for (int i = 0; i < salesOrderLineCount; i++)
            {
                SalesOrderLine salesOrderLine = SalesOrder.SalesOrderLineList[i];
                if (this._item != null && this._item.PartNumber == salesOrderLine.PartNumber)
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderNew", "DuplicateItemDialogMessage"));
                }
            }

            if (SalesOrder.Customer == null || SalesOrder.Customer.Id == 0)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderNew", "NoCustomerDialogMessage"));
                this.customerTextBox.Focus();
                return false;
            }

            if (this._item == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoItemDialogMessage"));
                this.searchPartNumberTextBox.Focus();
                return false;
            }

            if (validateLines)
            {
                salesOrderLineCount = SalesOrder.SalesOrderLineList.Count;
                for (int i = 0; i < salesOrderLineCount; i++)
                {
                    SalesOrderLine salesOrderLine = SalesOrder.SalesOrderLineList[i];
                    if (salesOrderLine.SalesOrderLineLotList.Count == 0 && !Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderNew", "NoLotsDialogMessage")))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Clears the editor, hides the line save and reset buttons, and returns focus to part
        /// number entry for the next line.
        /// </summary>
        private void ResetLineItem()
        {
            this.SetupSalesOrderLineControls();

            this.resetLineItemButton.Visibility = Visibility.Hidden;
            this.saveLineItemButton.Visibility = Visibility.Hidden;

            this.searchPartNumberTextBox.Focus();
        }

        private void SaveLineItemButton_Click(object sender, RoutedEventArgs e)
        {
            this.SaveLineItem();
        }

        /// <summary>
        /// Applies the editor's item and revision to the line picked from the grid and writes it
        /// back at its reference number minus one. Validation runs again, so the line is not saved
        /// without a customer and an item.
        /// </summary>
        private void SaveLineItem()
        {
            if (this._salesOrderLine == null)
            {
                return;
            }

            if (this.ValidateData(false) != true)
            {
                return;
            }
            this.IsProcessing = true;

            // Item data is copied only when the editor's item differs from the line's own item, so
            // changing just the revision keeps the line's existing item values.
            if (this._salesOrderLine.Item != this._item)
            {
                SalesOrderParameter.CopyFromItem(this._salesOrderLine, this._item, this.UserContext);
            }
            this._salesOrderLine.Revision = this.revisionTextBox.Text;

            int salesOrderLinePosition = -1;
            if (this._salesOrderLine.LineReferenceNumber != null)
            {
                salesOrderLinePosition = this._salesOrderLine.LineReferenceNumber.Value;
            }
            if (salesOrderLinePosition > 0)
            {
                SalesOrder.SalesOrderLineList[salesOrderLinePosition - 1] = this._salesOrderLine;
            }
            this.IsProcessing = false;

            this.ResetLineItem();
        }

        private void ResetLineItemButton_Click(object sender, RoutedEventArgs e)
        {
            this.ResetLineItem();
        }

        /// <summary>
        /// This is skipped while IsProcessing is true, which covers grid rebinding and the
        /// selection reset in SetupSalesOrderLineControls.
        /// </summary>
        private void SalesOrderLinesDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            this.SelectSalesOrderLine();
        }

        /// <summary>
        /// Loads the grid's selected line into the editor: revision text, visible line buttons, and
        /// the line's item reloaded by Id with its inventory detail. It returns false when nothing
        /// is selected, which leaves _salesOrderLine null.
        /// </summary>
        private bool SelectSalesOrderLine()
        {
            bool selected = false;

            this._salesOrderLine = this.salesOrderLinesDataGrid.SelectedItem as SalesOrderLine;

            if (this._salesOrderLine != null)
            {
                this.IsProcessing = true;

                this.revisionTextBox.Text = this._salesOrderLine.Revision;

                this.IsProcessing = false;

                this.searchPartNumberTextBox.Focus();

                this.resetLineItemButton.Visibility = Visibility.Visible;
                this.saveLineItemButton.Visibility = Visibility.Visible;

                Item item = this._salesOrderLine.Item;
                if (item != null && this._itemManager != null)
                {
                    this._item = this._itemManager.FindById(item.Id);
                    this.LoadItemDetail();
                }

                selected = true;
            }
            return selected;
        }

        private void SalesOrderLinesDataGrid_Add(object sender, RoutedEventArgs e)
        {
            this.AddLine();
        }

        /// <summary>
        /// Adding from the grid takes the same path as Enter in the revision box, so it uses
        /// whatever item and revision the editor currently holds.
        /// </summary>
        private void AddLine()
        {
            ShowLotWindow();
        }

        private void SalesOrderLinesDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            // Delete acts on the line last loaded into the editor, not directly on the grid's
            // selection. Nothing happens when no line is loaded.
            if (this._salesOrderLine == null)
            {
                return;
            }

            if (Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage")))
            {
                int salesOrderLinePosition = -1;
                if (this._salesOrderLine.LineReferenceNumber != null)
                {
                    salesOrderLinePosition = this._salesOrderLine.LineReferenceNumber.Value;
                }

                if (salesOrderLinePosition > 0)
                {
                    salesOrderLinePosition = salesOrderLinePosition - 1;
                    SalesOrder.DeleteSalesOrderLine(SalesOrder.SalesOrderLineList[salesOrderLinePosition]);

                    int salesOrderLineListCount = SalesOrder.SalesOrderLineList.Count;
                    salesOrderLinePosition = 0;
                    for (; salesOrderLinePosition < salesOrderLineListCount; salesOrderLinePosition++)
                    {
                        SalesOrderLine salesOrderLine = SalesOrder.SalesOrderLineList[salesOrderLinePosition];
                        int salesOrderLineReferenceNumber = salesOrderLinePosition + 1;
                        salesOrderLine.LineReferenceNumber = salesOrderLineReferenceNumber;
                    }
                }
            }
        }
        #endregion

        #region Data Control Methods
        /// <summary>
        /// Reset the data
        /// </summary>
        protected override void ResetData()
        {
            // A reset starts a fresh order through CreateNew, replacing the one being edited.
            this.CreateNew();
        }
        #endregion

        #endregion
    }
}
