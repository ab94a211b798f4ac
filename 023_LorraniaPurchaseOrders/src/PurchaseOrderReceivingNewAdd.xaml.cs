/*
 * Runs a dialog that creates a purchase order receiving, or adds lines to an existing one, from
 * purchase order lines or plain items chosen in a grid. The user picks a supplier and searches by
 * item number or by purchase order. Search fills a PurchaseOrderReceivingQuery collection that is
 * bound to the grid. Edit handlers adjust each row's Receive flag and quantities, guarded by the
 * shared IsProcessing flag. SaveData loads the ticked rows' orders, lines and items, builds one
 * receiving line per usable row, saves them in a transaction and then writes activity logs.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Util;
using Lorrania.Controls;

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseOrderReceivingNewAdd.xaml
    /// </summary>
    public partial class PurchaseOrderReceivingNewAdd : Client.Controls.LorraniaMaintenanceDialogUserControl
    {
        #region Constants

        #endregion

        #region Members

        /// <summary>
        /// Service managers fetched in Initialize; methods that use them mostly test for null
        /// first, returning early or doing nothing.
        /// </summary>
        private Services.Maintenance.Service.IAddressManager _addressManager;
        private Services.Maintenance.Service.IItemManager _itemManager;
        private Services.Maintenance.Service.IItemVendorManager _itemVendorManager;
        private Services.Maintenance.Service.IPartyManager _partyManager;
        private Services.PurchaseOrders.Service.IPurchaseOrderManager _purchaseOrderManager;
        private Services.PurchaseOrders.Service.IPurchaseOrderLineManager _purchaseOrderLineManager;
        private Services.PurchaseOrders.Service.IPurchaseOrderLineRequirementManager _purchaseOrderLineRequirementManager;
        private Services.PurchaseOrders.Service.IPurchaseOrderReceivingManager _purchaseOrderReceivingManager;
        private Services.Query.Service.IPurchaseOrderReceivingQueryManager _purchaseOrderReceivingQueryManager;

        /// <summary>
        /// Rows shown in the grid. Search replaces this with a new collection instance, so the grid
        /// has to be rebound (LoadSelectLinesDataGridData) before new results show; SaveData reads
        /// the rows whose Receive flag is set.
        /// </summary>
        private ObservableCollection<PurchaseOrderReceivingQuery> _purchaseOrderReceivingQueryCollection = new ObservableCollection<PurchaseOrderReceivingQuery>();

        /// <summary>
        /// Supplier used as a search criterion and for a newly created receiving; it comes from the
        /// supplier dialog, the first row of a purchase order search, or the receiving being
        /// opened.
        /// </summary>
        private Party _supplier;
        /// <summary>
        /// Item last resolved through the item-number lookup; it is passed to the supplier search
        /// dialog.
        /// </summary>
        private Item _item;

        /// <summary>
        /// Purchase order number given by the caller; when present, SetupControlsForCreateNew
        /// writes it into the search box and runs a search at once.
        /// </summary>
        private int? _purchaseOrderID = null;

        /// <summary>
        /// Set on every grid selection change and cleared once a purchase order's notify comment
        /// has been shown, so the popup appears at most once per selection.
        /// </summary>
        private bool _showPopup;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PurchaseOrderReceivingNewAdd(PurchaseOrderReceiving purchaseOrderReceiving,Int32? purchaseOrderID)
        {
            // EditData is set before InitializeComponent, so the entity is already in place before
            // the XAML is loaded.
            this.EditData = purchaseOrderReceiving;
            _purchaseOrderID = purchaseOrderID;

            this.InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the data for the control, using the BusinessEntityBase type.
        /// </summary>
        public PurchaseOrderReceiving PurchaseOrderReceiving
        {
            // Typed view of WorkingData; it returns null when the working data is not a
            // PurchaseOrderReceiving, and several methods treat null as the create-new case.
            get 
            { 
                return this.WorkingData as PurchaseOrderReceiving; 
            }
            set 
            { 
                this.WorkingData = value; 
            }
        }
        #endregion

        #region Override Methods

        /// <summary>
        /// Initialize Data
        /// </summary>
        public override void Initialize()
        {
            // Every manager is fetched before base.Initialize runs, so any override the base class
            // calls from there finds the fields already set.
            _addressManager = Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IAddressManager>();
            _itemManager = Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IItemManager>();
            _itemVendorManager = Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IItemVendorManager>();
            _partyManager = Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IPartyManager>();
            _purchaseOrderManager = Services.ManagerFactory.GetInstance().GetManager<Services.PurchaseOrders.Service.IPurchaseOrderManager>();
            _purchaseOrderLineManager = Services.ManagerFactory.GetInstance().GetManager<Services.PurchaseOrders.Service.IPurchaseOrderLineManager>();
            _purchaseOrderLineRequirementManager = Services.ManagerFactory.GetInstance().GetManager<Services.PurchaseOrders.Service.IPurchaseOrderLineRequirementManager>();
            _purchaseOrderReceivingManager = Services.ManagerFactory.GetInstance().GetManager<Services.PurchaseOrders.Service.IPurchaseOrderReceivingManager>();
            _purchaseOrderReceivingQueryManager = Services.ManagerFactory.GetInstance().GetManager<Services.Query.Service.IPurchaseOrderReceivingQueryManager>();

            base.Initialize();
        }

        /// <summary>
        /// Fills the search-by choices before base.LoadControlsData runs.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadSearchByComboBoxData();

            base.LoadControlsData();
        }

        /// <summary>
        /// Load Upper ComboBox Data
        /// </summary>
        private void LoadSearchByComboBoxData()
        {
            // The combo box shows each entry's Value and selects by its Key; Search casts
            // SelectedValue to PurchaseOrderReceivingLookupByEnum. Index 0 is treated as
            // item-number lookup and index 1 as purchase order lookup.
            this.searchByComboBox.ItemsSource = Lorrania.Client.Dictionary.PurchaseOrderReceivingDictionary.PurchaseOrderReceivingLookupBy;
            this.searchByComboBox.DisplayMemberPath = "Value";
            this.searchByComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Set controls viewing status.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // Once a receiving exists, its supplier is fixed: the eraser and the supplier search
            // button are hidden. With no receiving, both are available.
            if (this.PurchaseOrderReceiving != null)
            {
                this.supplierTextBox.ShowEraser = false;
                this.searchSupplierButton.Visibility = Visibility.Hidden;
            }
            else
            {
                this.supplierTextBox.ShowEraser = true;
                this.searchSupplierButton.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Set up controls to create new data.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // Binds the current rows (empty on first open), then runs a purchase order search only
            // if the caller passed a number; ResetSearch has already chosen the purchase order
            // lookup when more than one option exists.
            this.ResetSearch();
            this.LoadSelectLinesDataGridData();

            this.searchValueTextBox.Focus();

            if (_purchaseOrderID != null)
            {
                this.searchValueTextBox.Text = _purchaseOrderID.Value.ToString();
                this.Search();

                // The return value of GetRow is not used here.
                if (_purchaseOrderReceivingQueryCollection != null && _purchaseOrderReceivingQueryCollection.Count > 0)
                    this.selectLinesDataGrid.GetRow(0);
            }
        }

        /// <summary>
        /// Get update data from controls for save.
        /// </summary>
        /// <param name="existData"></param>
        /// <returns></returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // For a new receiving, a fresh instance copied with its children is returned; for an
            // existing one, the stored copy is reloaded by Id. The result is null when the data is
            // not a receiving or the manager is missing.
            BusinessEntityBase updateData = null;
            PurchaseOrderReceiving purchaseOrderReceiving = existData as PurchaseOrderReceiving;

            if (purchaseOrderReceiving != null)
            {
                if (purchaseOrderReceiving.IsNew)
                {
                    var newUpdateData = new PurchaseOrderReceiving();
                    newUpdateData.CopyIncludeChildrenFrom(purchaseOrderReceiving);
                    updateData = newUpdateData;
                }
                else
                {
                    if (_purchaseOrderReceivingManager != null)
                        updateData = _purchaseOrderReceivingManager.FindById(purchaseOrderReceiving.Id);
                }
            }

            return updateData;
        }

        /// <summary>
        /// Set up controls to open exist data.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            this.IsProcessing = true;
            // An existing receiving that has no purchase order number loses lookup option key 1.
            // The change only applies when ItemsSource is a Dictionary<int,string>; otherwise the
            // cast gives null and nothing is removed.
            if (this.PurchaseOrderReceiving != null)
                if (this.PurchaseOrderReceiving.PurchaseOrderNumber == null)
                {
                    Dictionary<int, string> list = this.searchByComboBox.ItemsSource as Dictionary<int,string>;
                    if (list != null)
                        list.Remove(1);   
                }
            this.IsProcessing = false;

            // The receiving's supplier is loaded into _supplier and the text box, so
            // ValidateSearchData passes for item-number searches.
            if (PurchaseOrderReceiving != null) 
                this.SetupSupplier(this.PurchaseOrderReceiving.Supplier);

            // ResetSearch also writes the receiving's purchase order number into the search box,
            // which decides below whether a search runs at once.
            this.ResetSearch();

            string searchVal = this.searchValueTextBox.Text.Trim();

            //if search value already exist, just Search data
            if (searchVal.Length > 0)
            {
                this.Search();
            }
            //if not, just LoadData for the first time opened
            else
            {
                this.LoadSelectLinesDataGridData();
            }

            this.searchValueTextBox.Focus();
        }

        /// <summary>
        /// Reset data to start search beginning.
        /// </summary>
        private void ResetSearch()
        {
            // IsProcessing stays set while the selection and text change, so
            // SelectLinesDataGrid_CellValueChanged returns early if the grid raises it during the
            // reset.
            this.IsProcessing = true;

            // Prefers index 1 (purchase order lookup) when there are at least two options; after
            // option 1 has been removed, only index 0 may remain.
            if (this.searchByComboBox.Items.Count > 1)
                this.searchByComboBox.SelectedIndex = 1;
            else
                this.searchByComboBox.SelectedIndex = 0;

            if (this.PurchaseOrderReceiving != null && this.PurchaseOrderReceiving.PurchaseOrderNumber != null)
                this.searchValueTextBox.Text = PurchaseOrderReceiving.PurchaseOrderNumber.ToString();

            this.IsProcessing = false;
        }

        /// <summary>
        /// Load select lines data grid data
        /// </summary>
        private void LoadSelectLinesDataGridData()
        {
            this.IsProcessing = true;

            //before bind with the serach result, must do this to reset the data grid properly
            this.selectLinesDataGrid.ItemsSource = null;
            // Rebinding to the field is needed because Search assigns a new collection instance;
            // the grid would otherwise keep showing the old one.
            this.selectLinesDataGrid.ItemsSource = _purchaseOrderReceivingQueryCollection;

            SetupSelectLinesDataGrid();

            this.IsProcessing = false;
        }

        /// <summary>
        /// Setup selectLinesDataGrid
        /// </summary>
        private void SetupSelectLinesDataGrid()
        {
            // Columns are cleared and rebuilt on every bind, with Insert at a running index, so
            // the order below is the grid's column order.
            this.selectLinesDataGrid.Columns.Clear();
            int columnIndex = 0;

            // Only Receive, QuantityToReceive and LotNumber are editable; every other column is
            // read-only.
            LorraniaDataGridCheckBoxColumn columnReceive = new LorraniaDataGridCheckBoxColumn();
            columnReceive.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Receive"));
            columnReceive.Binding = new System.Windows.Data.Binding("Receive");
            columnReceive.ColumnMode = ColumnMode.Editable;
            columnReceive.Width = DataGridLength.Auto;
            this.selectLinesDataGrid.Columns.Insert(columnIndex, columnReceive);
            columnIndex++;

            LorraniaDataGridQuantityColumn columnQuantityToReceive = new LorraniaDataGridQuantityColumn();
            columnQuantityToReceive.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "QuantityToReceiveShort"));
            columnQuantityToReceive.Binding = new System.Windows.Data.Binding("QuantityToReceive");
            columnQuantityToReceive.ColumnMode = ColumnMode.Editable;
            columnQuantityToReceive.Width = DataGridLength.Auto;
            this.selectLinesDataGrid.Columns.Insert(columnIndex, columnQuantityToReceive);
            columnIndex++;

            LorraniaDataGridTextColumn columnLotNumber = new LorraniaDataGridTextColumn();
            columnLotNumber.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "LotNumber"));
            columnLotNumber.Binding = new System.Windows.Data.Binding("LotNumber");
            columnLotNumber.ColumnMode = ColumnMode.Editable;
            columnLotNumber.Width = DataGridLength.Auto;
            this.selectLinesDataGrid.Columns.Insert(columnIndex, columnLotNumber);
            columnIndex++;

            LorraniaDataGridTextColumn columnPartNumber = new LorraniaDataGridTextColumn();
            columnPartNumber.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            // The part number column binds PartNumberExtend, not a field named PartNumber.
            columnPartNumber.Binding = new System.Windows.Data.Binding("PartNumberExtend");
            columnPartNumber.ColumnMode = ColumnMode.ReadOnly;
            columnPartNumber.Width = DataGridLength.Auto;
            this.selectLinesDataGrid.Columns.Insert(columnIndex, columnPartNumber);
            columnIndex++;

            LorraniaDataGridTextColumn columnDescription = new LorraniaDataGridTextColumn();
            columnDescription.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Description"));
            columnDescription.Binding = new System.Windows.Data.Binding("Description");
            columnDescription.ColumnMode = ColumnMode.ReadOnly;
            columnDescription.Width = DataGridLength.Auto;
            this.selectLinesDataGrid.Columns.Insert(columnIndex, columnDescription);
            columnIndex++;

            LorraniaDataGridQuantityColumn columnQuantityOrder = new LorraniaDataGridQuantityColumn();
            columnQuantityOrder.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "QuantityOrderedShort"));
            columnQuantityOrder.Binding = new System.Windows.Data.Binding("QuantityOrdered");
            columnQuantityOrder.ColumnMode = ColumnMode.ReadOnly;
            columnQuantityOrder.Width = DataGridLength.Auto;
            this.selectLinesDataGrid.Columns.Insert(columnIndex, columnQuantityOrder);
            columnIndex++;

            LorraniaDataGridQuantityColumn columnQuantityReceived = new LorraniaDataGridQuantityColumn();
            columnQuantityReceived.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "QuantityReceivedShort"));
            columnQuantityReceived.Binding = new System.Windows.Data.Binding("QuantityReceived");
            columnQuantityReceived.ColumnMode = ColumnMode.ReadOnly;
            columnQuantityReceived.Width = DataGridLength.Auto;
            this.selectLinesDataGrid.Columns.Insert(columnIndex, columnQuantityReceived);
            columnIndex++;

            LorraniaDataGridCurrencyColumn columnPrice = new LorraniaDataGridCurrencyColumn();
            columnPrice.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Price"));
            columnPrice.Binding = new System.Windows.Data.Binding("Price");
            columnPrice.ColumnMode = ColumnMode.ReadOnly;
            columnPrice.Width = DataGridLength.Auto;
            this.selectLinesDataGrid.Columns.Insert(columnIndex, columnPrice);
            columnIndex++;

            LorraniaDataGridTextColumn columnPONumber = new LorraniaDataGridTextColumn();
            columnPONumber.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumber"));
            columnPONumber.Binding = new System.Windows.Data.Binding("PurchaseOrderNumber");
            columnPONumber.ColumnMode = ColumnMode.ReadOnly;
            columnPONumber.Width = DataGridLength.Auto;
            this.selectLinesDataGrid.Columns.Insert(columnIndex, columnPONumber);
            columnIndex++;

            LorraniaDataGridDateColumn columnRequiredDate = new LorraniaDataGridDateColumn();
            columnRequiredDate.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "RequiredDate"));
            columnRequiredDate.ColumnMode = ColumnMode.ReadOnly;
            columnRequiredDate.Binding = new System.Windows.Data.Binding("RequiredDate");
            columnRequiredDate.ColumnMode = ColumnMode.ReadOnly;
            columnRequiredDate.Width = DataGridLength.Auto;
            this.selectLinesDataGrid.Columns.Insert(columnIndex, columnRequiredDate);
            columnIndex++;

            LorraniaDataGridTextColumn columnRevision = new LorraniaDataGridTextColumn();
            columnRevision.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            columnRevision.ColumnMode = ColumnMode.ReadOnly;
            columnRevision.Binding = new System.Windows.Data.Binding("Revision");
            columnRevision.ColumnMode = ColumnMode.ReadOnly;
            columnRevision.Width = DataGridLength.Auto;
            this.selectLinesDataGrid.Columns.Insert(columnIndex, columnRevision);
            columnIndex++;

            // User preferences are applied after the columns are rebuilt, so they act on the fresh
            // column set each time.
            this.selectLinesDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Validate save data before saving. (return if validation success or not)
        /// </summary>
        /// <returns>true or false</returns>
        protected override bool ValidateSaveData()
        {
            // Same rule as ValidateSearchData: an item-number lookup (index 0) needs a supplier. A
            // purchase order lookup can save without one.
            if (this.searchByComboBox.SelectedIndex == 0 && _supplier == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "SupplierBlankValidationDialogMessage"));
                this.searchSupplierButton.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Save data.
        /// </summary>
        /// <returns>true or false</returns>
        protected override bool SaveData()
        {
            // Returns false without any message when either manager is missing.
            if (_purchaseOrderManager == null || _purchaseOrderLineManager == null)
                return false;

            this.IsProcessing = true;
            // Only rows with Receive ticked are processed. The first pass below loads the needed
            // orders, lines and items; the second pass builds receiving lines from those loaded
            // objects.
            var purchaseOrderReceivingQuertList = _purchaseOrderReceivingQueryCollection.Where(purchaseOrderReceivingQuery1 => purchaseOrderReceivingQuery1.Receive == true).ToList();
            var purchaseOrderList = new List<PurchaseOrder>();
            var itemList = new List<Item>();

            int cnt = purchaseOrderReceivingQuertList.Count;
            for (int i = 0; i < cnt; i++)
            {
                var purchaseOrderReceivingQuery = purchaseOrderReceivingQuertList[i];

                // Rows with both a purchase order id and a line id take the order path; rows
                // without them but with an ItemId take the item path; any other row is ignored.
                if (purchaseOrderReceivingQuery.PurchaseOrderId != null && purchaseOrderReceivingQuery.PurchaseOrderLineId != null)
                {
                    Func<PurchaseOrderLine, bool> whereCondition = null;

                    Int32 tempPurchaseOrderId = purchaseOrderReceivingQuery.PurchaseOrderId.Value;
                    Int32 tempPurchaseOrderLineId = purchaseOrderReceivingQuery.PurchaseOrderLineId.Value;

                    // purchaseOrderList caches each order, so two ticked lines of the same order
                    // reuse one loaded PurchaseOrder and its line list.
                    var purchaseOrder = purchaseOrderList.Where(purchaseOrder1 => purchaseOrder1.PurchaseOrderPK == tempPurchaseOrderId).FirstOrDefault();
                    if (purchaseOrder == null)
                    {
                        purchaseOrder = _purchaseOrderManager.FindById(tempPurchaseOrderId);
                        purchaseOrderList.Add(purchaseOrder);
                    }

                    if (purchaseOrder == null)
                        continue;

                    var purchaseOrderLineList = purchaseOrder.PurchaseOrderLineList;

                    if (whereCondition == null)
                        whereCondition = purchaseOrderLine1 => purchaseOrderLine1.PurchaseOrderLinePK == tempPurchaseOrderLineId;

                    var purchaseOrderLine = purchaseOrderLineList.Where(whereCondition).FirstOrDefault();

                    //PO Line for selected item already exist. (the found is from cache)
                    if (purchaseOrderLine != null)
                        continue;

                    // A line not yet in the order's list is loaded by id, with its requirements
                    // attached; an empty collection is used when the manager returns null.
                    purchaseOrderLine = _purchaseOrderLineManager.FindById(tempPurchaseOrderLineId);

                    var purchaseOrderLineRequirementList = _purchaseOrderLineRequirementManager.FindByPurchaseOrderLineId(tempPurchaseOrderLineId);

                    if (purchaseOrderLineRequirementList != null)
                        purchaseOrderLine.PurchaseOrderLineRequirementList = new ObservableCollection<PurchaseOrderLineRequirement>(purchaseOrderLineRequirementList);
                    else
                        purchaseOrderLine.PurchaseOrderLineRequirementList = new ObservableCollection<PurchaseOrderLineRequirement>();

                    // Adding the line to the cached order lets the second pass find it through
                    // PurchaseOrderLineList.
                    purchaseOrder.AddPurchaseOrderLine(purchaseOrderLine);   
                }
                else if (purchaseOrderReceivingQuery.ItemId != null)
                {
                    // Items are cached by ItemPK, so repeated rows for one item load it only once.
                    Int32 tempItemId = purchaseOrderReceivingQuery.ItemId.Value;

                    var item = itemList.Where(item1 => item1.ItemPK == tempItemId).FirstOrDefault();
                    if (item == null)
                    {
                        item = _itemManager.FindById(tempItemId);
                        itemList.Add(item);
                    }
                }
            }

            // Line calculations default to two decimal digits and no rounding type unless the
            // current division's parameters supply them. For example, ExtendedAmountDecimalDigits
            // of 4 gives decimalDigits 4.
            SalesTaxRoundingType roundingType = null;
            int decimalDigits = 2;

            var divisionParameter = base.UserContext.CurrentDivision.DivisionParameter;

            if (divisionParameter != null)
            {
                roundingType = divisionParameter.SalesTaxRoundingType;
                if (divisionParameter.ExtendedAmountDecimalDigits != null)
                    decimalDigits = divisionParameter.ExtendedAmountDecimalDigits.Value;
            }

            // With no receiving yet, one is created from the supplier and the user context; with
            // an existing receiving, the new lines are appended to it.
            PurchaseOrderReceiving purchaseOrderReceiving = this.PurchaseOrderReceiving;

            if (purchaseOrderReceiving == null)
            {
                purchaseOrderReceiving = PurchaseOrderParameter.CreatePurchaseOrderReceiving(_supplier, base.UserContext);

                // The header is filled from the first order in purchaseOrderList, which is the
                // order of the first ticked purchase order row.
                PurchaseOrder firstPurchaseOrder = null;
                if (purchaseOrderList.Count > 0)
                    firstPurchaseOrder = purchaseOrderList[0];

                // A new receiving takes the first order's billing address, purchase order number,
                // currency, conversion value, home-currency display flag and term.
                if (purchaseOrderReceiving.IsNew)
                {
                    if (firstPurchaseOrder != null)
                    {
                        if (firstPurchaseOrder.BillingAddressFK != null)
                        {
                            purchaseOrderReceiving.BillingAddressFK = firstPurchaseOrder.BillingAddressFK;
                            var billingAddress = _addressManager.FindById(firstPurchaseOrder.BillingAddressFK.Value);
                            if (billingAddress != null)
                                PurchaseOrderParameter.CopyFromBillingAddress(purchaseOrderReceiving, billingAddress);
                        }
                        purchaseOrderReceiving.PurchaseOrderNumber = firstPurchaseOrder.PurchaseOrderNumber;

                        purchaseOrderReceiving.CurrencyCodeFK = firstPurchaseOrder.CurrencyCodeFK;
                        purchaseOrderReceiving.ConversionValue = firstPurchaseOrder.ConversionValue;
                        purchaseOrderReceiving.ShowByHomeCurrency = firstPurchaseOrder.ShowByHomeCurrency;

                        purchaseOrderReceiving.TermFK = firstPurchaseOrder.TermFK;
                    }

                    // When no billing address came from an order and a supplier is set, the
                    // supplier's first address whose type code is "001" or "003" is used.
                    if (purchaseOrderReceiving.BillingAddressFK == null && _supplier != null)
                    {
                        var addressList = _addressManager.FindByPartyId(_supplier.Id);
                        if (addressList != null && addressList.Count > 0)
                        {
                            var addressTemp = addressList.Where(r => r.AddressType.Code == "001" || r.AddressType.Code == "003").FirstOrDefault();

                            if (addressTemp != null)
                            {
                                purchaseOrderReceiving.BillingAddressFK = addressTemp.Id;
                                PurchaseOrderParameter.CopyFromBillingAddress(purchaseOrderReceiving, addressTemp);
                            }
                        }
                    }
                }
                else
                {
                    // When the created receiving is not new, only the purchase order number is
                    // filled, and only if it is still empty.
                    if (purchaseOrderReceiving.PurchaseOrderNumber == null && firstPurchaseOrder != null)
                        purchaseOrderReceiving.PurchaseOrderNumber = firstPurchaseOrder.PurchaseOrderNumber;
                }
            }

            //for each of the selected PO Line, create a PORL
            for (int i = 0; i < cnt; i++)
            {
                var purchaseOrderReceivingQuery = purchaseOrderReceivingQuertList[i];

                // A null quantity to receive becomes 0 for the receiving line.
                decimal quantity = purchaseOrderReceivingQuery.QuantityToReceive ?? 0;
                string lotNumber = purchaseOrderReceivingQuery.LotNumber;

                if (purchaseOrderReceivingQuery.PurchaseOrderId != null && purchaseOrderReceivingQuery.PurchaseOrderLineId != null)
                {
                    Func<PurchaseOrderLine, bool> whereCondition = null;

                    Int32 tempPurchaseOrderId = purchaseOrderReceivingQuery.PurchaseOrderId.Value;
                    Int32 tempPurchaseOrderLineId = purchaseOrderReceivingQuery.PurchaseOrderLineId.Value;

                    // The lookup uses the orders loaded in the first pass; rows whose order or
                    // line was not loaded are skipped here.
                    var purchaseOrder = purchaseOrderList.Where(purchaseOrder1 => purchaseOrder1.PurchaseOrderPK == tempPurchaseOrderId).FirstOrDefault();

                    if (purchaseOrder == null)
                        continue;

                    var purchaseOrderLineList = purchaseOrder.PurchaseOrderLineList;

                    if (whereCondition == null)
                        whereCondition = purchaseOrderLine1 => purchaseOrderLine1.PurchaseOrderLinePK == tempPurchaseOrderLineId;

                    var purchaseOrderLine = purchaseOrderLineList.Where(whereCondition).FirstOrDefault();

                    if (purchaseOrderLine == null)
                        continue;

                    // The receiving line is built from the order and its line, then linked to the
                    // receiving before Calculate runs with that receiving and the division
                    // settings.
                    var purchaseOrderReceivingLine = PurchaseOrderParameter.CreatePurchaseOrderReceivingLine(purchaseOrder, purchaseOrderLine, quantity, lotNumber);

                    purchaseOrderReceivingLine.PurchaseOrderReceiving = purchaseOrderReceiving;

                    purchaseOrderReceivingLine.Calculate(purchaseOrderReceiving, roundingType, decimalDigits);

                    // Each new line is marked changed before it is added to the receiving's line
                    // list.
                    purchaseOrderReceivingLine.IsChanged = true;
                    purchaseOrderReceiving.PurchaseOrderReceivingLineList.Add(purchaseOrderReceivingLine);
                }
                else if (purchaseOrderReceivingQuery.ItemId != null)
                {
                    Int32 tempItemId = purchaseOrderReceivingQuery.ItemId.Value;

                    var item = itemList.Where(item1 => item1.ItemPK == tempItemId).FirstOrDefault();
                    if (item != null)
                    {
                        var purchaseOrderReceivingLine = PurchaseOrderParameter.CreatePurchaseOrderReceivingLine(item, quantity, lotNumber);

                        purchaseOrderReceivingLine.PurchaseOrderReceiving = purchaseOrderReceiving;

                        purchaseOrderReceivingLine.Calculate(purchaseOrderReceiving, roundingType, decimalDigits);

                        purchaseOrderReceivingLine.IsChanged = true;
                        purchaseOrderReceiving.PurchaseOrderReceivingLineList.Add(purchaseOrderReceivingLine);
                    }
                }
            }

            try
            {
                // A new receiving is saved whole; for an existing one, every line in its list is
                // passed to SavePurchaseOrderReceivingLine, both the lines added above and any
                // that were already there.
                using (var transaction = new Lorrania.Persistence.LorraniaTransaction())
                {
                    //if the receiving already exists then just save its receiving lines
                    if (!purchaseOrderReceiving.IsNew)
                    {
                        cnt = purchaseOrderReceiving.PurchaseOrderReceivingLineList.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            var purchaseOrderReceivingLine1 = purchaseOrderReceiving.PurchaseOrderReceivingLineList[i];
                            PurchaseOrderParameter.SavePurchaseOrderReceivingLine(purchaseOrderReceivingLine1);
                        }
                    }
                    else
                        PurchaseOrderParameter.SavePurchaseOrderReceiving(purchaseOrderReceiving);

                    transaction.Complete();
                }
            }
            catch (Exception exp)
            {
                // On a save failure the exception text is shown, IsProcessing is cleared and false
                // is returned; WorkingData keeps its earlier value.
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "UnableSavePurchaseOrderReceivingErrorDialogMessage", exp.ToString()));
                this.IsProcessing = false;
                return false;
            }
            try
            {
                var activityLogList = new List<Lorrania.BusinessObjects.ActivityLog>();

                // A null PurchaseOrderReceiving here means the receiving was created in this call,
                // so one "063" log is written for it. One "066" log follows for each line in the
                // list.
                if (this.PurchaseOrderReceiving == null)
                {
                    var activityLog = Lorrania.Client.Log.LogActivity.CreatedBasicLog("063", string.Empty, string.Empty, string.Empty);
                    activityLog.PurchaseOrderReceivingFK = purchaseOrderReceiving.Id; 
                    
                    activityLogList.Add(activityLog);
                }

                // This counts the whole line list again, so logs cover every line of an existing
                // receiving, not only the lines added in this call.
                cnt = purchaseOrderReceiving.PurchaseOrderReceivingLineList.Count;
                for (int i = 0; i < cnt; i++)
                {
                    var purchaseOrderReceivingLine1 = purchaseOrderReceiving.PurchaseOrderReceivingLineList[i];

                    var activityLog = Lorrania.Client.Log.LogActivity.CreatedBasicLog("066", string.Empty, string.Empty, string.Empty);

                    activityLog.PurchaseOrderReceivingFK = purchaseOrderReceivingLine1.PurchaseOrderReceivingFK;
                    activityLog.PurchaseOrderReceivingLineFK = purchaseOrderReceivingLine1.Id; 

                    activityLogList.Add(activityLog);
                }
                Lorrania.Client.Log.LogActivity.SaveActivityLogs(activityLogList);
            }
            catch (Exception exp)
            {
                // The receiving has already been saved when logging fails; false is still returned
                // and WorkingData is not updated.
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", exp.ToString()));
                this.IsProcessing = false;
                return false;
            }

            // The saved receiving becomes the working data, so later opens and GetReturnData work
            // with its Id.
            this.PurchaseOrderReceiving = purchaseOrderReceiving;
            this.IsEdit = false;
            this.IsProcessing = false;

            return true;
        }

        /// <summary>
        /// Get return data from controls for closing.
        /// </summary>
        /// <param name="workingData"></param>
        /// <returns></returns>
        protected override Lorrania.BusinessObjects.BusinessEntityBase GetReturnData(Lorrania.BusinessObjects.BusinessEntityBase workingData)
        {
            // The caller gets a fresh copy of the saved receiving, reloaded by Id. The result is
            // null when the manager is missing or the data is not a receiving.
            PurchaseOrderReceiving returnBusinessEntityBase = null;

            if (_purchaseOrderReceivingManager != null)
            {
                PurchaseOrderReceiving purchaseOrderReceiving = workingData as PurchaseOrderReceiving;
                if (purchaseOrderReceiving != null)
                    returnBusinessEntityBase = _purchaseOrderReceivingManager.FindById(purchaseOrderReceiving.Id);
            }

            return returnBusinessEntityBase;
        }

        #endregion

        #region Event Handlers

        #region Event Handlers(SupplierTextBox)

        /// <summary>
        /// SupplierTextBox_Erased.
        /// </summary>
        private void SupplierTextBox_Erased(object sender, RoutedEventArgs e)
        {
            // Erasing clears both the supplier and its text, so an item-number search then fails
            // ValidateSearchData until a supplier is chosen again.
            this.IsProcessing = true;
            _supplier = null;
            this.supplierTextBox.Text = string.Empty;
            this.IsProcessing = false;
        }

        #endregion

        #region Event Handlers(Search Supplier)

        /// <summary>
        /// SearchSupplierButton_Click.
        /// </summary>
        private void SearchSupplierButton_Click(object sender, RoutedEventArgs e)
        {
            this.SearchSupplier();
        }

        /// <summary>
        /// SearchSupplier.
        /// </summary>
        private void SearchSupplier()
        {
            // These are ref values for the party search dialog, which is filtered by the current
            // _item. Only existSupplier is read afterwards.
            Int32 searchIndex = 3;
            Int32 selectedOrderIndex = 0;
            Int32 selectedOrderDescIndex = 0;
            string searchText = string.Empty;
            Party existSupplier = null;

            Lorrania.Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref searchIndex, ref selectedOrderIndex, ref selectedOrderDescIndex, ref searchText, _item, true, ref existSupplier, PartySearchEnum.SearchByItemNumberVendor, false);

            // Only a chosen supplier changes state. ChangeEditStatus is called so the dialog
            // registers the edit; cancelling leaves the old supplier in place.
            if (existSupplier != null)
            {
                this.SetupSupplier(existSupplier);
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// SetupSupplier.
        /// </summary>
        private void SetupSupplier(Party supplier)
        {
            this.IsProcessing = true;
            // Runs under IsProcessing so any cell-change event raised meanwhile is ignored; a null
            // supplier clears the text box.
            _supplier = supplier;
            if (supplier != null)
            {
                this.supplierTextBox.Text = supplier.Name;
            }
            else
            {
                this.supplierTextBox.Text = string.Empty;
            }
            this.IsProcessing = false;
        }

        #endregion

        #region Event Handlers(Search Item)

        /// <summary>
        /// SearchValueTextBox_LostFocus.
        /// </summary>
        private void SearchValueTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // The lookup acts only when text is present. Item-number mode (index 0) resolves the
            // part number; purchase order mode (index 1) needs text that parses as a whole number.
            int lookupBy = this.searchByComboBox.SelectedIndex;

            //search based on item number
            if (lookupBy == 0)
            {
                if (_itemManager == null)
                    return;

                string partNumber = this.searchValueTextBox.Text.Trim();
                if (partNumber.Length > 0)
                {
                    // An unknown part number opens the item search dialog seeded with the typed
                    // text instead of searching. A known one becomes _item and triggers Search.
                    Item item = _itemManager.FindByPartNumber(partNumber);
                    if (item == null)
                    {
                        this.SearchItem();
                        return;
                    }
                    _item = item;
                    this.Search();
                }
            }
            else if (lookupBy == 1)
            {
                if (_purchaseOrderManager == null)
                    return;

                // Non-numeric text does nothing. A number with no matching order opens the
                // purchase order search dialog; otherwise Search runs with the current text.
                int purchaseOrderId = -1;
	            if (Int32.TryParse(this.searchValueTextBox.Text.Trim(), out purchaseOrderId))
	            {
                    var purchaseOrder = _purchaseOrderManager.FindById(purchaseOrderId);
	                if (purchaseOrder == null)
	                {
	                    this.SearchPurchaseOrder();
	                    return;
	                }
	                this.Search();
	            }
            }
        }

        /// <summary>
        /// SearchItem.
        /// </summary>
        private void SearchItem()
        {
            int searchIndex = 0;
            int selectedOrderIndex = 0;
            int selectedOrderDescIndex = 0;
            // The dialog starts from the typed text; the other ref values are only passed through.
            string searchText = this.searchValueTextBox.Text.Trim();
            bool serialized = false;
            bool singleInstance = false;
            Item item = null;
            Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchIndex, ref selectedOrderIndex, ref selectedOrderDescIndex, ref searchText, ref serialized, ref item, ref singleInstance, false);

            if (item != null)
            {
                this.searchValueTextBox.Text = item.PartNumber;
                // The chosen item is reloaded by Id before it becomes _item; the search box shows
                // its part number.
                item = _itemManager.FindById(item.Id);
                _item = item;
                this.Search();
            }
        }

        /// <summary>
        /// SearchPurchaseOrder.
        /// </summary>
        private void SearchPurchaseOrder()
        {
            PurchaseOrder purchaseOrder = null;

            // A chosen order's PurchaseOrderNumber replaces the search text before Search runs;
            // cancelling changes nothing.
            Lorrania.Client.UIManager.UIManager.ShowPurchaseOrderAdvanceSearchDialog(ref purchaseOrder);

            if (purchaseOrder != null)
            {
                this.searchValueTextBox.Text = purchaseOrder.PurchaseOrderNumber.ToString();
                this.Search();
            }
        }

        /// <summary>
        /// SearchItemButton_Click.
        /// </summary>
        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            // Item-number mode opens the item dialog; every other index opens the purchase order
            // dialog.
            int lookupBy = this.searchByComboBox.SelectedIndex;

            //search based on item number
            if (lookupBy == 0)
            {
                this.SearchItem();
            }
            else
            {
                this.SearchPurchaseOrder();
            }
        }

        #endregion

        #region Event Handlers(Search)

        /// <summary>
        /// SearchButton_Click.
        /// </summary>
        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            this.Search();
        }

        /// <summary>
        /// Search based on selection
        /// </summary>
        private void Search()
        {
            // Returns silently when validation fails or the query manager is missing, leaving the
            // current rows in the grid.
            if (!this.ValidateSearchData() || _purchaseOrderReceivingQueryManager==null)
                return;

            var searchCriteria = new Lorrania.Persistence.QueryParameters.PurchaseOrderReceivingQuerySearchCriteria();

            searchCriteria.Division = base.UserContext.CurrentDivision;
            searchCriteria.Supplier = _supplier;

            // With nothing selected, the search falls back to item-number lookup.
            if (this.searchByComboBox.SelectedValue != null)
                searchCriteria.SearchBy = (PurchaseOrderReceivingDictionary.PurchaseOrderReceivingLookupByEnum)this.searchByComboBox.SelectedValue;
            else
                searchCriteria.SearchBy = PurchaseOrderReceivingDictionary.PurchaseOrderReceivingLookupByEnum.ByItemNumber;

            searchCriteria.SearchValue = this.searchValueTextBox.Text;

            // For a purchase order search, the text is parsed as a whole number; text that does
            // not parse, or parses to 0, skips the status check.
            if (searchCriteria.SearchBy == PurchaseOrderReceivingDictionary.PurchaseOrderReceivingLookupByEnum.ByPOID && searchCriteria.SearchValue != null)
            {
                int purhcaseOrderId = 0;
                Int32.TryParse(searchCriteria.SearchValue.ToString(), out purhcaseOrderId);

                if (purhcaseOrderId != 0)
                {
                    var purchaseOrder = _purchaseOrderManager.FindById(purhcaseOrderId);
                    // When the order's status code is "003", the user is asked to confirm;
                    // accepting sets ShowClosed on the criteria, and declining searches without
                    // it.
                    if (purchaseOrder != null && purchaseOrder.PurchaseOrderStatus.Code == "003")
                    {
                        if (Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "POIsAlreadyClosed")))
                            searchCriteria.ShowClosed = true;
                    }
                }
            }

            this.IsProcessing = true;

            // A null result from the query manager ends up as an empty collection, so later code
            // can always read Count.
            _purchaseOrderReceivingQueryCollection = null;
            var purchaseOrderReceivingQuertList = _purchaseOrderReceivingQueryManager.FindByCriteria(searchCriteria);

            if (purchaseOrderReceivingQuertList != null)
                _purchaseOrderReceivingQueryCollection = new ObservableCollection<PurchaseOrderReceivingQuery>(purchaseOrderReceivingQuertList);

            if (_purchaseOrderReceivingQueryCollection == null)
                _purchaseOrderReceivingQueryCollection = new ObservableCollection<PurchaseOrderReceivingQuery>();
            

            // In purchase order mode, the supplier is taken from the first returned row's
            // SupplierId and loaded through the party manager; rows without a SupplierId leave
            // _supplier unchanged.
            if (this.searchByComboBox.SelectedIndex == 1 && _purchaseOrderReceivingQueryCollection.Count > 0)
            {
                var purchaseOrderReceivingQuery = _purchaseOrderReceivingQueryCollection[0];

                int supplierId = -1;
                if (purchaseOrderReceivingQuery.SupplierId != null)
                {
                    supplierId = purchaseOrderReceivingQuery.SupplierId.Value;
                }

                if (supplierId != -1 && _partyManager != null)
                {
                    var supplier = _partyManager.FindById(supplierId);
                    this.SetupSupplier(supplier);
                }
            }

            this.IsProcessing = false;

            // Rebinding here shows the new collection instance and rebuilds the columns.
            this.LoadSelectLinesDataGridData();
        }

        /// <summary>
        /// Validate search data before searching. (return if validation success or not)
        /// </summary>
        /// <returns>true or false</returns>
        protected virtual bool ValidateSearchData()
        {
            // Item-number searches (index 0) need a supplier; the method is virtual, so a subclass
            // can change the rule.
            if (this.searchByComboBox.SelectedIndex == 0 && _supplier == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "SupplierBlankValidationDialogMessage"));
                this.searchSupplierButton.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// ResetSearchButton_Click.
        /// </summary>
        private void ResetSearchButton_Click(object sender, RoutedEventArgs e)
        {
            this.ResetSearch();
        }

        /// <summary>
        /// SelectLinesDataGrid_CellValueChanged.
        /// </summary>
        private void SelectLinesDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            // Returns while IsProcessing is set, so cell changes raised during this control's own
            // updates (reset, check all, row setup) are not treated as user edits.
            if (this.IsProcessing)
                return;

            LorraniaDataGridColumnHeader currentColumnHeader = null;

            // Only edits that come from a LorraniaDataGridBoundColumn with a
            // LorraniaDataGridColumnHeader are handled; SetupForPO compares that header's text
            // with the Receive label.
            LorraniaDataGridBoundColumn bindableColumn = e.OriginalSource as LorraniaDataGridBoundColumn;
            if (bindableColumn != null)
                currentColumnHeader = bindableColumn.Header as LorraniaDataGridColumnHeader;

            if (currentColumnHeader == null)
                return;

            // IsProcessing stays set while the row is adjusted, so the property changes below do
            // not re-enter this handler.
            this.IsProcessing = true;
            var selectedPurchaseOrderReceivingQuery = this.selectLinesDataGrid.SelectedItem as PurchaseOrderReceivingQuery;

            if (selectedPurchaseOrderReceivingQuery == null)
            {
                this.IsProcessing = false;
                return;
            }

            // Rows without a purchase order id are plain item rows and get the inventory check;
            // rows with one get the ordered and received bookkeeping.
            if (selectedPurchaseOrderReceivingQuery.PurchaseOrderId == null)
            {
                this.SetupForNonePO(selectedPurchaseOrderReceivingQuery, e, currentColumnHeader);
            }
            else
            {
                this.SetupForPO(selectedPurchaseOrderReceivingQuery, e, currentColumnHeader);
            }

            this.IsProcessing = false;
        }

        /// <summary>
        /// For a plain item row, any edit outside the checkbox column rechecks the resulting stock
        /// and ticks Receive.
        /// </summary>
        private void SetupForNonePO(PurchaseOrderReceivingQuery selectedPurchaseOrderReceivingQuery, RoutedEventArgs e, LorraniaDataGridColumnHeader currentColumnHeader)
        {
            // Toggling the checkbox itself changes nothing on an item row; only quantity and lot
            // edits run the check.
            if (!e.OriginalSource.GetType().Equals(typeof(LorraniaDataGridCheckBoxColumn)))
            {
                if (selectedPurchaseOrderReceivingQuery.ItemId != null)
                {
                    var itemManager = Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IItemManager>();
                    var item = itemManager.FindById(selectedPurchaseOrderReceivingQuery.ItemId.Value);

                    // The item's inventory record is loaded separately when it did not come with
                    // the item, so QuantityOnHand can be read.
                    if (item.ItemInventory == null)
                    {
                        var itemInventoryManager = Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IItemInventoryManager>();
                        item.ItemInventory = itemInventoryManager.FindById(item.ItemInventoryFK.Value);
                    }

                    // Negative stock counts as disallowed unless the division's NegativeInventory
                    // parameter says otherwise. The -1 start means a cleared quantity is also
                    // treated as negative.
                    bool? negativeInventory = false;
                    decimal quantity = -1;

                    if (base.UserContext.CurrentDivision != null && base.UserContext.CurrentDivision.DivisionParameter != null)
                    {
                        if (base.UserContext.CurrentDivision.DivisionParameter.NegativeInventory != null)
                            negativeInventory = base.UserContext.CurrentDivision.DivisionParameter.NegativeInventory;
                    }

                    // The resulting stock is on-hand plus the quantity to receive. For example, 5
                    // on hand and -8 to receive gives -3; when negative stock is not allowed, a
                    // warning shows and the quantity becomes 0.
                    if (selectedPurchaseOrderReceivingQuery.QuantityToReceive != null)
                        quantity = item.ItemInventory.QuantityOnHand.Value + selectedPurchaseOrderReceivingQuery.QuantityToReceive.Value;

                    if (quantity < 0 && negativeInventory == false)
                    {
                        Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingLineMaintenance", "NegativeInventoryReceived"));
                        selectedPurchaseOrderReceivingQuery.QuantityToReceive = 0;
                    }      

                    // Any such edit on an item row ticks Receive, including one whose quantity was
                    // just reset to 0.
                    selectedPurchaseOrderReceivingQuery.Receive = true;
                }
            }
        }

        /// <summary>
        /// Keeps Receive, QuantityToReceive and the shown QuantityReceived consistent for a
        /// purchase order row, then may show the order's notify comment once.
        /// </summary>
        private void SetupForPO(PurchaseOrderReceivingQuery selectedPurchaseOrderReceivingQuery, RoutedEventArgs e, LorraniaDataGridColumnHeader currentColumnHeader)
        {
            // Missing ordered and previously received quantities count as 0 in the arithmetic
            // below.
            bool bolReceive = false;

            decimal quantityOrdered = (selectedPurchaseOrderReceivingQuery.QuantityOrdered ?? 0);
            decimal orginalQuantityReceived = (selectedPurchaseOrderReceivingQuery.OriginalQuantityReceived ?? 0);

            // Toggling the checkbox uses its new value directly; other edits may tick Receive
            // first.
            if (e.OriginalSource.GetType().Equals(typeof(LorraniaDataGridCheckBoxColumn)))
            {
                bolReceive = selectedPurchaseOrderReceivingQuery.Receive;
            }
            else
            {
                // A quantity edit ticks Receive only when the quantity is below the ordered
                // amount. With 10 ordered, entering 3 ticks it; entering 10 or more leaves Receive
                // as it was, and on an unticked row the quantity is then cleared.
                if (selectedPurchaseOrderReceivingQuery.QuantityToReceive != null)
                {
                    if ((quantityOrdered - selectedPurchaseOrderReceivingQuery.QuantityToReceive.Value) > 0)
                        selectedPurchaseOrderReceivingQuery.Receive = true;
                }
                bolReceive = selectedPurchaseOrderReceivingQuery.Receive;
            }

            decimal adjustQuantity = 0;

            // With Receive ticked, the adjustment is the typed quantity. When no quantity is set
            // and the edited column is the Receive column, it is the outstanding remainder: 10
            // ordered with 4 received gives 6.
            if (bolReceive == true)
            {
                if (selectedPurchaseOrderReceivingQuery.QuantityToReceive == null)
                {
                    string columnHeader = currentColumnHeader.Content.ToString();
                    if (columnHeader == Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Receive"))
                        adjustQuantity = quantityOrdered - orginalQuantityReceived;

                }
                else
                {
                    adjustQuantity = selectedPurchaseOrderReceivingQuery.QuantityToReceive.Value;
                }

                // The total received may not drop below zero. With 4 already received, a quantity
                // of -5 shows an error and the adjustment becomes 0.
                if (orginalQuantityReceived + adjustQuantity < 0)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "QuantityReceiveLessThanZeroValidationDialogMessage"));
                    adjustQuantity = 0;
                }
            }

            // An unticked row loses its quantity to receive. Its shown QuantityReceived then falls
            // back to the original received amount, because the adjustment stays 0.
            if (bolReceive == true)
                selectedPurchaseOrderReceivingQuery.QuantityToReceive = adjustQuantity;
            else
                selectedPurchaseOrderReceivingQuery.QuantityToReceive = null;

            // The displayed received total is the original plus the adjustment. For example, 4
            // received plus 6 to receive shows 10.
            orginalQuantityReceived += adjustQuantity;
            selectedPurchaseOrderReceivingQuery.QuantityReceived = orginalQuantityReceived;

            //for popup
            var po = _purchaseOrderManager.FindById(selectedPurchaseOrderReceivingQuery.PurchaseOrderId.Value);

            // The order is loaded on every edit of a purchase order row; the comment shows only if
            // a popup is still armed for this selection and PopupNotifyComment has a value.
            if (_showPopup && po != null && po.PopupNotifyComment != null)
            {
                // The popup needs PopupNotifyComment true and a NotifyComment other than empty.
                // Showing it disarms the flag until SelectionChanged sets it again.
                if (po.PopupNotifyComment.Value && po.NotifyComment != string.Empty)
                {
                    Lorrania.Client.UIManager.UIManager.ShowNotifyPopupCommentBoxPopup(po.NotifyComment);
                    _showPopup = false;
                }
            }
        }

        #endregion

        #region Event Handlers(Check All)

        /// <summary>
        /// CheckAllButton_Click.
        /// </summary>
        private void CheckAllButton_Click(object sender, RoutedEventArgs e)
        {
            this.CheckAll();
        }

        /// <summary>
        /// CheckAll.
        /// </summary>
        private void CheckAll()
        {
            this.IsProcessing = true;
            // Each row is ticked with its whole QuantityOrdered, e.g. 10 for a line with 10
            // ordered, whatever was received before. IsProcessing blocks the cell-change handler,
            // so QuantityReceived is not recomputed.
            int cnt = _purchaseOrderReceivingQueryCollection.Count;
            for (int i = 0; i < cnt; i++)
            {
                var purchaseOrderReceivingQuery = _purchaseOrderReceivingQueryCollection[i];
                purchaseOrderReceivingQuery.Receive = true;
                purchaseOrderReceivingQuery.QuantityToReceive = purchaseOrderReceivingQuery.QuantityOrdered;
            }
            this.IsProcessing = false;
        }

        #endregion

        #region Event Handlers(Uncheck All)

        /// <summary>
        /// UncheckAllButton_Click.
        /// </summary>
        private void UncheckAllButton_Click(object sender, RoutedEventArgs e)
        {
            this.UncheckAll();
        }

        /// <summary>
        /// UncheckAll.
        /// </summary>
        private void UncheckAll()
        {
            this.IsProcessing = true;

            // Each row is unticked and its quantity cleared under IsProcessing, so SaveData then
            // skips every row; the shown QuantityReceived values are left as they were.
            int cnt = _purchaseOrderReceivingQueryCollection.Count;
            for (int i = 0; i < cnt; i++)
            {
                var purchaseOrderReceivingQuery = _purchaseOrderReceivingQueryCollection[i];
                purchaseOrderReceivingQuery.Receive = false;
                purchaseOrderReceivingQuery.QuantityToReceive = null;
            }
            this.IsProcessing = false;
        }

        #endregion

        private void SelectLinesDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Arms the notify-comment popup so the next edit on a purchase order row can show that
            // order's comment once.
            _showPopup = true;
        }

        #endregion




    }
}
