/*
 * Lets a user pick sales-order lots or plain items from a search grid, set quantities and prices,
 * and turn the ticked rows into new invoices or add them to an invoice that is already open.
 * Search fetches InvoiceQuery rows for the chosen criteria and caches each referenced item, with
 * its kits and inventory locations, in _itemList. LoadLotsData then trims repeated lots and binds
 * the rows to the grid. A cell edit runs SelectLinesDataGrid_CellValueChanged, which fills in
 * quantity and price and spreads the remaining on-hand stock to every row of the same item.
 * SaveData loads the referenced sales orders, builds invoices, lines and negative inventory
 * transactions, stores them in one LorraniaTransaction and then writes activity logs, while
 * IsProcessing is raised around programmatic control changes so the handlers that test it ignore
 * them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Log;
using Lorrania.Resources;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using System.Windows.Controls.Primitives;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Lorrania.Invoices
{
    public partial class InvoiceNewAdd : LorraniaMaintenanceDialogUserControl
    {
        #region Properties
        
        /// <summary>
        /// Typed view of WorkingData that is null whenever the working data is not an Invoice; a
        /// non-null value switches SetControlsStatus, Search, SaveData and the item search into the
        /// add-to-the-open-invoice behaviour.
        /// </summary>
        public Invoice Invoice
        {
            get { return WorkingData as Invoice; }
            set { WorkingData = value; }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Service managers resolved in Initialize; Search and SaveData each return early when
        /// certain of these are still null.
        /// </summary>
        private IKitManager _kitManager;
        private IInvoiceManager _invoiceManager;
        private IInvoiceLineManager _invoiceLineManager;
        private IInvoiceQueryManager _invoiceQueryManager;
        private IItemKitManager _itemKitManager;
        private IItemInventoryLocationManager _itemInventoryLocationManager;
        private IItemInventoryTransactionManager _itemInventoryTransactionManager;
        private IItemManager _itemManager;
        private IPartyManager _partyManager;
        private ISalesOrderLineManager _salesOrderLineManager;
        private ISalesOrderLineLotManager _salesOrderLineLotManager;
        private ISalesOrderManager _salesOrderManager;
        private ISalesOrderSalespersonManager _salesOrderSalespersonManager;

        /// <summary>
        /// Sales-order-line-lot statuses currently ticked in statusComboBox; UpdateStatusList
        /// replaces it with a new collection on every tick change and Search sends it as the status
        /// filter.
        /// </summary>
        private ObservableCollection<SalesOrderLineLotStatus> _statusList =
            new ObservableCollection<SalesOrderLineLotStatus>();
        /// <summary>
        /// Customer for new invoices, changed only by SetupCustomer or the eraser; ValidateSaveData
        /// and ValidateSearchData require it, and it feeds the search criteria, grouped and single
        /// invoices, item-only lines and vendor pricing.
        /// </summary>
        private Party _customer;
        /// <summary>
        /// Shipping address name that every ticked row must share: part searches stamp it on each
        /// row, CellValueChanged adopts the row's name when it is empty and unticks rows whose name
        /// differs.
        /// </summary>
        private string _shippingAddressName;
        /// <summary>
        /// Full result of the last search; CellValueChanged writes stock and backorder figures into
        /// these rows, which are the same objects the grid shows, so rows that LoadLotsData hides
        /// stay up to date as well.
        /// </summary>
        private List<InvoiceQuery> _invoiceQueryList = new List<InvoiceQuery>();
        /// <summary>
        /// Rows bound to selectLinesDataGrid, a copy of _invoiceQueryList with surplus lots per
        /// item removed; ValidateSaveData and SaveData read the ShipOut ticks and quantities from
        /// this collection.
        /// </summary>
        private ObservableCollection<InvoiceQuery> _invoiceQueryCollection =
            new ObservableCollection<InvoiceQuery>();
        /// <summary>
        /// Items referenced by the latest search, each fetched once with kit and location lists
        /// loaded; SaveData and the location edit look items up here by ItemPK instead of calling
        /// the item manager again.
        /// </summary>
        private ObservableCollection<Item> _itemList = new ObservableCollection<Item>();

        #endregion

        #region Constructors

        /// <summary>
        /// Stores the passed invoice as EditData before InitializeComponent builds the controls
        /// declared in markup.
        /// </summary>
        public InvoiceNewAdd(Invoice invoice)
        {
            EditData = invoice;                        
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Resolves each manager from the shared ManagerFactory before calling base.Initialize, so
        /// the fields are already set when the base class continues.
        /// </summary>
        public override void Initialize()
        {
            //Get required manager for current dialog
            _kitManager = ManagerFactory.GetInstance().GetManager<IKitManager>();
            _invoiceLineManager = ManagerFactory.GetInstance().GetManager<IInvoiceLineManager>();
            _invoiceManager = ManagerFactory.GetInstance().GetManager<IInvoiceManager>();
            _invoiceQueryManager = ManagerFactory.GetInstance().GetManager<IInvoiceQueryManager>();
            _itemKitManager = ManagerFactory.GetInstance().GetManager<IItemKitManager>();
            _itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            _itemInventoryTransactionManager = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            _salesOrderLineManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineManager>();
            _salesOrderLineLotManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineLotManager>();
            _salesOrderManager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();
            _salesOrderSalespersonManager = ManagerFactory.GetInstance().GetManager<ISalesOrderSalespersonManager>();
            
            //Initialize any base class specific functionality
            base.Initialize();
        }

        /// <summary>
        /// Fills the search-by, status and lot-count combo boxes before the base class continues
        /// loading controls.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadSearchByComboBoxData();
            LoadStatusComboBoxData();
            LoadShowLotsComboBoxData();
            
            base.LoadControlsData();
        }

        private void LoadSearchByComboBoxData()
        {
            // Entries are key/value pairs: Value is shown, and Key becomes SelectedValue, which
            // Search casts to InvoiceLookupByEnum.
            searchByComboBox.ItemsSource = Lorrania.Client.Dictionary.InvoiceDictionary.InvoiceLookupBy;
            searchByComboBox.DisplayMemberPath = "Value";
            searchByComboBox.SelectedValuePath = "Key";
        }

        private void LoadStatusComboBoxData()
        {
            // IsProcessing stays raised during the reload so StatusComboBox_Checked and Unchecked
            // ignore the tick changes that loading causes.
            IsProcessing = true;

            statusComboBox.ItemsSource = null;

            // Every cached status is offered except the two codes filtered here, and the result is
            // copied into a new ObservableCollection before the shared combo loader receives it.
            var salesOrderLineLotStatusList =
                from salesOrderLineLotStatus in CachedData.SalesOrderLineLotStatusList
                where salesOrderLineLotStatus.Code != "005"
                     && salesOrderLineLotStatus.Code != "004"
                select salesOrderLineLotStatus;

            if (salesOrderLineLotStatusList != null)
            {
                ObservableCollection<SalesOrderLineLotStatus> salesOrderLineLotStatusCachedList =
                    new ObservableCollection<SalesOrderLineLotStatus>(salesOrderLineLotStatusList.ToList());
                GenericUtil<SalesOrderLineLotStatus>.LoadComboBoxCachedData(
                    salesOrderLineLotStatusCachedList, new LorraniaComboBox[1] { statusComboBox });
            }

            // Statuses are shown by Description, sorted ascending, and several can be ticked at
            // once; CheckedItems then feeds UpdateStatusList.
            statusComboBox.DisplayMemberPath = "Description";
            statusComboBox.Sort("Description", ListSortDirection.Ascending);
            statusComboBox.MultiCheck = true;

            IsProcessing = false;
        }

        private void LoadShowLotsComboBoxData()
        {
            // Offers the values 1 to 10 in order, so SelectedIndex is always the value minus one;
            // LoadLotsData relies on this to turn the index back into a lot count.
            for (int i = 1; i <= 10; i++)
            {
                showLotsComboBox.Items.Add(i);
            }
        }

        /// <summary>
        /// Resets the search panel, selects the 'none' grouping option, binds the current row
        /// collection to the grid and focuses the search box, all before the base setup runs.
        /// </summary>
        protected override void SetupControls()
        {
            ResetSearch();

            IsProcessing = true;
            // With neither one-line-per-invoice nor group-by-purchase-order checked, SaveData puts
            // all ticked rows into a single new invoice.
            noneInvoiceRequirementRadioButton.IsChecked = true;            
            IsProcessing = false;

            LoadSelectLinesDataGridData();

            searchValueTextBox.Focus();
            
            base.SetupControls();
        }

        /// <summary>
        /// An open invoice fixes the customer and the grouping, because SaveData then adds every
        /// row to that one invoice; a new invoice lets the user choose a customer and decide how
        /// rows are split into invoices.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (Invoice != null)
            {
                customerTextBox.ShowEraser = false;
                searchCustomerButton.Visibility = Visibility.Collapsed;
                oneLineItemPerInvoiceRadioButton.IsEnabled = false;
                groupInvoiceByPurchaseOrderRadioButton.IsEnabled = false;
            }
            else
            {
                customerTextBox.ShowEraser = true;
                searchCustomerButton.Visibility = Visibility.Visible;
                oneLineItemPerInvoiceRadioButton.IsEnabled = true;
                groupInvoiceByPurchaseOrderRadioButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Get data from data source
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Builds a new Invoice filled, children included, from an unsaved one, or reloads a
            // saved one by Id from the manager; any other input, or a missing manager, returns
            // null.
            BusinessEntityBase obj = null;

            Invoice invoice = existData as Invoice;
            if (invoice != null)
            {
                if (invoice.IsNew)
                {
                    Invoice newInvoice = new Invoice();
                    newInvoice.CopyIncludeChildrenFrom(invoice);
                    obj = newInvoice;
                }
                else
                {
                    if (_invoiceManager != null)
                    {
                        obj = _invoiceManager.FindById(invoice.Id);
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// For an open invoice, shows its customer, reloads its lines, and, when it has a purchase
        /// order number, runs a purchase-order search so the grid opens with that order's rows.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            if (Invoice != null)
            {
                SetupCustomer(Invoice.Customer);
                // Replacing the line list with the stored lines makes the Count + 1 numbering in
                // SaveData continue after the lines already saved.
                Invoice.InvoiceLineList =
                    new ObservableCollection<InvoiceLine>(_invoiceLineManager.FindByInvoiceId(Invoice.Id));

                if (Invoice.PurchaseOrderNumber != null)
                {
                    // The index is taken from the enum value, so the combo entries must be in
                    // InvoiceLookupByEnum order for this to pick the purchase-order lookup.
                    searchByComboBox.SelectedIndex = (int)InvoiceDictionary.InvoiceLookupByEnum.PurchaseOrderNumber;
                    searchValueTextBox.Text = Invoice.PurchaseOrderNumber;
                    Search();
                }
            }
        }

        #region Search Event handler

        /// <summary>
        /// Selects the search-by entry at index 2 and shows the item search button. The selection
        /// handler still runs because it does not test IsProcessing, and the button is made visible
        /// after it has run.
        /// </summary>
        private void ResetSearch()
        {
            IsProcessing = true;

            searchByComboBox.SelectedIndex = 2;

            searchItemButton.Visibility = Visibility.Visible;

            IsProcessing = false;
        }

        /// <summary>
        /// Assigns null first so the grid reloads even when the same collection instance is
        /// assigned again, then rebuilds the columns.
        /// </summary>
        private void LoadSelectLinesDataGridData()
        {
            IsProcessing = true;
            
            selectLinesDataGrid.ItemsSource = null;
            selectLinesDataGrid.ItemsSource = _invoiceQueryCollection;

            SetupSelectLinesDataGrid();

            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds every column from scratch in a fixed left-to-right order. Only the ShipOut and
        /// QuantityToShip columns use ColumnMode.Edit; all the others use ColumnMode.None.
        /// </summary>
        private void SetupSelectLinesDataGrid()
        {
            selectLinesDataGrid.Columns.Clear();

            #region Creat LorraniaDataGridColumn

            // Running insertion position: each block inserts at index and then increments it, so
            // the order of the blocks is the order of the columns.
            int index = 0;

            #region Creat LorraniaDataGridCheckBoxColumn

            LorraniaDataGridCheckBoxColumn shipOutLorraniaDataGridCheckBoxColumn = new LorraniaDataGridCheckBoxColumn();

            // CellValueChanged compares header text against this same resource entry to recognise
            // a ship-out click, so the entry used here and there must stay the same.
            shipOutLorraniaDataGridCheckBoxColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("InvoiceNewAdd", "ShipOutColumnHeader"));
            shipOutLorraniaDataGridCheckBoxColumn.Binding = new Binding("ShipOut");
            shipOutLorraniaDataGridCheckBoxColumn.ColumnMode = ColumnMode.Edit;
            shipOutLorraniaDataGridCheckBoxColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, shipOutLorraniaDataGridCheckBoxColumn);
            index++;

            #endregion

            #region Creat LorraniaDataGridQuantityColumn

            LorraniaDataGridQuantityColumn quantityToShipLorraniaDataGridQuantityColumn = new LorraniaDataGridQuantityColumn();

            quantityToShipLorraniaDataGridQuantityColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToShipShort"));
            // QuantityToShip is the only editable numeric column; CellValueChanged checks the
            // value against stock and prices it.
            quantityToShipLorraniaDataGridQuantityColumn.Binding = new Binding("QuantityToShip");
            quantityToShipLorraniaDataGridQuantityColumn.ColumnMode = ColumnMode.Edit;
            quantityToShipLorraniaDataGridQuantityColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, quantityToShipLorraniaDataGridQuantityColumn);
            index++;

            #endregion

            #region Creat LorraniaDataGridTextColumn

            LorraniaDataGridTextColumn shippingAddressNameLorraniaDataGridTextColumn = new LorraniaDataGridTextColumn();

            shippingAddressNameLorraniaDataGridTextColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ShippingAddress"));
            // Filled by part searches and compared by CellValueChanged so that all ticked rows
            // share one address.
            shippingAddressNameLorraniaDataGridTextColumn.Binding = new Binding("ShippingAddressName");
            shippingAddressNameLorraniaDataGridTextColumn.ColumnMode = ColumnMode.None;
            shippingAddressNameLorraniaDataGridTextColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, shippingAddressNameLorraniaDataGridTextColumn);
            index++;

            #endregion

            #region Creat LorraniaDataGridTextColumn

            LorraniaDataGridTextColumn partNumberExtendLorraniaDataGridTextColumn = new LorraniaDataGridTextColumn();

            partNumberExtendLorraniaDataGridTextColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            // Shows PartNumberExtend from the row, not the cached item's PartNumber.
            partNumberExtendLorraniaDataGridTextColumn.Binding = new Binding("PartNumberExtend");
            partNumberExtendLorraniaDataGridTextColumn.ColumnMode = ColumnMode.None;
            partNumberExtendLorraniaDataGridTextColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, partNumberExtendLorraniaDataGridTextColumn);
            index++;

            #endregion

            #region Creat LorraniaDataGridDateColumn

            LorraniaDataGridDateColumn dueDateLorraniaDataGridDateColumn = new LorraniaDataGridDateColumn();

            dueDateLorraniaDataGridDateColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            dueDateLorraniaDataGridDateColumn.Binding = new Binding("DueDate");
            dueDateLorraniaDataGridDateColumn.ColumnMode = ColumnMode.None;
            dueDateLorraniaDataGridDateColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, dueDateLorraniaDataGridDateColumn);
            index++;

            #endregion

            #region Creat LorraniaDataGridQuantityColumn

            LorraniaDataGridQuantityColumn quantityDueLorraniaDataGridQuantityColumn = new LorraniaDataGridQuantityColumn();

            quantityDueLorraniaDataGridQuantityColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityDueShort"));
            quantityDueLorraniaDataGridQuantityColumn.Binding = new Binding("QuantityDue");
            quantityDueLorraniaDataGridQuantityColumn.ColumnMode = ColumnMode.None;
            quantityDueLorraniaDataGridQuantityColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, quantityDueLorraniaDataGridQuantityColumn);
            index++;

            #endregion

            #region Creat LorraniaDataGridQuantityColumn

            LorraniaDataGridQuantityColumn quantityOrderedLorraniaDataGridQuantityColumn = new LorraniaDataGridQuantityColumn();

            quantityOrderedLorraniaDataGridQuantityColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOrderedShort"));
            quantityOrderedLorraniaDataGridQuantityColumn.Binding = new Binding("QuantityOrdered");
            quantityOrderedLorraniaDataGridQuantityColumn.ColumnMode = ColumnMode.None;
            quantityOrderedLorraniaDataGridQuantityColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, quantityOrderedLorraniaDataGridQuantityColumn);
            index++;

            #endregion

            #region Creat LorraniaDataGridQuantityColumn

            LorraniaDataGridQuantityColumn quantityShippedLorraniaDataGridQuantityColumn = new LorraniaDataGridQuantityColumn();

            quantityShippedLorraniaDataGridQuantityColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityShippedShort"));
            quantityShippedLorraniaDataGridQuantityColumn.Binding = new Binding("QuantityShipped");
            quantityShippedLorraniaDataGridQuantityColumn.ColumnMode = ColumnMode.None;
            quantityShippedLorraniaDataGridQuantityColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, quantityShippedLorraniaDataGridQuantityColumn);
            index++;

            #endregion

            #region Creat LorraniaDataGridQuantityColumn

            LorraniaDataGridQuantityColumn quantityBackorderedLorraniaDataGridQuantityColumn = new LorraniaDataGridQuantityColumn();

            quantityBackorderedLorraniaDataGridQuantityColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityBackorderedShort"));
            quantityBackorderedLorraniaDataGridQuantityColumn.Binding = new Binding("QuantityBackordered");
            quantityBackorderedLorraniaDataGridQuantityColumn.ColumnMode = ColumnMode.None;
            quantityBackorderedLorraniaDataGridQuantityColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, quantityBackorderedLorraniaDataGridQuantityColumn);
            index++;

            #endregion
            
            #region Creat LorraniaDataGridQuantityColumn

            LorraniaDataGridQuantityColumn itemInventoryQuantityOnHandLorraniaDataGridQuantityColumn = new LorraniaDataGridQuantityColumn();

            itemInventoryQuantityOnHandLorraniaDataGridQuantityColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOnHandShort"));
            // CellValueChanged rewrites QuantityOnHand for every row of the same item, so this
            // column shows the stock left after the quantities already chosen.
            itemInventoryQuantityOnHandLorraniaDataGridQuantityColumn.Binding = new Binding("QuantityOnHand");
            itemInventoryQuantityOnHandLorraniaDataGridQuantityColumn.ColumnMode = ColumnMode.None;
            itemInventoryQuantityOnHandLorraniaDataGridQuantityColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, itemInventoryQuantityOnHandLorraniaDataGridQuantityColumn);
            index++;

            #endregion

            #region Creat LorraniaDataGridCurrencyColumn

            LorraniaDataGridCurrencyColumn priceLorraniaDataGridCurrencyColumn = new LorraniaDataGridCurrencyColumn();

            priceLorraniaDataGridCurrencyColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
            // Set by CellValueChanged from a vendor or item sell price; SaveData copies it into
            // the invoice lines, using 0 when it is null.
            priceLorraniaDataGridCurrencyColumn.Binding = new Binding("Price");
            priceLorraniaDataGridCurrencyColumn.ColumnMode = ColumnMode.None;
            priceLorraniaDataGridCurrencyColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, priceLorraniaDataGridCurrencyColumn);
            index++;

            #endregion
            
            #region Creat LorraniaDataGridIntegerColumn

            LorraniaDataGridIntegerColumn salesOrderNumberLorraniaDataGridIntegerColumn = new LorraniaDataGridIntegerColumn();

            salesOrderNumberLorraniaDataGridIntegerColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SalesOrderNumber"));
            // Headed as the sales order number but bound to SalesOrderId.
            salesOrderNumberLorraniaDataGridIntegerColumn.Binding = new Binding("SalesOrderId");
            salesOrderNumberLorraniaDataGridIntegerColumn.ColumnMode = ColumnMode.None;
            salesOrderNumberLorraniaDataGridIntegerColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, salesOrderNumberLorraniaDataGridIntegerColumn);
            index++;

            #endregion

            #region Creat LorraniaDataGridTextColumn

            LorraniaDataGridTextColumn purchaseOrderNumberLorraniaDataGridTextColumn = new LorraniaDataGridTextColumn();

            purchaseOrderNumberLorraniaDataGridTextColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumber"));
            purchaseOrderNumberLorraniaDataGridTextColumn.Binding = new Binding("PurchaseOrderNumber");
            purchaseOrderNumberLorraniaDataGridTextColumn.ColumnMode = ColumnMode.None;
            purchaseOrderNumberLorraniaDataGridTextColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, purchaseOrderNumberLorraniaDataGridTextColumn);
            index++;

            #endregion

            #region Creat LorraniaDataGridIntegerColumn

            LorraniaDataGridIntegerColumn jobNumberLorraniaDataGridIntegerColumn = new LorraniaDataGridIntegerColumn();

            jobNumberLorraniaDataGridIntegerColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "JobNumber"));
            jobNumberLorraniaDataGridIntegerColumn.Binding = new Binding("JobNumber");
            jobNumberLorraniaDataGridIntegerColumn.ColumnMode = ColumnMode.None;
            jobNumberLorraniaDataGridIntegerColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, jobNumberLorraniaDataGridIntegerColumn);
            index++;

            #endregion

            #region Creat LorraniaDataGridTextColumn

            LorraniaDataGridTextColumn revisionLorraniaDataGridTextColumn = new LorraniaDataGridTextColumn();

            revisionLorraniaDataGridTextColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            revisionLorraniaDataGridTextColumn.Binding = new Binding("Revision");
            revisionLorraniaDataGridTextColumn.ColumnMode = ColumnMode.None;
            revisionLorraniaDataGridTextColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, revisionLorraniaDataGridTextColumn);
            index++;

            #endregion
            
            #region Create LorraniaDataGridTextColumn

            LorraniaDataGridTextColumn locationLorraniaDataGridTextColumn = new LorraniaDataGridTextColumn();

            locationLorraniaDataGridTextColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Location"));
            // Nested path through the row's ItemInventoryLocation, which Search sets to the
            // default location and SelectLinesDataGrid_Edit can replace; a null location leaves
            // these cells empty.
            locationLorraniaDataGridTextColumn.Binding = new Binding("ItemInventoryLocation.Location.Description");
            locationLorraniaDataGridTextColumn.ColumnMode = ColumnMode.None;
            locationLorraniaDataGridTextColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, locationLorraniaDataGridTextColumn);
            index++;

            #endregion

            #region Create LorraniaDataGridTextColumn

            LorraniaDataGridTextColumn containerLorraniaDataGridTextColumn = new LorraniaDataGridTextColumn();

            containerLorraniaDataGridTextColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Container"));
            containerLorraniaDataGridTextColumn.Binding = new Binding("ItemInventoryLocation.Container");
            containerLorraniaDataGridTextColumn.ColumnMode = ColumnMode.None;
            containerLorraniaDataGridTextColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, containerLorraniaDataGridTextColumn);
            index++;

            #endregion

            #region Create LorraniaDataGridTextColumn

            LorraniaDataGridTextColumn itemLocationLotNumberLorraniaDataGridTextColumn = new LorraniaDataGridTextColumn();

            itemLocationLotNumberLorraniaDataGridTextColumn.Header =
                new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumberShort"));
            itemLocationLotNumberLorraniaDataGridTextColumn.Binding = new Binding("ItemInventoryLocation.LotNumberShort");
            itemLocationLotNumberLorraniaDataGridTextColumn.ColumnMode = ColumnMode.None;
            itemLocationLotNumberLorraniaDataGridTextColumn.Width = DataGridLength.Auto;

            selectLinesDataGrid.Columns.Insert(index, itemLocationLotNumberLorraniaDataGridTextColumn);
            index++;

            #endregion
            #endregion

            // Button flags are applied once the columns exist, and saved user preferences are
            // loaded last so they apply to the final column set.
            selectLinesDataGrid.ShowButtons(false, true, false);

            selectLinesDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Refuses a save with no customer, then asks for confirmation when any ticked row has a
        /// zero or empty quantity; declining returns focus to the grid and cancels the save.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (_customer == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CustomerBlankValidationDialogMessage"));
                searchCustomerButton.Focus();
                return false;
            }

            // Set by the first ticked row with a missing or zero quantity; later rows cannot clear
            // it, so a single prompt covers all such rows.
            bool shipZeroPart = false;

            for (int i = 0, iCount = _invoiceQueryCollection.Count; i < iCount; i++)
            {
                InvoiceQuery invoiceQuery = _invoiceQueryCollection[i];

                if (invoiceQuery.ShipOut)
                {
                    // A null QuantityToShip counts as zero here, but SaveData's filter leaves
                    // null-quantity rows out entirely, while rows with 0 are still invoiced.
                    decimal shipQuantity = (invoiceQuery.QuantityToShip.HasValue ? invoiceQuery.QuantityToShip.Value : 0);

                    if (!shipZeroPart)
                    {
                        if (shipQuantity == 0)
                        {
                            shipZeroPart = true;
                        }
                    }
                }
            }

            if (shipZeroPart)
            {
                if (!Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceNewAdd", "ShipZeroPartValidationDialogMessage")))
                {
                    selectLinesDataGrid.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Turns ticked rows with a non-null, non-negative quantity into invoice lines. It first
        /// caches the referenced sales orders with their lines, lots, salespeople and kits. It then
        /// fills the open Invoice, or creates one invoice per row, one per purchase order number,
        /// or a single invoice. Inventoriable items with a location get negative inventory
        /// transactions, everything is saved in one transaction, activity logs follow, and Invoice
        /// is pointed at the last new invoice.
        /// </summary>
        protected override bool SaveData()
        {
            // Without these managers no sales order or item can be loaded, so the save reports
            // failure before IsProcessing is raised.
            if ((_itemManager == null) || (_itemInventoryLocationManager == null) || (_salesOrderManager == null) ||
                (_salesOrderLineManager == null) || (_salesOrderLineLotManager == null))
            {
                return false;
            }

            IsProcessing = true;

            // Passed unchanged as the decimal-digit argument of every CreateInvoiceLine call
            // below.
            int flexDecimalDigits = 2;

            // Deferred query over _invoiceQueryCollection: each ToList() below runs the filter
            // again on the collection as it stands. The lifted comparison QuantityToShip >= 0 is
            // false for null, so ticked rows without a quantity never reach any invoice.
            var invoiceQueryShipOutList =
                from invoiceQuery1 in _invoiceQueryCollection
                where (invoiceQuery1.ShipOut) && (invoiceQuery1.QuantityToShip >= 0) &&
                      (invoiceQuery1.QuantityToShip != null)
                select invoiceQuery1;

            // Sales orders loaded for this save, at most one per SalesOrderPK; every later lookup
            // searches here, so each order comes from the manager once.
            ObservableCollection<SalesOrder> salesOrderCollection = new ObservableCollection<SalesOrder>();
            
            // Counted once; every loop over the ship-out rows below runs up to this count.
            int invoiceQueryShipOutListCount = invoiceQueryShipOutList.ToList().Count;

            for (int i = 0; i < invoiceQueryShipOutListCount; i++)
            {
                InvoiceQuery invoiceQuery = invoiceQueryShipOutList.ToList()[i];
                
                // Only rows that carry order, line and lot ids are prefetched; rows without them
                // can only become item-only lines later.
                if ((invoiceQuery.SalesOrderId != null) && (invoiceQuery.SalesOrderLineId != null) &&
                    (invoiceQuery.SalesOrderLineLotId != null))
                {
                    int salesOrderId = (int)invoiceQuery.SalesOrderId;
                    int salesOrderLineId = (int)invoiceQuery.SalesOrderLineId;
                    int salesOrderLineLotId = (int)invoiceQuery.SalesOrderLineLotId;

                    var salesOrder =
                        from salesOrder1 in salesOrderCollection
                        where salesOrder1.SalesOrderPK == salesOrderId
                        select salesOrder1;

                    // Reuses an order loaded for an earlier row, otherwise loads it and adds it to
                    // the cache.
                    SalesOrder currentSalesOrder = salesOrder.FirstOrDefault();
                    if (currentSalesOrder == null)
                    {
                        currentSalesOrder = _salesOrderManager.FindById(salesOrderId);
                        salesOrderCollection.Add(currentSalesOrder);
                    }

                    if (currentSalesOrder != null)
                    {
                        var salesOrderLine =
                            from salesOrderLine1 in currentSalesOrder.SalesOrderLineList
                            where salesOrderLine1.SalesOrderLinePK == salesOrderLineId
                            select salesOrderLine1;

                        // A line that is not yet on the cached order is loaded and attached with
                        // AddSalesOrderLine, so the build loops below can find it by walking
                        // SalesOrderLineList.
                        SalesOrderLine currentSalesOrderLine = salesOrderLine.FirstOrDefault();
                        if (currentSalesOrderLine == null)
                        {
                            currentSalesOrderLine = _salesOrderLineManager.FindById(salesOrderLineId);
                            currentSalesOrder.AddSalesOrderLine(currentSalesOrderLine);
                        }

                        if (currentSalesOrderLine != null)
                        {
                            var salesOrderLineLot =
                                from salesOrderLineLot1 in currentSalesOrderLine.SalesOrderLineLotList
                                where salesOrderLineLot1.SalesOrderLineLotPK == salesOrderLineLotId
                                select salesOrderLineLot1;

                            // Same pattern one level down: a lot missing from the line is loaded
                            // and attached with AddSalesOrderLineLot.
                            SalesOrderLineLot currentSalesOrderLineLot = salesOrderLineLot.FirstOrDefault();
                            if (currentSalesOrderLineLot == null)
                            {
                                currentSalesOrderLineLot = _salesOrderLineLotManager.FindById(salesOrderLineLotId);
                                currentSalesOrderLine.AddSalesOrderLineLot(currentSalesOrderLineLot);
                            }
                        }

                        // Salespeople are reloaded on every row that references the order and
                        // replace the previous list; if the order still has no list afterwards, an
                        // empty one is set, so it is never left null.
                        List<SalesOrderSalesperson> salesOrderSalespersonList =
                            _salesOrderSalespersonManager.FindBySalesOrderId(currentSalesOrder.Id);

                        if (salesOrderSalespersonList != null)
                        {
                            currentSalesOrder.SalesOrderSalespersonList =
                                new ObservableCollection<SalesOrderSalesperson>(salesOrderSalespersonList);
                        }

                        if (currentSalesOrder.SalesOrderSalespersonList == null)
                        {
                            currentSalesOrder.SalesOrderSalespersonList = new ObservableCollection<SalesOrderSalesperson>();
                        }
                    }
                }
            }

            // Second pass over the cached orders: each order's kits are fetched once and split
            // across its lines by SalesOrderLineFK, giving every line a KitList, empty when it has
            // no kits.
            int salesOrderCollectionCount = salesOrderCollection.Count;

            for (int i = 0; i < salesOrderCollectionCount; i++)
            {
                SalesOrder currentSalesOrder = salesOrderCollection[i];
                
                List<Kit> kitList = _kitManager.FindBySalesOrderId(currentSalesOrder.Id);

                int salesOrderLineListCount = currentSalesOrder.SalesOrderLineList.Count;

                for (int j = 0; j < salesOrderLineListCount; j++)
                {
                    SalesOrderLine currentSalesOrderLine = currentSalesOrder.SalesOrderLineList[j];

                    currentSalesOrderLine.KitList =
                        new ObservableCollection<Kit>(from kit1 in kitList
                                                      where kit1.SalesOrderLineFK == currentSalesOrderLine.Id
                                                      select kit1);                        
                }
            }

            // Invoices created by this save; it stays empty when rows go into the open Invoice.
            List<Invoice> invoiceList = new List<Invoice>();
            
            // Transaction created from a row's own location, reassigned for each such row and used
            // only right after it is created.
            ItemInventoryTransaction currentItemInventoryTransaction = null;
            
            // No invoice is open, so the grouping radio buttons decide how the rows are split into
            // new invoices.
            if (Invoice == null)
            {
                // One invoice per ticked row, each made for the customer of that row's sales order
                // rather than for _customer.
                if ((oneLineItemPerInvoiceRadioButton.IsChecked == true) &&
                    oneLineItemPerInvoiceRadioButton.IsChecked == true)
                {
                    for (int i = 0; i < invoiceQueryShipOutListCount; i++)
                    {
                        InvoiceQuery invoiceQuery = invoiceQueryShipOutList.ToList()[i];

                        decimal quantityToShip = 0;
                        if (invoiceQuery.QuantityToShip != null)
                        {
                            quantityToShip = (decimal)invoiceQuery.QuantityToShip;
                        }

                        if (quantityToShip >= 0)
                        {
                            // In this mode, rows without order, line and lot ids produce no
                            // invoice.
                            if ((invoiceQuery.SalesOrderId != null) && (invoiceQuery.SalesOrderLineId != null) &&
                                (invoiceQuery.SalesOrderLineLotId != null))
                            {
                                int salesOrderId = (int)invoiceQuery.SalesOrderId;
                                int salesOrderLineId = (int)invoiceQuery.SalesOrderLineId;
                                int salesOrderLineLotId = (int)invoiceQuery.SalesOrderLineLotId;

                                var salesOrder =
                                    from salesOrder1 in salesOrderCollection
                                    where salesOrder1.SalesOrderPK == salesOrderId
                                    select salesOrder1;

                                SalesOrder currentSalesOrder = salesOrder.FirstOrDefault();
                                if (currentSalesOrder != null)
                                {
                                    var salesOrderLine =
                                        from salesOrderLine1 in currentSalesOrder.SalesOrderLineList
                                        where salesOrderLine1.SalesOrderLinePK == salesOrderLineId
                                        select salesOrderLine1;

                                    SalesOrderLine currentSalesOrderLine = salesOrderLine.FirstOrDefault();
                                    if (currentSalesOrderLine != null)
                                    {
                                        var salesOrderLineLot =
                                            from salesOrderLineLot1 in currentSalesOrderLine.SalesOrderLineLotList
                                            where salesOrderLineLot1.SalesOrderLineLotPK == salesOrderLineLotId
                                            select salesOrderLineLot1;
                                        
                                        // Uses First rather than FirstOrDefault, so the lot has to
                                        // be on the cached line; the prefetch pass attached it
                                        // there.
                                        SalesOrderLineLot currentSalesOrderLineLot = salesOrderLineLot.First();
                                        if (currentSalesOrderLineLot != null)
                                        {
                                            // A fresh invoice for this row; a null result from
                                            // CreateInvoice ends the whole save before anything is
                                            // written.
                                            Invoice newInvoice =
                                                InvoiceParameter.CreateInvoice(currentSalesOrder.Customer,
                                                                               UserContext.CurrentDivision);
                                            
                                            if (newInvoice == null)
                                            {
                                                IsProcessing = false;
                                                return false;
                                            }
                                            
                                            // Header fields are copied from the sales order, and
                                            // the transaction list starts empty so the invoice
                                            // carries only the stock movements made by this save.
                                            InvoiceParameter.CopyFromSalesOrder(newInvoice, currentSalesOrder);
                                            newInvoice.ItemInventoryTransactionList =
                                                new ObservableCollection<ItemInventoryTransaction>();
                                            newInvoice.IsChanged = true;
                                            
                                            // Stock is moved only for items found in _itemList,
                                            // marked inventoriable, on rows that carry a location;
                                            // other rows are invoiced with no inventory
                                            // transaction.
                                            int? itemId = invoiceQuery.ItemId;
                                            if (itemId != null)
                                            {
                                                int itemIdValue = (int)itemId;
                                                Item currentItem =
                                                    (from item1 in _itemList
                                                     where item1.ItemPK == itemIdValue
                                                     select item1).FirstOrDefault();
                                                if (currentItem != null)
                                                {                                                                                                        
                                                    bool? inventoriable = currentItem.Inventoriable;

                                                    if ((inventoriable != null) && (inventoriable == true))
                                                    {
                                                        ItemInventoryLocation itemInventoryLocation =
                                                            invoiceQuery.ItemInventoryLocation;
                                                        
                                                        if (itemInventoryLocation != null)
                                                        {
                                                            decimal itemInventoryLocationQuantity = 0;
                                                            if (itemInventoryLocation.Quantity != null)
                                                            {
                                                                itemInventoryLocationQuantity = (decimal)itemInventoryLocation.Quantity;
                                                            }

                                                            // When the row's location holds enough, the quantity
                                                            // is taken from it in memory and recorded as one
                                                            // transaction for the negated quantity. Example: a
                                                            // location holding 12 with 5 to ship is left at 7,
                                                            // and the transaction is -5.
                                                            if (itemInventoryLocationQuantity >= quantityToShip)
                                                            {
                                                                itemInventoryLocation.QuantityToShip = quantityToShip;
                                                                itemInventoryLocationQuantity =
                                                                    itemInventoryLocationQuantity - quantityToShip;
                                                                itemInventoryLocation.Quantity =
                                                                    itemInventoryLocationQuantity;
                                                                itemInventoryLocation.IsChanged = true;

                                                                currentItemInventoryTransaction =
                                                                    InventoryParameter.
                                                                        CreateInvoiceItemInventoryTransaction(currentItem,
                                                                                                              itemInventoryLocation,
                                                                                                              -quantityToShip);
                                                                if (currentItemInventoryTransaction != null)
                                                                {
                                                                    currentItemInventoryTransaction.Invoice = newInvoice;
                                                                    currentItemInventoryTransaction.IsChanged = true;

                                                                    newInvoice.AddItemInventoryTransaction(currentItemInventoryTransaction);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // The location cannot cover the quantity, so the
                                                                // pick dialog fills this list with transactions from
                                                                // locations the user chooses; any result other than
                                                                // OK ends the save.
                                                                var newItemInventoryTransactionList = new
                                                                    List
                                                                        <ItemInventoryTransaction>();

                                                                DialogResult invoiceLocationPickDialogResult =
                                                                    UIManager.UIManager.ShowInvoiceLocationPickDialog(quantityToShip,
                                                                                                                   currentItem,
                                                                                                                   newItemInventoryTransactionList);

                                                                if (invoiceLocationPickDialogResult != DialogResult.OK)
                                                                {
                                                                    IsProcessing = false;
                                                                    return false;
                                                                }

                                                                // Each picked transaction is linked to this invoice,
                                                                // flagged changed and added to its transaction list.
                                                                int newItemInventoryTransactionListCount = newItemInventoryTransactionList.Count;
                                                                for (int j = 0;
                                                                    j < newItemInventoryTransactionListCount;
                                                                    j++)
                                                                {
                                                                    ItemInventoryTransaction newItemInventoryTransaction
                                                                        =
                                                                        newItemInventoryTransactionList[j];

                                                                    newItemInventoryTransaction.Invoice = newInvoice;
                                                                    newItemInventoryTransaction.IsChanged = true;

                                                                    newInvoice.AddItemInventoryTransaction(newItemInventoryTransaction);
                                                                }
                                                            }
                                                        }                                                        
                                                    }
                                                }
                                            }                                            
                                            
                                            // The line number is the invoice's line count plus
                                            // one, so lines are numbered 1, 2, 3 in processing
                                            // order; the status code "001" and the division are
                                            // passed unchanged, and a missing price becomes 0.
                                            InvoiceLine currentInvoiceLine = InvoiceParameter.CreateInvoiceLine(
                                                currentSalesOrder, currentSalesOrderLine, currentSalesOrderLineLot,
                                                quantityToShip, invoiceQuery.Price ?? 0, "001",
                                                newInvoice.InvoiceLineList.Count + 1, UserContext.CurrentDivision, flexDecimalDigits, UserContext);

                                            currentInvoiceLine.Invoice = newInvoice;
                                            currentInvoiceLine.IsChanged = true;
                                            newInvoice.AddInvoiceLine(currentInvoiceLine);

                                            // The invoice is listed only after its single line has
                                            // been added.
                                            invoiceList.Add(newInvoice);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Group by purchase order: rows are sorted by PurchaseOrderNumber so equal
                    // numbers sit together, and a new invoice begins whenever the number changes.
                    if ((groupInvoiceByPurchaseOrderRadioButton.IsChecked == true) &&
                        groupInvoiceByPurchaseOrderRadioButton.IsChecked == true)
                    {
                        IEnumerable<InvoiceQuery> invoiceQueryEnum =
                            from invoiceQuery1 in invoiceQueryShipOutList
                            orderby invoiceQuery1.PurchaseOrderNumber
                            select invoiceQuery1;

                        // The sorted list holds the same rows, so invoiceQueryShipOutListCount
                        // still bounds the loop.
                        invoiceQueryShipOutList = invoiceQueryEnum.ToList();
                        
                        // Starts empty so that the first row's number differs and opens the first
                        // invoice. Example: sorted numbers A, A, B give two invoices, the first
                        // with two lines.
                        string tempPurchaseOrderNumber = string.Empty;
                        Invoice tempInvoice = null;

                        for (int i = 0; i < invoiceQueryShipOutListCount; i++)
                        {
                            InvoiceQuery invoiceQuery = invoiceQueryShipOutList.ToList()[i];

                            decimal quantityToShip = 0;
                            if (invoiceQuery.QuantityToShip != null)
                            {
                                quantityToShip = (decimal)invoiceQuery.QuantityToShip;
                            }

                            if (quantityToShip >= 0)
                            {
                                if ((invoiceQuery.SalesOrderId != null) && (invoiceQuery.SalesOrderLineId != null) &&
                                    (invoiceQuery.SalesOrderLineLotId != null))
                                {
                                    int salesOrderId = (int)invoiceQuery.SalesOrderId;
                                    int salesOrderLineId = (int)invoiceQuery.SalesOrderLineId;
                                    int salesOrderLineLotId = (int)invoiceQuery.SalesOrderLineLotId;

                                    var salesOrder =
                                        from salesOrder1 in salesOrderCollection
                                        where salesOrder1.SalesOrderPK == salesOrderId
                                        select salesOrder1;

                                    SalesOrder currentSalesOrder = salesOrder.FirstOrDefault();
                                    if (currentSalesOrder != null)
                                    {
                                        var salesOrderLine =
                                            from salesOrderLine1 in currentSalesOrder.SalesOrderLineList
                                            where salesOrderLine1.SalesOrderLinePK == salesOrderLineId
                                            select salesOrderLine1;

                                        SalesOrderLine currentSalesOrderLine = salesOrderLine.FirstOrDefault();
                                        if (currentSalesOrderLine != null)
                                        {
                                            var salesOrderLineLot =
                                                from salesOrderLineLot1 in currentSalesOrderLine.SalesOrderLineLotList
                                                where salesOrderLineLot1.SalesOrderLineLotPK == salesOrderLineLotId
                                                select salesOrderLineLot1;

                                            SalesOrderLineLot currentSalesOrderLineLot = salesOrderLineLot.First();
                                            if (currentSalesOrderLineLot != null)
                                            {
                                                if (tempPurchaseOrderNumber != invoiceQuery.PurchaseOrderNumber)
                                                {
                                                    tempPurchaseOrderNumber = invoiceQuery.PurchaseOrderNumber;
                                                    // Grouped invoices are made for the selected
                                                    // _customer, and each one copies its header from the
                                                    // sales order of the first row in its group.
                                                    tempInvoice =
                                                        InvoiceParameter.CreateInvoice(_customer,
                                                                                       UserContext.CurrentDivision);
                                                    
                                                    if (tempInvoice == null)
                                                    {
                                                        IsProcessing = false;
                                                        return false;
                                                    }
                                                    
                                                    InvoiceParameter.CopyFromSalesOrder(tempInvoice, currentSalesOrder);
                                                    tempInvoice.ItemInventoryTransactionList = new ObservableCollection<ItemInventoryTransaction>();
                                                    tempInvoice.IsChanged = true;

                                                    invoiceList.Add(tempInvoice);
                                                }

                                                // Later rows with the same purchase order number add
                                                // their stock movements and lines to this same
                                                // invoice.
                                                if (tempInvoice != null)
                                                {
                                                    int? itemId = invoiceQuery.ItemId;
                                                    if (itemId != null)
                                                    {
                                                        int itemIdValue = (int)itemId;
                                                        Item currentItem =
                                                            (from item1 in _itemList
                                                             where item1.ItemPK == itemIdValue
                                                             select item1).FirstOrDefault();
                                                        if (currentItem != null)
                                                        {
                                                            bool? inventoriable = currentItem.Inventoriable;
                                                            
                                                            if ((inventoriable != null) && (inventoriable == true))
                                                            {
                                                                ItemInventoryLocation itemInventoryLocation =
                                                                    invoiceQuery.ItemInventoryLocation;

                                                                if (itemInventoryLocation != null)
                                                                {
                                                                    decimal itemInventoryLocationQuantity = 0;
                                                                    if (itemInventoryLocation.Quantity != null)
                                                                    {
                                                                        itemInventoryLocationQuantity = (decimal)itemInventoryLocation.Quantity;
                                                                    }

                                                                    // Same stock rule as above: take the quantity from
                                                                    // the row's location when it covers it, otherwise
                                                                    // ask the user to pick locations.
                                                                    if (itemInventoryLocationQuantity >= quantityToShip)
                                                                    {
                                                                        itemInventoryLocation.QuantityToShip = quantityToShip;
                                                                        itemInventoryLocationQuantity =
                                                                            itemInventoryLocationQuantity - quantityToShip;
                                                                        itemInventoryLocation.Quantity =
                                                                            itemInventoryLocationQuantity;
                                                                        itemInventoryLocation.IsChanged = true;

                                                                        currentItemInventoryTransaction =
                                                                            InventoryParameter.
                                                                                CreateInvoiceItemInventoryTransaction(
                                                                                    currentItem,
                                                                                    itemInventoryLocation,
                                                                                    -quantityToShip);
                                                                        if (currentItemInventoryTransaction != null)
                                                                        {
                                                                            currentItemInventoryTransaction.Invoice = tempInvoice;
                                                                            currentItemInventoryTransaction.IsChanged = true;

                                                                            tempInvoice.AddItemInventoryTransaction(
                                                                                currentItemInventoryTransaction);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        var newItemInventoryTransactionList = new
                                                                           List
                                                                               <ItemInventoryTransaction>();

                                                                        DialogResult invoiceLocationPickDialogResult
                                                                            =
                                                                            UIManager.UIManager.ShowInvoiceLocationPickDialog(
                                                                                quantityToShip,
                                                                                currentItem,
                                                                                newItemInventoryTransactionList);

                                                                        if (invoiceLocationPickDialogResult !=
                                                                            DialogResult.OK)
                                                                        {
                                                                            IsProcessing = false;
                                                                            return false;
                                                                        }

                                                                        int newItemInventoryTransactionListCount =
                                                                            newItemInventoryTransactionList.Count;
                                                                        for (int j = 0;
                                                                             j < newItemInventoryTransactionListCount;
                                                                             j++)
                                                                        {
                                                                            ItemInventoryTransaction
                                                                                newItemInventoryTransaction =
                                                                                    newItemInventoryTransactionList[j];

                                                                            newItemInventoryTransaction.Invoice =
                                                                                tempInvoice;
                                                                            newItemInventoryTransaction.IsChanged =
                                                                                true;

                                                                            tempInvoice.AddItemInventoryTransaction(
                                                                                newItemInventoryTransaction);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // Numbered within its own invoice, so the lines of
                                                    // each group start again at 1.
                                                    InvoiceLine currentInvoiceLine = InvoiceParameter.CreateInvoiceLine(
                                                        currentSalesOrder, currentSalesOrderLine,
                                                        currentSalesOrderLineLot, quantityToShip, invoiceQuery.Price ?? 0,
                                                        "001",
                                                        tempInvoice.InvoiceLineList.Count + 1, UserContext.CurrentDivision, flexDecimalDigits, UserContext);

                                                    currentInvoiceLine.Invoice = tempInvoice;
                                                    currentInvoiceLine.IsChanged = true;
                                                    tempInvoice.AddInvoiceLine(currentInvoiceLine);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Single-invoice mode: every ticked row goes into one invoice for
                        // _customer, and rows without a sales order become item-only lines.
                        bool tempIsContainSalesOrder = false;

                        // Created before the loop, so even a selection in which no row produces a
                        // line still yields one invoice.
                        Invoice newInvoice = InvoiceParameter.CreateInvoice(_customer, UserContext.CurrentDivision);

                        if (newInvoice == null)
                        {
                            IsProcessing = false;
                            return false;
                        }
                        
                        // Keeps the sales order of the latest row that had order ids; its header
                        // is copied onto the invoice after the loop.
                        SalesOrder tempSalesOrder = null;

                        for (int i = 0; i < invoiceQueryShipOutListCount; i++)
                        {
                            InvoiceQuery invoiceQuery = invoiceQueryShipOutList.ToList()[i];

                            // A missing quantity or price counts as 0.
                            decimal quantityToShip = (invoiceQuery.QuantityToShip != null) ? (decimal)invoiceQuery.QuantityToShip : 0;
                            decimal price = (invoiceQuery.Price != null) ? (decimal)invoiceQuery.Price : 0;

                            // In this mode stock is moved before the sales-order check, so
                            // item-only rows also draw from inventory.
                            Item currentItem = null;

                            int? currentItemId = invoiceQuery.ItemId;
                            if (currentItemId != null)
                            {
                                currentItem =
                                    _itemList.Where(item1 => item1.ItemPK == (int)currentItemId).FirstOrDefault();
                                if (currentItem != null)
                                {                                    
                                    bool? inventoriable = currentItem.Inventoriable;
                                    if ((inventoriable != null) && (inventoriable == true))
                                    {
                                        ItemInventoryLocation itemInventoryLocation =
                                            invoiceQuery.ItemInventoryLocation;

                                        if (itemInventoryLocation != null)
                                        {
                                            decimal itemInventoryLocationQuantity =
                                                (itemInventoryLocation.Quantity != null) ? (decimal)itemInventoryLocation.Quantity : 0;

                                            // When the location covers the quantity it is
                                            // decremented in memory and a negative transaction is
                                            // recorded; otherwise the pick dialog supplies
                                            // transactions, and cancelling it ends the save.
                                            if (itemInventoryLocationQuantity >= quantityToShip)
                                            {
                                                itemInventoryLocation.QuantityToShip = quantityToShip;
                                                itemInventoryLocationQuantity = itemInventoryLocationQuantity - quantityToShip;
                                                itemInventoryLocation.Quantity = itemInventoryLocationQuantity;
                                                itemInventoryLocation.IsChanged = true;

                                                currentItemInventoryTransaction =
                                                    InventoryParameter.CreateInvoiceItemInventoryTransaction(currentItem,
                                                                                                          itemInventoryLocation,
                                                                                                          -quantityToShip);
                                                if (currentItemInventoryTransaction != null)
                                                {
                                                    currentItemInventoryTransaction.Invoice = newInvoice;
                                                    currentItemInventoryTransaction.IsChanged = true;
                                                    newInvoice.AddItemInventoryTransaction(currentItemInventoryTransaction);
                                                }
                                            }
                                            else
                                            {
                                                var newItemInventoryTransactionList =
                                                    new List<ItemInventoryTransaction>();

                                                DialogResult invoiceLocationPickDialogResult =
                                                    UIManager.UIManager.ShowInvoiceLocationPickDialog(quantityToShip,
                                                                                                   currentItem,
                                                                                                   newItemInventoryTransactionList);

                                                if (invoiceLocationPickDialogResult != DialogResult.OK)
                                                {
                                                    IsProcessing = false;
                                                    return false;
                                                }                                                                                                

                                                int newItemInventoryTransactionListCount = newItemInventoryTransactionList.Count;
                                                for (int j = 0; j < newItemInventoryTransactionListCount; j++)
                                                {
                                                    ItemInventoryTransaction newItemInventoryTransaction =
                                                        newItemInventoryTransactionList[j];

                                                    newItemInventoryTransaction.Invoice = newInvoice;
                                                    newItemInventoryTransaction.IsChanged = true;

                                                    newInvoice.AddItemInventoryTransaction(newItemInventoryTransaction);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Rows with order ids become sales-order lines; other rows become item
                            // lines when their item is cached.
                            if (quantityToShip >= 0)
                            {
                                if ((invoiceQuery.SalesOrderId != null) && (invoiceQuery.SalesOrderLineId != null) &&
                                    (invoiceQuery.SalesOrderLineLotId != null))
                                {
                                    // Records that at least one row came from a sales order, which
                                    // decides whether the header is copied after the loop.
                                    if (!tempIsContainSalesOrder)
                                    {
                                        tempIsContainSalesOrder = true;
                                    }
                                    
                                    int salesOrderId = (int)invoiceQuery.SalesOrderId;
                                    int salesOrderLineId = (int)invoiceQuery.SalesOrderLineId;
                                    int salesOrderLineLotId = (int)invoiceQuery.SalesOrderLineLotId;

                                    var salesOrder =
                                        from salesOrder1 in salesOrderCollection
                                        where salesOrder1.SalesOrderPK == salesOrderId
                                        select salesOrder1;

                                    SalesOrder currentSalesOrder = salesOrder.FirstOrDefault();
                                    if (currentSalesOrder != null)
                                    {
                                        var salesOrderLine =
                                            from salesOrderLine1 in currentSalesOrder.SalesOrderLineList
                                            where salesOrderLine1.SalesOrderLinePK == salesOrderLineId
                                            select salesOrderLine1;

                                        SalesOrderLine currentSalesOrderLine = salesOrderLine.FirstOrDefault();
                                        if (currentSalesOrderLine != null)
                                        {
                                            var salesOrderLineLot =
                                                from salesOrderLineLot1 in currentSalesOrderLine.SalesOrderLineLotList
                                                where salesOrderLineLot1.SalesOrderLineLotPK == salesOrderLineLotId
                                                select salesOrderLineLot1;

                                            SalesOrderLineLot currentSalesOrderLineLot = salesOrderLineLot.First();
                                            if (currentSalesOrderLineLot != null)
                                            {
                                                // Uses the defaulted price, so a row with no price
                                                // is invoiced at 0.
                                                InvoiceLine currentInvoiceLine = InvoiceParameter.CreateInvoiceLine(
                                                    currentSalesOrder, currentSalesOrderLine, currentSalesOrderLineLot,
                                                    quantityToShip, price, "001",
                                                    newInvoice.InvoiceLineList.Count + 1, UserContext.CurrentDivision, flexDecimalDigits, UserContext);

                                                currentInvoiceLine.Invoice = newInvoice;
                                                currentInvoiceLine.IsChanged = true;
                                                newInvoice.AddInvoiceLine(currentInvoiceLine);
                                            }
                                        }
                                    }

                                    // Overwritten by each row that has order ids, so the header
                                    // ends up copied from the last of them.
                                    tempSalesOrder = currentSalesOrder;
                                }
                                else
                                {
                                    // Rows without sales-order ids are invoiced straight from the
                                    // item for _customer with a null address argument, but only
                                    // when the item is in _itemList.
                                    if (currentItem != null)
                                    {
                                        InvoiceLine currentInvoiceLine = InvoiceParameter.CreateInvoiceLine(
                                            currentItem, _customer, null, quantityToShip,
                                            "001", newInvoice.InvoiceLineList.Count + 1, UserContext.CurrentDivision, price, flexDecimalDigits, UserContext);

                                        currentInvoiceLine.Invoice = newInvoice;
                                        currentInvoiceLine.IsChanged = true;
                                        newInvoice.AddInvoiceLine(currentInvoiceLine);
                                    }
                                }
                            }
                        }

                        // The header is copied after all lines are added and only when some row
                        // had a sales order; otherwise the invoice keeps the header CreateInvoice
                        // gave it.
                        if (tempIsContainSalesOrder)
                        {
                            InvoiceParameter.CopyFromSalesOrder(newInvoice, tempSalesOrder);
                        }

                        newInvoice.IsChanged = true;

                        invoiceList.Add(newInvoice);
                    }
                }
            }
            else
            {
                // Adds to the open invoice: its transaction list is created if missing, and each
                // row adds stock movements and a line numbered after the existing ones.
                if (Invoice.ItemInventoryTransactionList == null)
                {
                    Invoice.ItemInventoryTransactionList = new ObservableCollection<ItemInventoryTransaction>();
                }

                for (int i = 0; i < invoiceQueryShipOutListCount; i++)
                {
                    InvoiceQuery invoiceQuery = invoiceQueryShipOutList.ToList()[i];

                    decimal quantityToShip = (invoiceQuery.QuantityToShip != null) ? (decimal)invoiceQuery.QuantityToShip : 0;
                    decimal price = (invoiceQuery.Price != null) ? (decimal)invoiceQuery.Price : 0;

                    Item currentItem = null;

                    int? currentItemId = invoiceQuery.ItemId;
                    if (currentItemId != null)
                    {
                        currentItem = _itemList.Where(item1 => item1.ItemPK == (int)currentItemId).FirstOrDefault();
                        if (currentItem != null)
                        {                            
                            bool? inventoriable = currentItem.Inventoriable;
                            if ((inventoriable != null) && (inventoriable == true))
                            {
                                ItemInventoryLocation itemInventoryLocation = invoiceQuery.ItemInventoryLocation;
                                if (itemInventoryLocation != null)
                                {
                                    decimal itemInventoryLocationQuantity =
                                        (itemInventoryLocation.Quantity != null) ? (decimal)itemInventoryLocation.Quantity : 0;

                                    // Same stock rule as the new-invoice paths, with transactions
                                    // linked to the open Invoice.
                                    if (itemInventoryLocationQuantity >= quantityToShip)
                                    {
                                        itemInventoryLocation.QuantityToShip = quantityToShip;
                                        itemInventoryLocationQuantity = itemInventoryLocationQuantity - quantityToShip;
                                        itemInventoryLocation.Quantity = itemInventoryLocationQuantity;
                                        itemInventoryLocation.IsChanged = true;

                                        currentItemInventoryTransaction =
                                            InventoryParameter.CreateInvoiceItemInventoryTransaction(
                                                currentItem,
                                                itemInventoryLocation,
                                                -quantityToShip);
                                        if (currentItemInventoryTransaction != null)
                                        {
                                            currentItemInventoryTransaction.Invoice = Invoice;
                                            currentItemInventoryTransaction.IsChanged = true;

                                            Invoice.AddItemInventoryTransaction(currentItemInventoryTransaction);
                                        }
                                    }
                                    else
                                    {
                                        var newItemInventoryTransactionList = new
                                            List<ItemInventoryTransaction>();

                                        DialogResult invoiceLocationPickDialogResult =
                                            UIManager.UIManager.ShowInvoiceLocationPickDialog(
                                                quantityToShip, currentItem, newItemInventoryTransactionList);

                                        if (invoiceLocationPickDialogResult != DialogResult.OK)
                                        {
                                            IsProcessing = false;
                                            return false;
                                        }

                                        int newItemInventoryTransactionListCount =
                                            newItemInventoryTransactionList.Count;

                                        for (int j = 0;
                                             j < newItemInventoryTransactionListCount;
                                             j++)
                                        {
                                            ItemInventoryTransaction newItemInventoryTransaction =
                                                newItemInventoryTransactionList[j];

                                            newItemInventoryTransaction.Invoice = Invoice;
                                            newItemInventoryTransaction.IsChanged = true;
                                            
                                            Invoice.AddItemInventoryTransaction(
                                                newItemInventoryTransaction);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Rows with order ids become sales-order lines on the open invoice; other rows
                    // become item lines.
                    if (quantityToShip >= 0)
                    {
                        if ((invoiceQuery.SalesOrderId != null) && (invoiceQuery.SalesOrderLineId != null) &&
                            (invoiceQuery.SalesOrderLineLotId != null))
                        {
                            int salesOrderId = (int)invoiceQuery.SalesOrderId;
                            int salesOrderLineId = (int)invoiceQuery.SalesOrderLineId;
                            int salesOrderLineLotId = (int)invoiceQuery.SalesOrderLineLotId;

                            var salesOrder =
                                from salesOrder1 in salesOrderCollection
                                where salesOrder1.SalesOrderPK == salesOrderId
                                select salesOrder1;

                            SalesOrder currentSalesOrder = salesOrder.FirstOrDefault();
                            if (currentSalesOrder != null)
                            {
                                var salesOrderLine =
                                    from salesOrderLine1 in currentSalesOrder.SalesOrderLineList
                                    where salesOrderLine1.SalesOrderLinePK == salesOrderLineId
                                    select salesOrderLine1;

                                SalesOrderLine currentSalesOrderLine = salesOrderLine.FirstOrDefault();
                                if (currentSalesOrderLine != null)
                                {
                                    var salesOrderLineLot =
                                        from salesOrderLineLot1 in currentSalesOrderLine.SalesOrderLineLotList
                                        where salesOrderLineLot1.SalesOrderLineLotPK == salesOrderLineLotId
                                        select salesOrderLineLot1;

                                    SalesOrderLineLot currentSalesOrderLineLot = salesOrderLineLot.First();
                                    if (currentSalesOrderLineLot != null)
                                    {
                                        InvoiceLine currentInvoiceLine = InvoiceParameter.CreateInvoiceLine(
                                            currentSalesOrder, currentSalesOrderLine, currentSalesOrderLineLot,
                                            quantityToShip, price, "001",
                                            Invoice.InvoiceLineList.Count + 1, UserContext.CurrentDivision, flexDecimalDigits, UserContext);

                                        currentInvoiceLine.Invoice = Invoice;
                                        currentInvoiceLine.IsChanged = true;
                                        Invoice.AddInvoiceLine(currentInvoiceLine);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (currentItem != null)
                            {
                                // Item-only lines on an open invoice take its BillingAddress,
                                // while the single new invoice passes null here.
                                InvoiceLine currentInvoiceLine = InvoiceParameter.CreateInvoiceLine(
                                    currentItem, _customer, Invoice.BillingAddress,
                                    quantityToShip, "001",
                                    Invoice.InvoiceLineList.Count + 1, UserContext.CurrentDivision, price, flexDecimalDigits, UserContext);
                                
                                currentInvoiceLine.Invoice = Invoice;
                                currentInvoiceLine.IsChanged = true;
                                Invoice.AddInvoiceLine(currentInvoiceLine);
                            }
                        }
                    }                                       
                }

                Invoice.IsChanged = true;
            }

            // All writes happen inside one LorraniaTransaction. Complete is reached only after
            // every save has returned, and any exception goes to the catch, which shows it and
            // returns false.
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    // For an open invoice, each line and each inventory transaction is saved on
                    // its own; the invoice object itself is not passed to a save call.
                    if (Invoice != null)
                    {
                        int invoiceInvoiceLineListCount = Invoice.InvoiceLineList.Count;
                        for (int i = 0; i < invoiceInvoiceLineListCount; i++)
                        {
                            InvoiceLine invoiceLine = Invoice.InvoiceLineList[i];
                            
                            InvoiceParameter.SaveInvoiceLine(invoiceLine);
                        }

                        // The count comes from the full transaction list, so transactions the
                        // invoice already held are saved again along with the new ones.
                        int invoiceItemInventoryTransactionListCount = Invoice.ItemInventoryTransactionList.Count;
                        for (int i = 0; i < invoiceItemInventoryTransactionListCount; i++)
                        {
                            ItemInventoryTransaction itemInventoryTransaction = Invoice.ItemInventoryTransactionList[i];

                            _itemInventoryTransactionManager.Save(itemInventoryTransaction);
                        }
                    }
                    else
                    {
                        // New invoices: salespeople without an Invoice reference are pointed at
                        // their invoice first, then SaveInvoice is called once for each invoice.
                        int invoiceListCount = invoiceList.Count;
                        for (int i = 0; i < invoiceListCount; i++)
                        {
                            Invoice invoice = invoiceList[i];

                            int invoiceSalespersonListCount = invoice.InvoiceSalespersonList.Count;
                            for (int j = 0; j < invoiceSalespersonListCount; j++)
                            {
                                InvoiceSalesperson invoiceSalesperson = invoice.InvoiceSalespersonList[j];

                                if (invoiceSalesperson.Invoice == null)
                                {
                                    invoiceSalesperson.Invoice = invoice;
                                }
                            }

                            InvoiceParameter.SaveInvoice(invoice);
                        }
                    }

                    // Reached only when every save above returned normally.
                    transaction.Complete();
                }
            }
            catch (Exception ex)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                        "UnableSaveInvoiceErrorDialogMessage", ex.ToString()));

                IsProcessing = false;

                return false;
            }            

            // Logs are written in a second step after the invoice transaction has completed; if
            // this step fails, an error is shown and false is returned even though the invoices
            // are already stored.
            try
            {
                List<ActivityLog> activityLogList = new List<ActivityLog>();

                // Open invoice: one log with code "044" for every line in InvoiceLineList,
                // including the lines loaded when the dialog opened.
                if (Invoice != null)
                {
                    int invoiceInvoiceLineListCount = Invoice.InvoiceLineList.Count;

                    for (int i = 0; i < invoiceInvoiceLineListCount; i++)
                    {
                        InvoiceLine invoiceLine = Invoice.InvoiceLineList[i];

                        ActivityLog activityLog = LogActivity.CreatedBasicLog("044", string.Empty, string.Empty,
                                                                              string.Empty);
                        activityLog.InvoiceFK = invoiceLine.InvoiceFK;
                        activityLog.InvoiceLineFK = invoiceLine.Id;
                        
                        activityLogList.Add(activityLog);
                    }
                }
                else
                {
                    // New invoices: one log with code "026" for each invoice plus one "044" log
                    // for each of its lines, each carrying the invoice and line Id values read
                    // after the save.
                    int invoiceListCount = invoiceList.Count;
                    
                    for (int i = 0; i < invoiceListCount; i++)
                    {
                        Invoice invoice = invoiceList[i];


                        ActivityLog activityLog = LogActivity.CreatedBasicLog("026", string.Empty, string.Empty,
                                                                              string.Empty);
                        activityLog.InvoiceFK = invoice.Id;
                        activityLogList.Add(activityLog);

                        int invoiceInvoiceLineListCount = invoice.InvoiceLineList.Count;

                        for (int j = 0; j < invoiceInvoiceLineListCount; j++)
                        {
                            InvoiceLine invoiceLine = invoice.InvoiceLineList[j];

                            activityLog = LogActivity.CreatedBasicLog("044", string.Empty, string.Empty,
                                                                      string.Empty);
                            activityLog.InvoiceFK = invoice.Id;
                            activityLog.InvoiceLineFK = invoiceLine.Id;
                            activityLogList.Add(activityLog);
                        }
                    }
                }                

                LogActivity.SaveActivityLogs(activityLogList);
            }
            catch (Exception ex)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                        "UnableSaveActivityLogsErrorDialogMessage", ex.ToString()));

                IsProcessing = false;

                return false;
            }

            // After a new-invoice save, Invoice points at the last invoice created, that is the
            // last row or the last purchase-order group; when rows went into the open invoice the
            // list is empty and Invoice is left as it was.
            int invoiceListCountTemp = invoiceList.Count;
            if (invoiceListCountTemp > 0)
            {
                Invoice = invoiceList[invoiceListCountTemp - 1];
            }

            // Edit state is cleared and IsProcessing lowered only on this successful path.
            IsEdit = false;

            IsProcessing = false;

            return true;            
        }

        /// <summary>
        /// Reloads the saved invoice by Id so the caller receives the stored data; returns null
        /// without a manager or when the working data is not an Invoice.
        /// </summary>
        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
        {
            BusinessEntityBase obj = null;

            if (_invoiceManager != null)
            {
                Invoice invoice = workingData as Invoice;
                if (invoice != null)
                {
                    obj = _invoiceManager.FindById(invoice.Id);
                }
            }

            return obj;
        }

        /// <summary>
        /// The eraser clears the customer and the shared shipping address name, so the next ticked
        /// row sets a new address.
        /// </summary>
        private void CustomerTextBox_Erased(object sender, RoutedEventArgs e)
        {
            IsProcessing = true;

            _customer = null;
            _shippingAddressName = string.Empty;
            customerTextBox.Text = string.Empty;

            IsProcessing = false;
        }

        private void SearchCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            SearchCustomer();
        }

        /// <summary>
        /// Opens the party search preset to customers, by name, matching from the beginning; a
        /// chosen party becomes the customer and ChangeEditStatus is called.
        /// </summary>
        private void SearchCustomer()            
        {
            int searchCriteria1 = ((int)PartyAdvancedSearchTypeEnum.Customer);
            int searchCriteria2 = ((int)PartySearchByEnum.Name);
            int searchCriteriaSearch = ((int)PartySearchAtEnum.Beginning);
            string searchCriteriaValue = string.Empty;
            Party returnParty = null;

            Lorrania.Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref searchCriteria1, ref searchCriteria2, ref searchCriteriaSearch,
                                          ref searchCriteriaValue, null, true, ref returnParty, 
                                          0, false);

            // A null returnParty after the dialog leaves the current customer unchanged.
            if (returnParty != null)
            {
                SetupCustomer(returnParty);

                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Updates the field and the text box only when the reference changes; a null customer
        /// empties the box. IsProcessing is raised meanwhile.
        /// </summary>
        private void SetupCustomer(Party customer)
        {
            IsProcessing = true;

            if (customer != _customer)
            {
                _customer = customer;
                                
                if (customer != null)
                {
                    customerTextBox.Text = customer.Name;
                }
                else
                {
                    customerTextBox.Text = string.Empty;
                }
            }

            IsProcessing = false;
        }

        /// <summary>
        /// A shipped-date lookup uses the date range, preset to one month back through today, and
        /// disables the value box; other lookups enable the box.
        /// </summary>
        private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (searchByComboBox.SelectedIndex == (int)InvoiceDictionary.InvoiceLookupByEnum.ShippedDate)
            {
                searchDateRangeDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
                searchDateRangeDateRangePicker.EndDate = DateTime.Today.Date;
                
                searchValueTextBox.IsEnabled = false;
                createInvoiceWithOutJobNumberCheckBox.IsEnabled = false;
            }
            else
            {
                searchValueTextBox.IsEnabled = true;
                createInvoiceWithOutJobNumberCheckBox.IsEnabled = false;
            }

            // The item search button is shown only for part lookups on a new invoice.
            if ((searchByComboBox.SelectedIndex == (int)InvoiceDictionary.InvoiceLookupByEnum.Part)
                && Invoice == null)
            {
                searchItemButton.Visibility = Visibility.Visible;
                createInvoiceWithOutJobNumberCheckBox.IsEnabled = true;
            }
            else
            {
                searchItemButton.Visibility = Visibility.Collapsed;
                createInvoiceWithOutJobNumberCheckBox.IsEnabled = true;
            }            
        }

        /// <summary>
        /// Leaving the value box during a part lookup resolves the typed part number: an exact
        /// match sets the customer from the item's party when none is chosen yet and then searches,
        /// and no match opens the item search dialog with the typed text.
        /// </summary>
        private void SearchValueTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (searchByComboBox.SelectedIndex == (int)InvoiceDictionary.InvoiceLookupByEnum.Part)
            {
                if (_itemManager == null)
                {
                    return;
                }

                string searchValue = searchValueTextBox.Text.Trim();

                // Blank or whitespace-only text does nothing.
                if (searchValue.Length > 0)
                {
                    Item item = _itemManager.FindByPartNumber(searchValue);

                    if (item != null)
                    {
                        if (_customer == null)
                        {
                            SetupCustomer(item.Party);
                        }

                        Search();
                    }
                    else
                    {
                        SearchItem();
                    }
                }
            }
        }

        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            SearchItem();
        }

        /// <summary>
        /// Opens the item search over all item types by part number, matching from the beginning
        /// and seeded with the box text.
        /// </summary>
        private void SearchItem()
        {
            int searchCriteria1 = 0; // all item types
            int searchCriteria2 = 0; // part number
            int searchCriteriaSearch = ((int)SearchDictionary.SearchAtEnumBasic.Beginning);
            string searchCriteriaValue = searchValueTextBox.Text.Trim();
            bool returnInventoriable = false;
            bool returnIsBlocked = false;
            Item returnItem = null;

            Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchCriteria1, ref searchCriteria2, ref searchCriteriaSearch,
                                        ref searchCriteriaValue, ref returnInventoriable, ref returnItem,
                                        ref returnIsBlocked, false);

            if (returnItem != null)
            {
                // The chosen item is reloaded by Id; its PartNumber replaces the typed text, and
                // its Party becomes the customer only for a new invoice that has no customer yet.
                returnItem = _itemManager.FindById(returnItem.Id);

                searchValueTextBox.Text = returnItem.PartNumber;

                if ((Invoice == null) && (_customer == null))
                {
                    SetupCustomer(returnItem.Party);
                }

                Search();
            }
        }

        /// <summary>
        /// Ignored while IsProcessing is set, so loading the statuses does not rebuild the filter.
        /// </summary>
        private void StatusComboBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            UpdateStatusList();
        }

        /// <summary>
        /// Rebuilds the filter from the checked items as a new collection each time; the change
        /// takes effect at the next Search.
        /// </summary>
        private void UpdateStatusList()
        {
            _statusList = new ObservableCollection<SalesOrderLineLotStatus>();

            int statusComboBoxCheckedItemsCount = statusComboBox.CheckedItems.Count;

            for (int i = 0; i < statusComboBoxCheckedItemsCount; i++)
            {
                _statusList.Add(statusComboBox.CheckedItems[i] as SalesOrderLineLotStatus);
            }
        }

        private void StatusComboBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            UpdateStatusList();
        }

        /// <summary>
        /// Switches the lookup to part through SelectedValue and repeats the search; ignored while
        /// IsProcessing is set.
        /// </summary>
        private void CreateInvoiceWithOutJobNumberCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            searchByComboBox.SelectedValue = InvoiceDictionary.InvoiceLookupByEnum.Part;
            Search();
        }

        /// <summary>
        /// Unticking repeats the search with the flag cleared.
        /// </summary>
        private void CreateInvoiceWithOutJobNumberCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            Search();
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Validates the inputs and builds the criteria from the controls, customer and status
        /// filter, then loads the matching rows. Each distinct item is fetched once into a fresh
        /// _itemList with its kits, for the item type code checked below, and, when inventoriable,
        /// its locations, and the row that loaded it receives the item's default location. For a
        /// new invoice the customer is then derived from the rows, and LoadLotsData rebinds the
        /// grid.
        /// </summary>
        private void Search()
        {
            if (!ValidateSearchData())
            {
                return;
            }

            // Skips the search without a message when a required manager is missing.
            if ((_invoiceQueryManager == null) || (_itemManager == null) || (_itemKitManager == null) || (_itemInventoryLocationManager == null))
            {
                return;
            }
            
            InvoiceQuerySearchCriteria invoiceQuerySearchCriteria = new InvoiceQuerySearchCriteria();
            invoiceQuerySearchCriteria.Division = UserContext.CurrentDivision;
            invoiceQuerySearchCriteria.Customer = _customer;
            invoiceQuerySearchCriteria.InvoiceLookupByEnum =
                (InvoiceDictionary.InvoiceLookupByEnum)searchByComboBox.SelectedValue;
            invoiceQuerySearchCriteria.SearchValue = searchValueTextBox.Text;
            // The date range and status list are sent with every lookup type, not only with the
            // shipped-date lookup.
            invoiceQuerySearchCriteria.DateRangeFrom = searchDateRangeDateRangePicker.StartDate;
            invoiceQuerySearchCriteria.DateRangeTo = searchDateRangeDateRangePicker.EndDate;
            invoiceQuerySearchCriteria.StatusList = _statusList;
            invoiceQuerySearchCriteria.CreateInvoiceWithoutJobNumber = createInvoiceWithOutJobNumberCheckBox.IsChecked;

            IsProcessing = true;

            // Replaces the previous rows; ticks and quantities entered on the old rows are not
            // carried over.
            _invoiceQueryList = _invoiceQueryManager.FindByCriteria(invoiceQuerySearchCriteria);

            // The item cache starts again with each search, so SaveData and the grid handlers see
            // only items from the latest result.
            _itemList = new ObservableCollection<Item>();

            int invoiceQueryListCount = _invoiceQueryList.Count;

            // Part searches differ from the other lookups only in stamping one shipping address
            // name on every row; when the customer has no default billing address, the previous
            // name is kept.
            if (searchByComboBox.SelectedIndex == (int)InvoiceDictionary.InvoiceLookupByEnum.Part)
            {
                Address defaultBillingAddress = InvoiceParameter.GetDefaultBillingAddress(_customer);
                if (defaultBillingAddress != null)
                {
                    _shippingAddressName = defaultBillingAddress.Name;
                }

                for (int i = 0; i < invoiceQueryListCount; i++)
                {
                    InvoiceQuery invoiceQuery = _invoiceQueryList[i];

                    int? invoiceQueryItemId = invoiceQuery.ItemId;
                    if (invoiceQueryItemId != null)
                    {
                        int itemId = (int)invoiceQuery.ItemId;
                        // Looked up in the cache first; a hit skips the whole load block, so
                        // repeated rows for the same item cost no further manager calls.
                        Item currentItem =
                            _itemList.Where(item1 => item1.ItemPK == itemId).FirstOrDefault();
                        if (currentItem == null)
                        {
                            currentItem = _itemManager.FindById(itemId);

                            if (currentItem != null)
                            {
                                // Items of the type code "006" get their kit list loaded, set
                                // empty when the manager returns none.
                                if (currentItem.ItemType.Code == "006")
                                {
                                    List<ItemKit> itemKitList = _itemKitManager.FindByItemId(itemId);
                                    if (itemKitList != null)
                                    {
                                        currentItem.ItemKitList = new ObservableCollection<ItemKit>(itemKitList);
                                    }

                                    if (currentItem.ItemKitList == null)
                                    {
                                        currentItem.ItemKitList = new ObservableCollection<ItemKit>();
                                    }
                                }

                                bool? inventoriable = currentItem.Inventoriable;

                                // Inventoriable items get all their locations loaded; the one
                                // flagged DefaultLocation becomes the row's location, which
                                // SaveData draws stock from and the location columns display.
                                if ((inventoriable != null) && (inventoriable == true))
                                {
                                    List<ItemInventoryLocation> itemInventoryLocationList =
                                        _itemInventoryLocationManager.FindByItemId(itemId);
                                    
                                    if (itemInventoryLocationList != null)
                                    {
                                        currentItem.ItemInventoryLocationList =
                                            new ObservableCollection<ItemInventoryLocation>(itemInventoryLocationList);
                                    }
                                    
                                    if (currentItem.ItemInventoryLocationList == null)
                                    {
                                        currentItem.ItemInventoryLocationList =
                                            new ObservableCollection<ItemInventoryLocation>();
                                    }

                                    ItemInventoryLocation defaultItemInventoryLocation =
                                        currentItem.ItemInventoryLocationList.Where(itemInventoryLocation1 => itemInventoryLocation1.DefaultLocation == true).FirstOrDefault();

                                    if (defaultItemInventoryLocation != null)
                                    {
                                        invoiceQuery.ItemInventoryLocation = defaultItemInventoryLocation;
                                    }    
                                }
                            }

                            _itemList.Add(currentItem);
                        }
                    }

                    // Every row, including rows without an item id, receives the same address
                    // name.
                    invoiceQuery.ShippingAddressName = _shippingAddressName;
                }
            }
            else
            {
                // Same item loading as the part branch, without the shipping address stamp.
                for (int i = 0; i < invoiceQueryListCount; i++)
                {
                    InvoiceQuery invoiceQuery = _invoiceQueryList[i];

                    int? invoiceQueryItemId = invoiceQuery.ItemId;
                    if (invoiceQueryItemId != null)
                    {
                        int itemId = (int)invoiceQuery.ItemId;
                        Item currentItem =
                            _itemList.Where(item1 => item1.ItemPK == itemId).FirstOrDefault();
                        if (currentItem == null)
                        {
                            currentItem = _itemManager.FindById(itemId);

                            if (currentItem != null)
                            {
                                if (currentItem.ItemType.Code == "006")
                                {
                                    List<ItemKit> itemKitList = _itemKitManager.FindByItemId(itemId);
                                    if (itemKitList != null)
                                    {
                                        currentItem.ItemKitList = new ObservableCollection<ItemKit>(itemKitList);
                                    }

                                    if (currentItem.ItemKitList == null)
                                    {
                                        currentItem.ItemKitList = new ObservableCollection<ItemKit>();
                                    }
                                }

                                bool? inventoriable = currentItem.Inventoriable;

                                if ((inventoriable != null) && (inventoriable == true))
                                {
                                    List<ItemInventoryLocation> itemInventoryLocationList =
                                        _itemInventoryLocationManager.FindByItemId(itemId);

                                    if (itemInventoryLocationList != null)
                                    {
                                        currentItem.ItemInventoryLocationList =
                                            new ObservableCollection<ItemInventoryLocation>(itemInventoryLocationList);
                                    }

                                    if (currentItem.ItemInventoryLocationList == null)
                                    {
                                        currentItem.ItemInventoryLocationList =
                                            new ObservableCollection<ItemInventoryLocation>();
                                    }

                                    ItemInventoryLocation defaultItemInventoryLocation =
                                        currentItem.ItemInventoryLocationList.Where(itemInventoryLocation1 => itemInventoryLocation1.DefaultLocation == true).FirstOrDefault();

                                    if (defaultItemInventoryLocation != null)
                                    {
                                        invoiceQuery.ItemInventoryLocation = defaultItemInventoryLocation;
                                    }
                                }
                            }

                            _itemList.Add(currentItem);
                        }
                    }                    
                }
            }

            // Only a new invoice takes its customer from the search result; an open invoice keeps
            // its own customer.
            if (Invoice == null)
            {
                SetDefaultCustomer();
            }

            LoadLotsData();
        }

        /// <summary>
        /// For lookups other than part, derives the new invoice's customer from the rows: the first
        /// ticked row, or else the first row, supplies CustomerId for a party lookup. With
        /// one-line-per-invoice ticked, or with no usable row, the customer is cleared instead, and
        /// the shipping address name is always reset. Part lookups leave both untouched.
        /// </summary>
        private void SetDefaultCustomer()
        {
            if (searchByComboBox.SelectedIndex != (int)InvoiceDictionary.InvoiceLookupByEnum.Part)
            {
                _shippingAddressName = string.Empty;
                
                Party defaultCustomer = null;

                if (oneLineItemPerInvoiceRadioButton.IsChecked == false)
                {
                    InvoiceQuery firstInvoiceQuery = null;
                    
                    int invoiceQueryListCount = _invoiceQueryList.Count;
                    
                    for (int i = 0; i < invoiceQueryListCount; i++)
                    {
                        InvoiceQuery invoiceQuery = _invoiceQueryList[i];

                        if (invoiceQuery.ShipOut)
                        {
                            firstInvoiceQuery = invoiceQuery;

                            break;
                        }
                    }

                    if (firstInvoiceQuery == null)
                    {
                        if (invoiceQueryListCount > 0)
                        {
                            firstInvoiceQuery = _invoiceQueryList[0];
                        }
                    }

                    if (firstInvoiceQuery != null)
                    {
                        // -1 stands for no customer id; it skips the lookup and leaves
                        // defaultCustomer null.
                        int customerId = -1;
                        
                        int? firstInvoiceQueryCustomerId = firstInvoiceQuery.CustomerId;
                        if (firstInvoiceQueryCustomerId != null)
                        {
                            customerId = (int)firstInvoiceQuery.CustomerId;
                        }
                        
                        if ((customerId != -1) && (_partyManager != null))
                        {
                            defaultCustomer = _partyManager.FindById(customerId);
                        }
                    }                    
                }
                
                SetupCustomer(defaultCustomer);
            }
        }

        /// <summary>
        /// Creating invoices without job numbers from a part lookup needs a chosen customer;
        /// otherwise an error is shown, focus moves to the customer button and the search is
        /// cancelled.
        /// </summary>
        protected virtual bool ValidateSearchData()
        {
            bool? createInvoiceWithOutJobNumberCheckBoxIsChecked =
                createInvoiceWithOutJobNumberCheckBox.IsChecked;

            if (((createInvoiceWithOutJobNumberCheckBoxIsChecked == true) &&
                 (createInvoiceWithOutJobNumberCheckBoxIsChecked == true)) &&
                (searchByComboBox.SelectedIndex == (int)InvoiceDictionary.InvoiceLookupByEnum.Part) && (_customer == null))
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                        "NoCustomerSelectedDialogMessage"));
                searchCustomerButton.Focus();

                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Copies the search rows into a new bound collection and removes rows beyond the lot count
        /// chosen in showLotsComboBox, counting only consecutive rows of the same item. Example:
        /// choosing 2 (index 1) with item ids 7, 7, 7, 9, 7 keeps 7, 7, 9, 7, because the run of 7s
        /// starts over after the 9.
        /// </summary>
        private void LoadLotsData()
        {
            if (_invoiceQueryList != null)
            {
                _invoiceQueryCollection = new ObservableCollection<InvoiceQuery>(_invoiceQueryList);
            }
            else
            {
                _invoiceQueryCollection = new ObservableCollection<InvoiceQuery>();
            }

            int invoiceQueryCollectionCount = _invoiceQueryCollection.Count;
            // With nothing selected, the limit equals the row count, so every row is kept.
            int nShowLots = invoiceQueryCollectionCount;

            if (showLotsComboBox.SelectedIndex > -1)
            {
                nShowLots = Convert.ToInt32(showLotsComboBox.SelectedIndex) + 1;
            }

            int tempItemId = 0;
            int isShowItemCount = 0;

            for (int i = 0; i < invoiceQueryCollectionCount; i++)
            {
                InvoiceQuery invoiceQuery = _invoiceQueryCollection[i];

                int? invoiceQueryItemId = invoiceQuery.ItemId;
                if (invoiceQueryItemId != null)
                {
                    int? invoiceQueryItemIdTemp = invoiceQuery.ItemId;
                    // A different item id starts a new run with count 1; tempItemId begins at 0,
                    // so the first row also counts as 1.
                    if ((invoiceQueryItemIdTemp != tempItemId) || (invoiceQueryItemIdTemp == null))
                    {
                        isShowItemCount = 1;
                        tempItemId = (int)invoiceQuery.ItemId;
                    }
                    else
                    {
                        isShowItemCount = isShowItemCount + 1;

                        if (isShowItemCount > nShowLots)
                        {
                            // Removing a row shifts the later ones down, so the count and index
                            // step back to examine the row that moved into this slot.
                            _invoiceQueryCollection.RemoveAt(i);
                            invoiceQueryCollectionCount = invoiceQueryCollectionCount - 1;
                            i = i - 1;
                        }
                    }
                }
            }

            // Rebinds the grid to the new collection, while _invoiceQueryList keeps every row.
            LoadSelectLinesDataGridData();
        }

        private void ResetSearchButton_Click(object sender, RoutedEventArgs e)
        {
            ResetSearch();
        }

        /// <summary>
        /// A new lot count applies the trim again to the full search result, and rows keep their
        /// ticks because they are the same objects.
        /// </summary>
        private void ShowLotsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadLotsData();
        }

        /// <summary>
        /// Saves the column order whenever the user moves a column.
        /// </summary>
        private void SelectLinesDataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            selectLinesDataGrid.SaveUserPreferences();
        }

        /// <summary>
        /// Lets the user choose another inventory location for the selected row's item. The chosen
        /// location replaces the row's, and the row is removed and reinserted at its own index in
        /// both lists so the bound grid redraws it.
        /// </summary>
        private void SelectLinesDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            InvoiceQuery selectedInvoiceQuery = selectLinesDataGrid.SelectedItem as InvoiceQuery;
            
            if (selectedInvoiceQuery == null)
            {
                return;
            }

            // Only items cached by the latest search can be edited; for any other row nothing
            // happens.
            Item currentItem =
                _itemList.Where(item1 => item1.ItemPK == selectedInvoiceQuery.ItemId).FirstOrDefault();

            if (currentItem == null)
            {
                return;
            }

            ItemInventoryLocation selectedItemInventoryLocation =
                Lorrania.Client.UIManager.UIManager.ShowItemInventoryLocationSearchDialog(currentItem,
                                                                       selectedInvoiceQuery.ItemInventoryLocation);

            if (selectedItemInventoryLocation != null)
            {
                IsProcessing = true;

                selectedInvoiceQuery.ItemInventoryLocation = selectedItemInventoryLocation;

                int index = _invoiceQueryList.IndexOf(selectedInvoiceQuery);
                _invoiceQueryList.Remove(selectedInvoiceQuery);
                _invoiceQueryList.Insert(index, selectedInvoiceQuery);

                index = _invoiceQueryCollection.IndexOf(selectedInvoiceQuery);
                _invoiceQueryCollection.Remove(selectedInvoiceQuery);
                _invoiceQueryCollection.Insert(index, selectedInvoiceQuery);

                // Reselects the row, since removing it from the bound collection drops the
                // selection.
                selectLinesDataGrid.SelectedItem = selectedInvoiceQuery;

                IsProcessing = false;
            }
        }

        /// <summary>
        /// Recomputes the selected row after a cell change. It decides the quantity to ship, checks
        /// the shared address and the stock, and sets the price. It then writes the remaining
        /// on-hand figure, and for job rows the backorder figure, into every search row of the same
        /// item, and finally derives the default customer again.
        /// </summary>
        private void SelectLinesDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // Only changes raised by a bound column whose header is a LorraniaDataGridColumnHeader
            // are handled; the header text later tells whether the ship-out box was the cell
            // changed.
            LorraniaDataGridColumnHeader lorraniaDataGridColumnHeader = null;

            LorraniaDataGridBoundColumn lorraniaDataGridBoundColumn = e.OriginalSource as LorraniaDataGridBoundColumn;
            if (lorraniaDataGridBoundColumn != null)
            {
                lorraniaDataGridColumnHeader = lorraniaDataGridBoundColumn.Header as LorraniaDataGridColumnHeader;
            }

            if (lorraniaDataGridColumnHeader == null)
            {
                return;
            }

            InvoiceQuery selectedInvoiceQuery = selectLinesDataGrid.SelectedItem as InvoiceQuery;
            
            if (selectedInvoiceQuery == null)
            {
                return;
            }

            // Raised so that the property writes below do not re-enter this handler.
            IsProcessing = true;
            
            Item currentItem = null;

            bool shipOut = selectedInvoiceQuery.ShipOut;
            decimal quantityDue = (selectedInvoiceQuery.QuantityDue != null) ? (decimal)selectedInvoiceQuery.QuantityDue : 0;
            // -1 stands for no sales-order line, so rows that lack a line all match one another in
            // the loop below.
            int salesOrderLineId = (selectedInvoiceQuery.SalesOrderLineId != null) ? (int)selectedInvoiceQuery.SalesOrderLineId : -1;
            decimal originalShipped = 0;
            decimal originalBackordered = 0;
            decimal quantityShipped = 0;
            
            int invoiceQueryCollectionCount = _invoiceQueryCollection.Count;

            // For the other rows on the same sales-order line, OriginalQuantityShipped is summed
            // into originalBackordered and QuantityShipped into quantityShipped. For job rows the
            // difference equals what they have set to ship, because QuantityShipped is set below
            // to OriginalQuantityShipped plus QuantityToShip.
            for (int i = 0; i < invoiceQueryCollectionCount; i++)
            {
                InvoiceQuery invoiceQuery = _invoiceQueryCollection[i];

                if (invoiceQuery != selectedInvoiceQuery)
                {
                    int invoiceQuerySalesOrderLineId = -1;

                    int? invoiceQuerySalesOrderLineIdValue = invoiceQuery.SalesOrderLineId;
                    if (invoiceQuerySalesOrderLineIdValue != null)
                    {
                        invoiceQuerySalesOrderLineId = (int)invoiceQuery.SalesOrderLineId;
                    }

                    if (invoiceQuerySalesOrderLineId == salesOrderLineId)
                    {
                        if (invoiceQuery.OriginalQuantityShipped != null)
                        {
                            originalBackordered += (decimal)invoiceQuery.OriginalQuantityShipped;
                        }

                        if (invoiceQuery.QuantityShipped != null)
                        {
                            quantityShipped += (decimal)invoiceQuery.QuantityShipped;
                        }
                    }
                }
            }

            // originalShipped receives the item's current QuantityOnHand from a fresh FindById
            // rather than from _itemList.
            int itemId = (selectedInvoiceQuery.ItemId != null) ? (int)selectedInvoiceQuery.ItemId : -1;
            
            if (itemId != -1)
            {
                currentItem = _itemManager.FindById(itemId);

                if (currentItem != null)
                {
                    ItemInventory itemInventory = currentItem.ItemInventory;

                    if (itemInventory != null)
                    {
                        originalShipped = (itemInventory.QuantityOnHand != null)
                                              ? (decimal)itemInventory.QuantityOnHand
                                              : 0;
                    }
                }
            }

            decimal quantityToShip = 0;

            if (shipOut)
            {
                // Ticking ship-out on a row without a quantity defaults it to the smaller of
                // quantity due and stock on hand. Example: 8 due with 5 on hand gives 5.
                if (selectedInvoiceQuery.QuantityToShip == null)
                {
                    string contentControl = lorraniaDataGridColumnHeader.Content.ToString();

                    if (contentControl == LorraniaGUILanguage.GetGUIText("InvoiceNewAdd", "ShipOutColumnHeader"))
                    {
                        quantityToShip = (quantityDue < originalShipped) ? quantityDue : originalShipped;
                    }
                }
                else
                {
                    quantityToShip = (decimal)selectedInvoiceQuery.QuantityToShip;
                }

                // A negative quantity is reported and reset to 0.
                if (quantityToShip < 0)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "QuantityLessThanZeroValidationDialogMessage"));

                    quantityToShip = 0;
                }
            }
                
            // The first handled row fixes the shared address when none is set; a row with a
            // different address is unticked and its quantity set to 0, with its edit committed
            // before the message and cancelled after it.
            if (_shippingAddressName == string.Empty)
            {
                _shippingAddressName = selectedInvoiceQuery.ShippingAddressName;
            }

            if (selectedInvoiceQuery.ShippingAddressName != _shippingAddressName)
            {
                selectLinesDataGrid.CommitEdit();

                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceNewAdd", "DifferentAddressDialogMessage"));
                selectLinesDataGrid.Focus();

                selectLinesDataGrid.CancelEdit();

                selectedInvoiceQuery.ShipOut = false;
                quantityToShip = 0;
            }

            // Inventoriable items cannot ship more than is on hand; the quantity is then cut to on
            // hand minus what the other rows on this line have shipped. Example: 10 on hand, 15
            // asked, other rows with QuantityShipped 4 gives 6.
            if (currentItem != null)
            {
                bool? inventoriable = currentItem.Inventoriable;
                if (inventoriable != null)
                {
                    if (currentItem.Inventoriable == true)
                    {
                        if (quantityToShip > originalShipped)
                        {
                            selectLinesDataGrid.CommitEdit();

                            Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText(
                                    "InvoiceNewAdd", "QuantityExceedsStockDialogMessage"));
                            selectLinesDataGrid.Focus();

                            selectLinesDataGrid.CancelEdit();

                            quantityToShip = originalShipped - quantityShipped;
                        }
                    }
                }
            }

            // A positive quantity is priced from the customer's vendor record for the item that is
            // valid today when one exists, and from the item's own sell price when that is missing
            // or gives null or 0; both lookups receive the quantity. A zero quantity gets price 0,
            // and unticking clears both quantity and price.
            if (shipOut)
            {
                selectedInvoiceQuery.QuantityToShip = quantityToShip;

                if (quantityToShip > 0)
                {
                    ItemVendor itemVendor = null;
                    
                    if (currentItem != null)
                    {
                        // Resolved on each call rather than kept in a field.
                        IItemVendorManager itemVendorManager =
                        ManagerFactory.GetInstance().GetManager<IItemVendorManager>();

                        if (_customer != null)
                        {
                            itemVendor =
                                itemVendorManager.
                                    FindFirstByItemIdAndPartyIdAndGoodUntil(currentItem.Id, _customer.Id,
                                                                            DateTime.Today);
                        }
                    }

                    if (itemVendor != null)
                    {
                        selectedInvoiceQuery.Price = itemVendor.GetSellPrice(quantityToShip);    
                    }
                    
                    if ((currentItem != null) && ((selectedInvoiceQuery.Price == null) || ((selectedInvoiceQuery.Price != null) && ((selectedInvoiceQuery.Price == 0) == true))))
                    {
                        selectedInvoiceQuery.Price = currentItem.GetSellPrice(quantityToShip);
                    }                        
                }
                else
                {
                    selectedInvoiceQuery.Price = 0;
                }
            }
            else
            {
                selectedInvoiceQuery.QuantityToShip = null;
                selectedInvoiceQuery.Price = null;
            }

            // Stock left after this row and the other rows' added shipments: on hand minus
            // (quantityToShip plus (quantityShipped minus originalBackordered)). Example: 50 on
            // hand, 10 to ship, other rows shipped 7 from an original 3 gives 50 - (10 + 4) = 36.
            originalShipped = originalShipped - (quantityToShip + (quantityShipped - originalBackordered));

            // Job rows also get shipped = original shipped + quantity to ship, and backordered =
            // original backordered - (other rows' added shipments + quantity to ship). Example:
            // originally 2 shipped and 20 backordered, 5 to ship, others added 4 gives 7 shipped
            // and 11 backordered.
            if (selectedInvoiceQuery.JobNumber != null)
            {
                decimal newQuantityShipped = (selectedInvoiceQuery.OriginalQuantityShipped != null)
                                                 ? (decimal)selectedInvoiceQuery.OriginalQuantityShipped
                                                 : 0;

                newQuantityShipped = newQuantityShipped + quantityToShip;

                selectedInvoiceQuery.QuantityShipped = newQuantityShipped;

                decimal newQuantityBackordered = (selectedInvoiceQuery.OriginalQuantityBackordered != null)
                                                     ? (decimal)selectedInvoiceQuery.OriginalQuantityBackordered
                                                     : 0;

                newQuantityBackordered = newQuantityBackordered - (quantityShipped - originalBackordered + quantityToShip);

                selectedInvoiceQuery.QuantityBackordered = newQuantityBackordered;

                // Written into _invoiceQueryList, whose rows are the same objects the grid shows,
                // so rows hidden by the lot trim stay in step as well.
                invoiceQueryCollectionCount = _invoiceQueryList.Count;

                for (int i = 0; i < invoiceQueryCollectionCount; i++)
                {
                    InvoiceQuery invoiceQuery = _invoiceQueryList[i];

                    int? invoiceQueryItemId = invoiceQuery.ItemId;
                    if (invoiceQueryItemId != null)
                    {
                        if ((invoiceQueryItemId == itemId) && (invoiceQueryItemId != null))
                        {
                            invoiceQuery.QuantityOnHand = originalShipped;
                            invoiceQuery.QuantityBackordered = newQuantityBackordered;
                        }
                    }
                }
            }
            else
            {
                // Rows without a job number only have the remaining on-hand figure spread to every
                // row of the item.
                invoiceQueryCollectionCount = _invoiceQueryList.Count;

                for (int i = 0; i < invoiceQueryCollectionCount; i++)
                {
                    InvoiceQuery invoiceQuery = _invoiceQueryList[i];

                    if (invoiceQuery.ItemId != null)
                    {
                        int? invoiceQueryItemId = invoiceQuery.ItemId;
                        if ((invoiceQueryItemId == itemId) && (invoiceQueryItemId != null))
                        {
                            invoiceQuery.QuantityOnHand = originalShipped;
                        }
                    }
                }
            }
            
            IsProcessing = false;

            // The customer is derived again after every handled edit, since ticking rows can
            // change which row counts as the first ticked one.
            SetDefaultCustomer();
        }

        /// <summary>
        /// Changing the grouping choice derives the customer again; with one-line-per-invoice
        /// ticked and a lookup other than part, it is cleared.
        /// </summary>
        private void InvoiceRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            SetDefaultCustomer();
        }

        private void InvoiceRadioButton_Unchecked(object sender, RoutedEventArgs e)
        {
            SetDefaultCustomer();
        }

        private void AddItemInventoryLocationButton_Click(object sender, RoutedEventArgs e)
        {
            AddItemInventoryLocation();
        }

        /// <summary>
        /// Opens the inventory adjustment screen for the selected row's item in View mode, then
        /// copies the item's current QuantityOnHand into the row and reinserts the row at its grid
        /// index so the new figure is shown.
        /// </summary>
        private void AddItemInventoryLocation()
        {
            InvoiceQuery selectedInvoiceQuery = selectLinesDataGrid.SelectedItem as InvoiceQuery;

            if ((selectedInvoiceQuery != null) && (selectedInvoiceQuery.ItemId != null))
            {
                ObservableCollection<InvoiceQuery> invoiceQueryCollection =
                    selectLinesDataGrid.ItemsSource as ObservableCollection<InvoiceQuery>;

                // The index is taken before the adjustment call so the row goes back into the same
                // position.
                int index = invoiceQueryCollection.IndexOf(selectedInvoiceQuery);

                Lorrania.Client.UIManager.UIManager.ShowInventoryAdjustment(
                    new InventoryParameter
                        {
                            Item = _itemManager.FindById((int)selectedInvoiceQuery.ItemId)
                        },
                    FileMode.View);

                // Reloaded after the adjustment call returns, so stock changes made there are
                // picked up.
                Item item = _itemManager.FindById((int)selectedInvoiceQuery.ItemId);

                if (item != null)
                {
                    if (item.ItemInventory != null)
                    {
                        selectedInvoiceQuery.QuantityOnHand = item.ItemInventory.QuantityOnHand;
                    }
                    
                    invoiceQueryCollection.RemoveAt(index);
                    invoiceQueryCollection.Insert(index, selectedInvoiceQuery);
                }
            }
        }

        #endregion

        #endregion
    }
}
