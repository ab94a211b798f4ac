using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;

using Lorrania.Client.Util;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.UIManager;
using Lorrania.Client.Log;
using Lorrania.Persistence;
using Lorrania.Services.Cache;
using Lorrania.SalesOrders.Util;
using Lorrania.SalesOrders.UIManager;
using Lorrania.Resources;

namespace Lorrania.SalesOrders
{
    public partial class SalesOrderLineWindow : LorraniaMaintenanceDialogUserControl
    {
        #region Services

        private Lorrania.Services.Maintenance.Service.IAddressManager _addressManager = null;
        private Lorrania.Services.Maintenance.Service.IItemInventoryLocationManager _itemInventoryLocationManager = null;
        private Lorrania.Services.Maintenance.Service.IItemKitManager _itemKitManager = null;
        private Lorrania.Services.Maintenance.Service.IItemManager _itemManager = null;
        private Lorrania.Services.Maintenance.Service.IKitManager _kitManager = null;
        private Lorrania.Services.Maintenance.Service.IQualityControlManager _qualityControlManager = null;
        private Lorrania.Services.SalesOrders.Service.ISalesOrderLineItemInventoryLocationManager _salesOrderLineItemInventoryLocationManager = null;
        private Lorrania.Services.SalesOrders.Service.ISalesOrderLineLotManager _salesOrderLineLotManager = null;
        private Lorrania.Services.SalesOrders.Service.ISalesOrderLineManager _salesOrderLineManager = null;

        #endregion

        /// <summary>
        /// The current SalesOrderLine
        /// </summary>
        private SalesOrderLine SalesOrderLine
        {
            get { return base.WorkingData as SalesOrderLine; }
            set { base.WorkingData = value; }
        }

        /// <summary>
        /// The current SalesOrder
        /// </summary>
        private SalesOrder _salesOrder = null;
        /// <summary>
        /// The current SalesOrderLineItemType
        /// </summary>
        private SalesOrderLineItemType _salesOrderLineItemType = null;
        /// <summary>
        /// The current FileMode
        /// </summary>
        private FileMode _mode;
        /// <summary>
        /// The current Item
        /// </summary>
        private Item _item = null;
        /// <summary>
        /// The original item
        /// </summary>
        private Item _originalItem = null;
        /// <summary>
        /// The original SalesOrderStatus
        /// </summary>
        private SalesOrderStatus _originalLineStatus = null;
        /// <summary>
        /// The sales order permissions
        /// </summary>
        private SalesOrderPermissions _salesOrderPermissions = null; 
        /// <summary>
        /// The current SalesOrderLineLot
        /// </summary>
        private SalesOrderLineLot _salesOrderLineLot = null;
        /// <summary>
        /// Locally stored activity logs
        /// </summary>
        private List<ActivityLog> _activityLogs = null;
        /// <summary>
        /// Flag if is RMA
        /// </summary>
        private bool _isRMA = false;
        /// <summary>
        /// Local stored exploded lines
        /// </summary>
        private List<SalesOrderLine> _explodedLines = new List<SalesOrderLine>();
        /// <summary>
        /// The original price
        /// </summary>
        private decimal _originalPrice;
        /// <summary>
        /// Stores the original revision
        /// </summary>
        private string _originalRevision = string.Empty;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the SalesOrderLineWindow class with the specified sales order line.
        /// </summary>
        /// <param name="salesOrderLine">the sales order line</param>
        public SalesOrderLineWindow(SalesOrderLine salesOrderLine
            , SalesOrder salesOrder
            , SalesOrderLineItemType salesOrderLineItemType
            , FileMode mode
            , SalesOrderPermissions permissions
            , ref List<ActivityLog> logs, bool isRMA)
        {
            // Assign the current sales order line
            base.EditData = salesOrderLine;
            // Assign the currrent sales order
            _salesOrder = salesOrder;
            // Assign the current SalesOrderLineItemType
            _salesOrderLineItemType = salesOrderLineItemType;
            // Assign the isRMA
            _isRMA = isRMA;
            // Assign the current file mode
            _mode = mode;
            // Assign the permissions
            _salesOrderPermissions = permissions;
            // Pass the activity logs reference
            _activityLogs = logs;
            // Assign the maintenance module code to enable the Audit Logs
            base.MaintenanceModuleCode = "029";
            // Assign the maintenance module security code to enable the privileges
            base.MaintenanceModulePermissionCode = "029001";
            // Initialize the UI
            InitializeComponent();
        }

        #endregion

        #region Methods

        #region Clear binding

        /// <summary>
        /// Clears the data binding from UI.
        /// </summary>
        protected void ClearBinding()
        {
            BindingOperations.ClearBinding(customerTextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(lineRefereneceTextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(statusComboBox, LorraniaComboBox.SelectedItemProperty);
            BindingOperations.ClearBinding(jobNumberTextBox, LorraniaIntegerTextBox.ValueProperty);
            BindingOperations.ClearBinding(itemTypeTextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(quoteNumberTextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(shippingAddressComboBox, LorraniaMultiColumnComboBox.SelectedItemProperty);
            BindingOperations.ClearBinding(createDateTextBox, LorraniaDateTextBox.ValueProperty);
            BindingOperations.ClearBinding(generalLedgerComboBox, LorraniaMultiColumnComboBox.SelectedItemProperty);
            BindingOperations.ClearBinding(closeDateTextBox, LorraniaDateTextBox.ValueProperty);
            BindingOperations.ClearBinding(nonCommissionableCheckBox, LorraniaCheckBox.IsCheckedProperty);
            BindingOperations.ClearBinding(descriptionTextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(customDescriptionTextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(revisionTextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(stockLengthTextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(stockWidthTextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(stockThicknessTextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(unitOfMessureComboBox, LorraniaComboBox.SelectedItemProperty);
            BindingOperations.ClearBinding(vendorUnitTextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(priorityTextBox, LorraniaIntegerTextBox.ValueProperty);
            BindingOperations.ClearBinding(expeditorTextBox, LorraniaIntegerTextBox.ValueProperty);
            BindingOperations.ClearBinding(priceTextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(msrpTextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(costTextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(markupPercentageTextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(salesTax1TextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(salesTax2TextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(salesTax3TextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(salesTax4TextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(salesTaxType1TextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(salesTaxType2TextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(salesTaxType3TextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(salesTaxType4TextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(salesTaxPercentage1TextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(salesTaxPercentage2TextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(salesTaxPercentage3TextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(salesTaxPercentage4TextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(quantityOrdered2TextBox, LorraniaDecimalTextBox.TextProperty);
            BindingOperations.ClearBinding(openAmountTextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(quantityShippedTextBox, LorraniaDecimalTextBox.TextProperty);
            BindingOperations.ClearBinding(extendedAmountTextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(releasedQuantityTextBox, LorraniaDecimalTextBox.TextProperty);
            BindingOperations.ClearBinding(shippedAmountTextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(weightTextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(extendedWeightTextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(blanketOrderQuantityTextBox, LorraniaDecimalTextBox.ValueProperty);
            BindingOperations.ClearBinding(blanketOrderCheckBox, LorraniaCheckBox.IsCheckedProperty);
            BindingOperations.ClearBinding(purchaseOrderReceivedCheckBox, LorraniaCheckBox.IsCheckedProperty);
            BindingOperations.ClearBinding(timeAndMaterialJobCheckBox, LorraniaCheckBox.IsCheckedProperty);
            BindingOperations.ClearBinding(readyToShipCheckBox, LorraniaCheckBox.IsCheckedProperty);
            BindingOperations.ClearBinding(userDefinedCheckBox, LorraniaCheckBox.IsCheckedProperty);
            BindingOperations.ClearBinding(lotPriceCheckBox, LorraniaCheckBox.IsCheckedProperty);
            BindingOperations.ClearBinding(newOrderCheckBox, LorraniaCheckBox.IsCheckedProperty);
            BindingOperations.ClearBinding(shipOnEveryShipmentOneItemCheckBox, LorraniaCheckBox.IsCheckedProperty);
            BindingOperations.ClearBinding(shipOnFirstSalesOrderShipmentOnlyCheckBox, LorraniaCheckBox.IsCheckedProperty);
            BindingOperations.ClearBinding(hardwareCertificationsComboBox, LorraniaComboBox.SelectedValueProperty);
            BindingOperations.ClearBinding(materialCertificationsComboBox, LorraniaComboBox.SelectedValueProperty);
            BindingOperations.ClearBinding(outsideProcessingCertificationComboBox, LorraniaComboBox.SelectedValueProperty);
            BindingOperations.ClearBinding(certificationOfPerformanceRequiredCheckBox, LorraniaCheckBox.IsCheckedProperty);
            BindingOperations.ClearBinding(hardwareApprovedSupplierRequiredCheckBox, LorraniaCheckBox.IsCheckedProperty);
            BindingOperations.ClearBinding(materialApprovedSupplierRequiredCheckBox, LorraniaCheckBox.IsCheckedProperty);
            BindingOperations.ClearBinding(outsideProcessingCertificationCheckBox, LorraniaCheckBox.IsCheckedProperty);
            BindingOperations.ClearBinding(requiredSourceCheckBox, LorraniaCheckBox.IsCheckedProperty);
            BindingOperations.ClearBinding(shippingNotesTextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(manufacturingNotesTextBox, LorraniaTextBox.TextProperty);
            BindingOperations.ClearBinding(commentsTextBox, LorraniaTextBox.TextProperty);
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Initializes the UI components.
        /// </summary>
        public override void Initialize()
        {
            // Get the current services
            _addressManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IAddressManager>();
            _kitManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IKitManager>();
            _itemInventoryLocationManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IItemInventoryLocationManager>();
            _itemKitManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IItemKitManager>();
            _itemManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IItemManager>();
            _qualityControlManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IQualityControlManager>();
            _salesOrderLineItemInventoryLocationManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.SalesOrders.Service.ISalesOrderLineItemInventoryLocationManager>();
            _salesOrderLineLotManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.SalesOrders.Service.ISalesOrderLineLotManager>();
            _salesOrderLineManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.SalesOrders.Service.ISalesOrderLineManager>();
            // Initialize
            base.Initialize();
        }

        #endregion

        #region Control data

        /// <summary>
        /// Creates the action list.
        /// </summary>
        protected override List<System.Action> CreateActionList()
        {
            return new List<System.Action>()
            {
                delegate
                {
                    _kitManager.CompileFunction("FindBySalesOrderLineId");
                }
                , delegate
                {
                    _addressManager.CompileFunction("FindShippingAddressByPartyId");
                }
                , delegate
                {
                    _itemInventoryLocationManager.CompileFunction("FindDefaultByItemId");
                }
                , delegate
                {
                    _salesOrderLineItemInventoryLocationManager.CompileFunction("FindBySalesOrderLineId");
                }
            };
        }

        /// <summary>
        /// Loads the controls data.
        /// </summary>
        protected override void LoadControlsData()
        {
            // Load the general ledger combobox
            LoadGeneralLedgerComboBoxData();
            // Load the shipping address combobox
            LoadShippingAddressComboBoxData();
            // Load the status combobox
            LoadSalesOrderLineStatusComboBoxData();
            // Load the unit of messure combobox
            LoadUnitOfMessureComboBoxData();
            // Load the certification comboboxes data
            LoadCertificationComboBoxesData();
            // Load the source data comboboxes
            base.LoadControlsData();
        }

        #region General ledger account

        /// <summary>
        /// Loads the general ledger account combobox data.
        /// </summary>
        private void LoadGeneralLedgerComboBoxData()
        {
            // Set to processing
            base.IsProcessing = true;
            // Load the datasource
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(CachedData.GeneralLedgerAccountFromCurrentDivisionList
                                                                                            , new ComboBox[] { this.generalLedgerComboBox });
            // Sorted by account number
            generalLedgerComboBox.Sort("AccountNumber", ListSortDirection.Ascending);
            // Change the display member as account number and description
            this.generalLedgerComboBox.DisplayMemberPath = "AccountNumberAndDescription";
            // Setup the general ledger combobox
            SetupGeneralLedgerComboBox();
            // Set to processing
            base.IsProcessing = false;
        }

        /// <summary>
        /// Setups the general ledger account combobox.
        /// </summary>
        private void SetupGeneralLedgerComboBox()
        {
            // Clear the columns
            this.generalLedgerComboBox.Columns.Clear();
            // Setup the index
            int columnIndex = 0;
            // Setup the account number column
            LorraniaDataGridTextColumn col01 = new LorraniaDataGridTextColumn();
            col01.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            col01.ColumnMode = ColumnMode.Standard;
            col01.Binding = new Binding("AccountNumber");
            col01.Width = DataGridLength.Auto;
            this.generalLedgerComboBox.Columns.Insert(columnIndex, col01);
            columnIndex++;
            // Setup the description column
            LorraniaDataGridTextColumn col02 = new LorraniaDataGridTextColumn();
            col02.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            col02.ColumnMode = ColumnMode.Standard;
            col02.Binding = new Binding("Description");
            col02.Width = DataGridLength.Auto;
            this.generalLedgerComboBox.Columns.Insert(columnIndex, col02);
            columnIndex++;
        }

        #endregion

        #region Shipping address

        /// <summary>
        /// Loads the shipping address combobox data.
        /// </summary>
        private void LoadShippingAddressComboBoxData()
        {
            // Set to processing
            base.IsProcessing = true;
            // Initialize
            ObservableCollection<Address> source = null;
            // Having sales order
            if (_salesOrder != null && _salesOrder.Customer != null)
            {
                // Load the shipping address data
                List<Address> addressList = _addressManager.FindShippingAddressByPartyId(_salesOrder.Customer.Id);
                // Ensure having data
                if (addressList != null)
                {
                    source = new ObservableCollection<Address>(addressList);
                }
            }
            // Ensure having data
            if (source == null)
            {
                source = new ObservableCollection<Address>();
            }
            // Load the datasource
            GenericUtil<Address>.LoadComboBoxCachedData(source, new ComboBox[] { shippingAddressComboBox });
            // Sorted by name
            shippingAddressComboBox.Sort("Name", ListSortDirection.Ascending);
            // Change the display member as name
            this.shippingAddressComboBox.DisplayMemberPath = "Name";
            // Set to processing
            base.IsProcessing = false;
        }

        #endregion

        #region Status

        /// <summary>
        /// Loads the sales order line status combobox data.
        /// </summary>
        private void LoadSalesOrderLineStatusComboBoxData()
        {
            // Set to processing
            base.IsProcessing = true;
            // Filter the list by the available statuses
            List<SalesOrderStatus> availableSalesOrderLineStatus = CachedData.SalesOrderStatusList
                .Where((SalesOrderStatus salesOrderStatus1) =>
                { return salesOrderStatus1.Code != "001"
                        && salesOrderStatus1.Code != "006"; })
                        .ToList();
            // Create the list to assign to the combobox
            ObservableCollection<SalesOrderStatus> source 
                = new ObservableCollection<SalesOrderStatus>(availableSalesOrderLineStatus);
            // Load the datasource
            GenericUtil<SalesOrderStatus>.LoadComboBoxCachedData(source, new ComboBox[] { statusComboBox });
            // Setup the datasource
            this.statusComboBox.DisplayMemberPath = "Description";
            // Sort the list by the description
            this.statusComboBox.Sort("Description", ListSortDirection.Ascending);
            // Set to processing
            base.IsProcessing = false;
        }

        #endregion

        #region Unit of messure

        /// <summary>
        /// Loads the unit of messure combobox data.
        /// </summary>
        private void LoadUnitOfMessureComboBoxData()
        {
            // Set to processing
            base.IsProcessing = true;
            // Load the datasource
            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, new ComboBox[] { unitOfMessureComboBox });
            // Setup the datasource
            this.unitOfMessureComboBox.DisplayMemberPath = "Name";
            // Sort the list by the name
            this.unitOfMessureComboBox.Sort("Name", ListSortDirection.Ascending);
            // Set to processing
            base.IsProcessing = false;
        }

        #endregion

        #region Certifications

        /// <summary>
        /// Loads the certification comboboxes data.
        /// </summary>
        private void LoadCertificationComboBoxesData()
        {
            // Set to processing
            base.IsProcessing = true;
            // Get the combobox list
            ComboBox[] certificationCombobox = new ComboBox[] 
                {
                    hardwareCertificationsComboBox, materialCertificationsComboBox, outsideProcessingCertificationComboBox
                };
            // Initialize
            GenericUtil<CertificationType>.LoadComboBoxCachedData(CachedData.CertificationTypeList, certificationCombobox);
            // Setup the data source for hardware
            this.hardwareCertificationsComboBox.DisplayMemberPath = "Description";
            this.hardwareCertificationsComboBox.Sort("Code", ListSortDirection.Ascending);
            // Setup the data source for material
            this.materialCertificationsComboBox.DisplayMemberPath = "Description";
            this.materialCertificationsComboBox.Sort("Code", ListSortDirection.Ascending);
            // Setup the data source for processing
            this.outsideProcessingCertificationComboBox.DisplayMemberPath = "Description";
            this.outsideProcessingCertificationComboBox.Sort("Code", ListSortDirection.Ascending);
            // Set to processing
            base.IsProcessing = false;
        }

        #endregion

        #endregion

        #region Create data

        /// <summary>
        /// Creates the data.
        /// </summary>
        protected override void CreateData()
        {
            // Create a new sales order line
            this.SalesOrderLine = SalesOrderParameter.CreateSalesOrderLine(
                _salesOrder.Customer, null, _salesOrder.SalesOrderLineList.Count + 1
                , (_isRMA == true ? "002" : "001"), UserContext);
            // Assign the current sales order line item type
            this.SalesOrderLine.SalesOrderLineItemType = _salesOrderLineItemType;
            // Setup the default flag
            this.SalesOrderLine.BlanketOrderFlag = false;
            this.SalesOrderLine.CertificationOfPerformanceRequired = false;
            this.SalesOrderLine.Exploded = false;
            this.SalesOrderLine.HardwareApprovedSupplierRequired = false;
            this.SalesOrderLine.LotPrice = false;
            this.SalesOrderLine.MaterialApprovedSupplierRequired = false;
            this.SalesOrderLine.NonCommissionable = false;
            this.SalesOrderLine.NewOrderFlag = false;
            this.SalesOrderLine.OutsideProcessingApprovedSupplierRequired = false;
            this.SalesOrderLine.PurchaseOrderReceivedFlag = false;
            this.SalesOrderLine.ReadyToShipFlag = false;
            this.SalesOrderLine.RequiresSource = false;
            this.SalesOrderLine.ShipOnEveryShipmentOneItemFlag = false;
            this.SalesOrderLine.Taxable = false;
            this.SalesOrderLine.TimeAndMaterialJob = false;
            this.SalesOrderLine.UserDefinedFlag = false;
            // Having miscellaneous sales order line item type
            if (_salesOrderLineItemType.Code == "003")
            {
                this.SalesOrderLine.NonCommissionable = true;
                this.SalesOrderLine.ShipOnFirstSalesOrderShipmentOnly = true;
            }
            else
            {
                this.SalesOrderLine.NonCommissionable = false;
                this.SalesOrderLine.ShipOnFirstSalesOrderShipmentOnly = false;
            }
        }

        #endregion

        #region Set binding

        /// <summary>
        /// Set the data binding of UI.
        /// </summary>
        protected override void SetBinding()
        {
            // Setup binding - Details 
            //   - Party - (Customer)
            customerTextBox.SetBinding(LorraniaTextBox.TextProperty, "Party.Name");
            lineRefereneceTextBox.SetBinding(LorraniaTextBox.TextProperty, "CustomerLineNumber");
            statusComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "SalesOrderStatus");
            jobNumberTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "JobNumber");
            itemTypeTextBox.SetBinding(LorraniaTextBox.TextProperty, "SalesOrderLineItemType.Description");
            quoteNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "Quote.QuoteNumber");
            shippingAddressComboBox.SetBinding(LorraniaMultiColumnComboBox.SelectedItemProperty, "Address");
            createDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "CreateDate");
            generalLedgerComboBox.SetBinding(LorraniaMultiColumnComboBox.SelectedItemProperty, "GeneralLedgerAccount");
            closeDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "CloseDate");
            nonCommissionableCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "NonCommissionable");
            // Item Detail
            descriptionTextBox.SetBinding(LorraniaTextBox.TextProperty, "Item.Description");
            customDescriptionTextBox.SetBinding(LorraniaTextBox.TextProperty, "CustomDescription");
            revisionTextBox.SetBinding(LorraniaTextBox.TextProperty, "Revision");
            stockLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockLength");
            stockWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockWidth");
            stockThicknessTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Thickness");
            unitOfMessureComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "UnitOfMeasureSet");
            vendorUnitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "VendorUnit");
            priorityTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Priority");
            expeditorTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Expeditor");
            // Pricing
            priceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Price");
            msrpTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MSRP");
            costTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Cost");
            markupPercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MarkupPercentage");
            // SalesTax
            salesTax1TextBox.SetBinding(LorraniaTextBox.TextProperty, "SalesTax1Name");
            salesTax2TextBox.SetBinding(LorraniaTextBox.TextProperty, "SalesTax2Name");
            salesTax3TextBox.SetBinding(LorraniaTextBox.TextProperty, "SalesTax3Name");
            salesTax4TextBox.SetBinding(LorraniaTextBox.TextProperty, "SalesTax4Name");
            salesTaxType1TextBox.SetBinding(LorraniaTextBox.TextProperty, "SalesTaxType1Description");
            salesTaxType2TextBox.SetBinding(LorraniaTextBox.TextProperty, "SalesTaxType2Description");
            salesTaxType3TextBox.SetBinding(LorraniaTextBox.TextProperty, "SalesTaxType3Description");
            salesTaxType4TextBox.SetBinding(LorraniaTextBox.TextProperty, "SalesTaxType4Description");
            salesTaxPercentage1TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax1Rate");
            salesTaxPercentage2TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax2Rate");
            salesTaxPercentage3TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax3Rate");
            salesTaxPercentage4TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax4Rate");
            // Amounts
            quantityOrdered2TextBox.SetBinding(LorraniaTextBox.TextProperty, "QuantityOrdered");
            openAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OpenAmount");
            quantityShippedTextBox.SetBinding(LorraniaTextBox.TextProperty, "QuantityShipped");
            extendedAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ExtendedAmount");
            releasedQuantityTextBox.SetBinding(LorraniaTextBox.TextProperty, "ReleasedQuantity");
            shippedAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ShippedAmount");
            Binding wBinding = new Binding("Weight");
            wBinding.Mode = BindingMode.OneWay;
            this.weightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, wBinding);
            Binding ewBinding = new Binding("ExtendedWeight");
            ewBinding.Mode = BindingMode.OneWay;
            this.extendedWeightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, ewBinding);
            // Miscellaneous
            blanketOrderQuantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "BlanketQuantityOrdered");
            blanketOrderCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "BlanketOrderFlag");
            purchaseOrderReceivedCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "PurchaseOrderReceivedFlag");
            timeAndMaterialJobCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "TimeAndMaterialJob");
            readyToShipCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "ReadyToShipFlag");
            userDefinedCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "UserDefinedFlag");
            lotPriceCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "LotPrice");
            newOrderCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "NewOrderFlag");
            shipOnEveryShipmentOneItemCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "ShipOnEveryShipmentOneItemFlag");
            shipOnFirstSalesOrderShipmentOnlyCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "ShipOnFirstSalesOrderShipmentOnly");
            // Certifications
            hardwareCertificationsComboBox.SetBinding(LorraniaComboBox.SelectedValueProperty, "HardwareCertification");
            materialCertificationsComboBox.SetBinding(LorraniaComboBox.SelectedValueProperty, "MaterialCertification");
            outsideProcessingCertificationComboBox.SetBinding(LorraniaComboBox.SelectedValueProperty, "OutsideProcessingCertification");
            certificationOfPerformanceRequiredCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "CertificationOfPerformanceRequired");
            hardwareApprovedSupplierRequiredCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "HardwareApprovedSupplierRequired");
            materialApprovedSupplierRequiredCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "MaterialApprovedSupplierRequired");
            outsideProcessingCertificationCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "OutsideProcessingApprovedSupplierRequired");
            requiredSourceCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "RequiresSource");
            // Notes
            shippingNotesTextBox.SetBinding(LorraniaTextBox.TextProperty, "ShippingNotes");
            manufacturingNotesTextBox.SetBinding(LorraniaTextBox.TextProperty, "ManufacturingNotes");
            commentsTextBox.SetBinding(LorraniaTextBox.TextProperty, "Notes");
            // Include all divisions as set in the division parameter
            this.ItemIncludeAllDivisions = 
                (base.UserContext.CurrentDivision.DivisionParameter != null && base.UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions == true) ? true : false;
            // Load the detail item data
            LoadItemDetail();
        }

        /// <summary>
        /// Load the DetailItem based on the current item.
        /// </summary>
        private void LoadItemDetail()
        {
            // Ensure having item to search
            if (_item != null)
            {
                this.maximumQuantityOnHandTextBox.Value = _item.MaximumQuantityOnHand.HasValue ? _item.MaximumQuantityOnHand.Value : 0;
                this.minimumQuantityOnHandTextBox.Value = _item.MinimumQuantityOrder.HasValue ? _item.MinimumQuantityOrder.Value : 0;
                this.reorderPointTextBox.Value = _item.ReorderPoint.HasValue ? _item.ReorderPoint.Value : 0;
                if (_itemInventoryLocationManager != null)
                {
                    ItemInventoryLocation itemInventoryLocation = _itemInventoryLocationManager.FindDefaultByItemId(_item.Id);
                    this.locationTextBox.Text = (itemInventoryLocation != null ? itemInventoryLocation.Location.FullLocation : string.Empty);
                }
                ItemInventory itemInventory = _item.ItemInventory;
                if (itemInventory != null)
                {
                    this.averageCostTextBox.Value = itemInventory.AverageCost.HasValue ? itemInventory.AverageCost.Value : 0;
                    this.lastCostTextBox.Value = itemInventory.LastCost.HasValue ? itemInventory.LastCost.Value : 0;
                    this.quantityDemandTextBox.Value = itemInventory.QuantityDemand.HasValue ? itemInventory.QuantityDemand.Value : 0;
                    this.quantityOnHandTextBox.Value = itemInventory.QuantityOnHand.HasValue ? itemInventory.QuantityOnHand.Value : 0;
                    this.quantityOrderedTextBox.Value = itemInventory.QuantityOrdered.HasValue ? itemInventory.QuantityOrdered.Value : 0;
                    this.quantityPullTextBox.Value = itemInventory.QuantityPull.HasValue ? itemInventory.QuantityPull.Value : 0;
                    this.quantityWorkInProcessTextBox.Value = itemInventory.QuantityWorkInProcess.HasValue ? itemInventory.QuantityWorkInProcess.Value : 0;
                    this.reservedTextBox.Value = itemInventory.QuantityReserved.HasValue ? itemInventory.QuantityReserved.Value : 0;
                    this.standardCostTextBox.Value = itemInventory.StandardCost.HasValue ? itemInventory.StandardCost.Value : 0;
                }
                else
                {
                    this.averageCostTextBox.Value = 0;
                    this.lastCostTextBox.Value = 0;
                    this.quantityOnHandTextBox.Value = 0;
                    this.quantityDemandTextBox.Value = 0;
                    this.quantityOrderedTextBox.Value = 0;
                    this.quantityWorkInProcessTextBox.Value = 0;
                    this.quantityPullTextBox.Value = 0;
                    this.reservedTextBox.Value = 0;
                    this.standardCostTextBox.Value = 0;
                }
            }
            else
            {
                this.maximumQuantityOnHandTextBox.Value = string.Empty;
                this.minimumQuantityOnHandTextBox.Value = string.Empty;
                this.reorderPointTextBox.Value = string.Empty;
                this.reservedTextBox.Value = string.Empty;
                this.locationTextBox.Text = string.Empty;
                this.averageCostTextBox.Text = string.Empty;
                this.lastCostTextBox.Text = string.Empty;
                this.quantityOnHandTextBox.Value = string.Empty;
                this.quantityDemandTextBox.Value = string.Empty;
                this.quantityOrderedTextBox.Value = string.Empty;
                this.quantityWorkInProcessTextBox.Value = string.Empty;
                this.quantityPullTextBox.Value = string.Empty;
                this.standardCostTextBox.Text = string.Empty;
            }
        }

        #endregion

        #region Control data to work

        /// <summary>
        /// Loads the controls data for create new.
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            // Clear the current item
            _item = null;

            // Load the item inventory location
            LoadItemInventoryLocationComboBoxData();
            // Load the sales order line lots data grid
            LoadSalesOrderLineLotsDataGridData();
        }

        #region Sales order line lots

        /// <summary>
        /// Loads the sales order line lots data grid data.
        /// </summary>
        private void LoadSalesOrderLineLotsDataGridData()
        {
            // Set to processing
            base.IsProcessing = true;
            // Clear the source
            this.salesOrderLineLotsDataGrid.ItemsSource = null;
            // Ensure having sales order line
            if (this.SalesOrderLine != null)
            {
                this.salesOrderLineLotsDataGrid.ItemsSource = this.SalesOrderLine.SalesOrderLineLotList;
            }
            // Setup the data grid
            SetupSalesOrderLineLotsDataGrid();
            // Set to processing
            base.IsProcessing = false;
        }

        /// <summary>
        /// Setups the sales order line lots data grid.
        /// </summary>
        private void SetupSalesOrderLineLotsDataGrid()
        {
            // Clear the columns
            this.salesOrderLineLotsDataGrid.Columns.Clear();
            // Setup the index
            int columnIndex = 0;
            // Lot status column
            LorraniaDataGridTextColumn col01 = new LorraniaDataGridTextColumn();
            col01.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotStatus"));
            col01.ColumnMode = ColumnMode.Standard;
            col01.Binding = new Binding("SalesOrderLineLotStatus.Description");
            col01.Width = DataGridLength.Auto;
            this.salesOrderLineLotsDataGrid.Columns.Insert(columnIndex, col01);
            columnIndex++;
            // Due date column
            LorraniaDataGridDateColumn col02 = new LorraniaDataGridDateColumn();
            col02.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            col02.ColumnMode = ColumnMode.Standard;
            col02.Binding = new Binding("DueDate");
            col02.Width = DataGridLength.Auto;
            this.salesOrderLineLotsDataGrid.Columns.Insert(columnIndex, col02);
            columnIndex++;
            // Promise date column
            LorraniaDataGridDateColumn col03 = new LorraniaDataGridDateColumn();
            col03.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PromiseDate"));
            col03.ColumnMode = ColumnMode.Standard;
            col03.Binding = new Binding("PromiseDate");
            col03.Width = DataGridLength.Auto;
            this.salesOrderLineLotsDataGrid.Columns.Insert(columnIndex, col03);
            columnIndex++;
            // Original due date column
            LorraniaDataGridDateColumn col04 = new LorraniaDataGridDateColumn();
            col04.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OriginalDate"));
            col04.ColumnMode = ColumnMode.Standard;
            col04.Binding = new Binding("OriginalDueDate");
            col04.Width = DataGridLength.Auto;
            this.salesOrderLineLotsDataGrid.Columns.Insert(columnIndex, col04);
            columnIndex++;
            // Work order number column
            LorraniaDataGridTextColumn col05 = new LorraniaDataGridTextColumn();
            col05.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort"));
            col05.ColumnMode = ColumnMode.Standard;
            col05.Binding = new Binding("WorkOrderNumber");
            col05.Width = DataGridLength.Auto;
            this.salesOrderLineLotsDataGrid.Columns.Insert(columnIndex, col05);
            columnIndex++;
            // Release date column
            LorraniaDataGridDateColumn col06 = new LorraniaDataGridDateColumn();
            col06.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Release"));
            col06.ColumnMode = ColumnMode.Standard;
            col06.Binding = new Binding("ReleaseDate");
            col06.Width = DataGridLength.Auto;
            this.salesOrderLineLotsDataGrid.Columns.Insert(columnIndex, col06);
            columnIndex++;
            // Quantity due column
            LorraniaDataGridQuantityColumn col07 = new LorraniaDataGridQuantityColumn();
            col07.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityDueShort"));
            col07.ColumnMode = ColumnMode.Standard;
            col07.Binding = new Binding("QuantityDue");
            col07.Width = DataGridLength.Auto;
            this.salesOrderLineLotsDataGrid.Columns.Insert(columnIndex, col07);
            columnIndex++;
            // Quantity shipped column
            LorraniaDataGridQuantityColumn col08 = new LorraniaDataGridQuantityColumn();
            col08.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityShippedShort"));
            col08.ColumnMode = ColumnMode.Standard;
            col08.Binding = new Binding("QuantityShipped");
            col08.Width = DataGridLength.Auto;
            this.salesOrderLineLotsDataGrid.Columns.Insert(columnIndex, col08);
            columnIndex++;
            // Original quantity column
            LorraniaDataGridQuantityColumn col09 = new LorraniaDataGridQuantityColumn();
            col09.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OriginalQuantity"));
            col09.ColumnMode = ColumnMode.Standard;
            col09.Binding = new Binding("OriginalQuantity");
            col09.Width = DataGridLength.Auto;
            this.salesOrderLineLotsDataGrid.Columns.Insert(columnIndex, col09);
            columnIndex++;
            // Quantity to fabricate column
            LorraniaDataGridQuantityColumn col10 = new LorraniaDataGridQuantityColumn();
            col10.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToFabricateShort"));
            col10.ColumnMode = ColumnMode.Standard;
            col10.Binding = new Binding("QuantityToFabricate");
            col10.Width = DataGridLength.Auto;
            this.salesOrderLineLotsDataGrid.Columns.Insert(columnIndex, col10);
            columnIndex++;
            // Quantity to pull column
            LorraniaDataGridQuantityColumn col11 = new LorraniaDataGridQuantityColumn();
            col11.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToPullShort"));
            col11.ColumnMode = ColumnMode.Standard;
            col11.Binding = new Binding("QuantityToPull");
            col11.Width = DataGridLength.Auto;
            this.salesOrderLineLotsDataGrid.Columns.Insert(columnIndex, col11);
            columnIndex++;
            // Notes column
            LorraniaDataGridTextColumn col12 = new LorraniaDataGridTextColumn();
            col12.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Notes"));
            col12.ColumnMode = ColumnMode.Standard;
            col12.Binding = new Binding("Notes");
            col12.Width = DataGridLength.Auto;
            this.salesOrderLineLotsDataGrid.Columns.Insert(columnIndex, col12);
            columnIndex++;
            // Setup the buttons based on the mode and privileges
            if (_mode == FileMode.CreateNew)
            {
                // Lots can only be added to lines without parent line
                bool allowAdd = this.MaintenancePermission.AddPrivilege == true && !this.SalesOrderLine.ParentSalesOrderLineFK.HasValue;
                this.salesOrderLineLotsDataGrid.ShowButtons(allowAdd, true, this.MaintenancePermission.DeletePrivilege == true);
            }
            else
            {
                this.salesOrderLineLotsDataGrid.ShowButtons(false, true, false);
            }
            // Sort by due date
            this.salesOrderLineLotsDataGrid.Sort("DueDate", ListSortDirection.Ascending);
            // Load the user preferences
            this.salesOrderLineLotsDataGrid.LoadUserPreferences();
        }

        #endregion

        #region Item inventory location

        /// <summary>
        /// Loads the item inventory location combobox data.
        /// </summary>
        private void LoadItemInventoryLocationComboBoxData()
        {
            // Set to processing
            base.IsProcessing = true;
            // Clear the source
            this.locationFromComboBox.ItemsSource = null;
            // Ensure having item
            if (_item != null)
            {
                // Ensure it is inventory able
                if (_item.Inventoriable == true)
                {
                    // Get the item inventory locations
                    List<ItemInventoryLocation> itemInventoryLocations = _itemInventoryLocationManager.FindByItemId(_item.Id);
                    // Ensure having locations
                    if (itemInventoryLocations != null)
                    {
                        // Convert to observer collection
                        ObservableCollection<ItemInventoryLocation> source = new ObservableCollection<ItemInventoryLocation>(itemInventoryLocations);
                        this.locationFromComboBox.ItemsSource = source;
                    }
                }
            }
            // Setup comboBox
            SetupItemInventoryLocationComboBox();
            // Set to processing
            base.IsProcessing = false;
        }

        /// <summary>
        /// Setups the item inventory location combobox.
        /// </summary>
        private void SetupItemInventoryLocationComboBox()
        {
            // Setup the datasource
            this.locationFromComboBox.DisplayMemberPath = "Location.Description";
            // Sort the locations
            this.locationFromComboBox.Items.SortDescriptions.Add(new SortDescription("Location.Description", ListSortDirection.Ascending));

            // Clear the columns
            this.locationFromComboBox.Columns.Clear();
            // Setup the index
            int columnIndex = 0;
            // Description column
            LorraniaDataGridTextColumn col01 = new LorraniaDataGridTextColumn();
            col01.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            col01.ColumnMode = ColumnMode.Standard;
            col01.Binding = new Binding("Location.Description");
            col01.Width = DataGridLength.Auto;
            this.locationFromComboBox.Columns.Insert(columnIndex, col01);
            columnIndex++;
            // Location type column
            LorraniaDataGridTextColumn col02 = new LorraniaDataGridTextColumn();
            col02.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LocationType"));
            col02.ColumnMode = ColumnMode.Standard;
            col02.Binding = new Binding("Location.LocationType.Description");
            col02.Width = DataGridLength.Auto;
            this.locationFromComboBox.Columns.Insert(columnIndex, col02);
            columnIndex++;
            // Quantity column
            LorraniaDataGridQuantityColumn col03 = new LorraniaDataGridQuantityColumn();
            col03.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            col03.ColumnMode = ColumnMode.Standard;
            col03.Binding = new Binding("Quantity");
            col03.Width = DataGridLength.Auto;
            this.locationFromComboBox.Columns.Insert(columnIndex, col03);
            columnIndex++;
            // Quantity reserved
            LorraniaDataGridQuantityColumn col04 = new LorraniaDataGridQuantityColumn();
            col04.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReserved"));
            col04.ColumnMode = ColumnMode.Standard;
            col04.Binding = new Binding("QuantityReserved");
            col04.Width = DataGridLength.Auto;
            this.locationFromComboBox.Columns.Insert(columnIndex, col04);
            columnIndex++;
            // Default column
            LorraniaDataGridCheckBoxColumn col05 = new LorraniaDataGridCheckBoxColumn();
            col05.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DefaultLocation"));
            col05.ColumnMode = ColumnMode.Standard;
            col05.Binding = new Binding("DefaultLocation");
            col05.Width = DataGridLength.Auto;
            this.locationFromComboBox.Columns.Insert(columnIndex, col05);
            columnIndex++;
            // Lot number column
            LorraniaDataGridTextColumn col06 = new LorraniaDataGridTextColumn();
            col06.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber"));
            col06.ColumnMode = ColumnMode.Standard;
            col06.Binding = new Binding("LotNumber");
            col06.Width = DataGridLength.Auto;
            this.locationFromComboBox.Columns.Insert(columnIndex, col06);
            columnIndex++;
        }

        #endregion

        /// <summary>
        /// Sets up the controls for create new.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // Set to processing
            base.IsProcessing = true;
            // Set the current file mode to create new file
            _mode = FileMode.CreateNew;
            // Hide/Show RMA label
            this.RMALabel.Visibility = (this._isRMA == true ? Visibility.Visible : Visibility.Hidden);
            // Set the original item to null
            _originalItem = null;
            // Set the original line status to null
            _originalLineStatus = null;
            // Reset the original price
            _originalPrice = 0;
            _originalRevision = string.Empty;
            // Set the default sales order line status
            this.statusComboBox.SelectedItem 
                = CachedData.SalesOrderStatusList
                                        .Where((SalesOrderStatus salesOrderStatus1) => { return salesOrderStatus1.Code == "002"; })
                                        .FirstOrDefault();
            // Get the item count
            int itemCount = this.shippingAddressComboBox.Items.Count;
            // Find the default shipping address
            for (int i = 0; i < itemCount; i++)
            {
                // Get the current address
                Address address = this.shippingAddressComboBox.Items[i] as Address;
                // If it is default one, get it
                if (address.DefaultShipping == true)
                {
                    this.shippingAddressComboBox.SelectedItem = address;
                    break;
                }
                // In case the default shipping is not found, search for the general shipping address
                if (address.AddressType != null
                    && address.AddressType.Code == "003"
                    && this.shippingAddressComboBox.SelectedItem == null)
                {
                    // Assign the shipping address
                    this.shippingAddressComboBox.SelectedItem = address;
                }
            }
            // Clear the search part number textbox
            searchPartNumberTextBox.Text = string.Empty;
            // Set the change kit component button visiblity
            SetChangeKitComponentsStatus();
            // During search is a bit buggy, so we try to find it manually
            int index = -1;
            if(this.salesOrderLineLotsDataGrid.Items.Count > 0)
            {
                index = 0;
            }
            // Assign the index 0 (Default) to SalesOrderLineDataGrid Selected index
            this.salesOrderLineLotsDataGrid.SelectedIndex = index;
            this.salesOrderLineLotsDataGrid.CurrentItem = this.salesOrderLineLotsDataGrid.SelectedItem;
            _salesOrderLineLot = salesOrderLineLotsDataGrid.SelectedItem as SalesOrderLineLot;
            // Set to processing
            base.IsProcessing = false;
            // Set the focus on the first control
            this.statusComboBox.Focus();
            // Setup the controls
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Sets the change kit components status.
        /// </summary>
        private void SetChangeKitComponentsStatus()
        {
            // Set the visiblity to hidden as default
            Visibility kitVisibility = Visibility.Hidden;
            // If having item
            if (_item != null)
            {
                // If is item kit
                if (_item.ItemType != null && _item.ItemType.Code == "006")
                {
                    kitVisibility = Visibility.Visible;
                }
            }
            this.changeKitComponentsButton.Visibility = kitVisibility;
        }

        /// <summary>
        /// Sets the controls status.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // Check the mode
            this.priorityTextBox.IsEnabled = (_mode != FileMode.ViewExist) ? true : false;
            switch (_mode)
            {
                case FileMode.ViewExist:
                    // Disable all first
                    this.customDescriptionTextBox.IsEnabled = false;
                    this.lineRefereneceTextBox.IsEnabled = false;
                    this.statusComboBox.IsEnabled = false;
                    this.shippingAddressComboBox.IsEnabled = false;
                    this.generalLedgerComboBox.IsEnabled = false;
                    this.nonCommissionableCheckBox.IsEnabled = false;
                    this.searchPartNumberTextBox.IsEnabled = false;
                    this.revisionTextBox.IsEnabled = false;
                    this.quantityReserve2TextBox.IsEnabled = false;
                    this.stockLengthTextBox.IsEnabled = false;
                    this.stockWidthTextBox.IsEnabled = false;
                    this.stockThicknessTextBox.IsEnabled = false;
                    this.unitOfMessureComboBox.IsEnabled = false;
                    this.vendorUnitTextBox.IsEnabled = false;
                    this.locationFromComboBox.IsEnabled = false;
                    this.expeditorTextBox.IsEnabled = false;
                    this.priceTextBox.IsEnabled = false;
                    this.searchPriceButton.IsEnabled = false;
                    this.taxableCheckBox.IsEnabled = false;
                    this.weightTextBox.IsEnabled = false;
                    this.msrpTextBox.IsReadOnly = true;
                    this.costTextBox.IsReadOnly = true;
                    this.markupPercentageTextBox.IsReadOnly = true;
                    this.salesTaxPercentage1TextBox.IsEnabled = false;
                    this.salesTaxPercentage2TextBox.IsEnabled = false;
                    this.salesTaxPercentage3TextBox.IsEnabled = false;
                    this.salesTaxPercentage4TextBox.IsEnabled = false;
                    this.blanketOrderQuantityTextBox.IsEnabled = false;
                    this.blanketOrderCheckBox.IsEnabled = false;
                    this.purchaseOrderReceivedCheckBox.IsEnabled = false;
                    this.timeAndMaterialJobCheckBox.IsEnabled = false;
                    this.readyToShipCheckBox.IsEnabled = false;
                    this.userDefinedCheckBox.IsEnabled = false;
                    this.shipOnEveryShipmentOneItemCheckBox.IsEnabled = false;
                    this.lotPriceCheckBox.IsEnabled = false;
                    this.newOrderCheckBox.IsEnabled = false;
                    this.shipOnFirstSalesOrderShipmentOnlyCheckBox.IsEnabled = false;
                    this.hardwareCertificationsComboBox.IsEnabled = false;
                    this.materialCertificationsComboBox.IsEnabled = false;
                    this.outsideProcessingCertificationComboBox.IsEnabled = false;
                    this.certificationOfPerformanceRequiredCheckBox.IsEnabled = false;
                    this.hardwareApprovedSupplierRequiredCheckBox.IsEnabled = false;
                    this.materialApprovedSupplierRequiredCheckBox.IsEnabled = false;
                    this.outsideProcessingCertificationCheckBox.IsEnabled = false;
                    this.requiredSourceCheckBox.IsEnabled = false;
                    this.shippingNotesTextBox.IsEnabled = false;
                    this.manufacturingNotesTextBox.IsEnabled = false;
                    this.commentsTextBox.IsEnabled = false;
                    this.searchItemButton.IsEnabled = false;
                    this.addItemButton.IsEnabled = false;
                    this.okButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                    break;
                default:
                    // Enable all controls first
                    this.lineRefereneceTextBox.IsEnabled = true;
                    this.statusComboBox.IsEnabled = true;
                    this.shippingAddressComboBox.IsEnabled = true;
                    this.generalLedgerComboBox.IsEnabled = true;
                    // Part number allow to change if 
                    //              - Quantity shipped is 0
                    //              - Have Part Number/Sales Order /Change Part Number & Revision Permission
                    if (this.SalesOrderLine.QuantityShipped <= 0)
                    {
                        // Check privilege
                        if (this._salesOrderPermissions.SalesOrderChangePartNumberAndRevision.AccessPrivilege == true)
                        {
                            this.searchPartNumberTextBox.IsReadOnly = false;
                            this.revisionTextBox.IsReadOnly = false;
                            this.searchItemButton.IsEnabled = true;
                            this.addItemButton.IsEnabled = true;
                        }
                        else
                        {
                            this.searchPartNumberTextBox.IsReadOnly = true;
                            this.revisionTextBox.IsReadOnly = true;
                            this.searchItemButton.IsEnabled = false;
                            this.addItemButton.IsEnabled = false;
                        }
                    }
                    else
                    {
                        this.searchPartNumberTextBox.IsReadOnly = true;
                        // Revison can be changed with Part Number/Sales Order /Change PN&Rev
                        if (this._salesOrderPermissions.SalesOrderChangePartNumberAndRevision.AccessPrivilege == true)
                        {
                            this.revisionTextBox.IsReadOnly = false;
                        }
                        else
                        {
                            this.revisionTextBox.IsReadOnly = true;
                        }
                        this.searchItemButton.IsEnabled = false;
                        this.addItemButton.IsEnabled = false;
                    }
                    this.customDescriptionTextBox.IsEnabled = true;
                    this.nonCommissionableCheckBox.IsEnabled = true;
                    this.quantityReserve2TextBox.IsReadOnly = false;
                    this.stockWidthTextBox.IsReadOnly = false;
                    this.stockLengthTextBox.IsReadOnly = false;
                    this.stockThicknessTextBox.IsReadOnly = false;
                    this.unitOfMessureComboBox.IsEnabled = true;
                    this.vendorUnitTextBox.IsEnabled = true;
                    this.locationFromComboBox.IsEnabled = true;
                    // Expeditor can be changed with Part Number/Sales Order /Change Expeditor
                    if (_salesOrderPermissions.SalesOrderChangeExpeditor.AccessPrivilege == true)
                    {
                        this.expeditorTextBox.IsReadOnly = false;
                    }
                    else
                    {
                        this.expeditorTextBox.IsReadOnly = true;
                    }
                    this.taxableCheckBox.IsEnabled = true;
                    this.weightTextBox.IsEnabled = true;
                    // Price can be change with Part Number/Sales Order /Change Price
                    if (_salesOrderPermissions.SalesOrderChangePrice.AccessPrivilege == true)
                    {
                        this.priceTextBox.IsReadOnly = false;
                        this.searchPriceButton.IsEnabled = true;
                    }
                    else
                    {
                        this.priceTextBox.IsReadOnly = true;
                        this.searchPriceButton.IsEnabled = false;
                    }
                    if (this.statusComboBox.Text == "Open")
                    {
                        // MSRP, Cost, Markup can be change with Part Number/Sales Order /Change Price
                        if (_salesOrderPermissions.SalesOrderChangePrice.AccessPrivilege == true)
                        {
                            this.msrpTextBox.IsReadOnly = false;
                            this.costTextBox.IsReadOnly = false;
                            this.markupPercentageTextBox.IsReadOnly = false;
                        }
                    }
                    this.salesTaxPercentage1TextBox.IsEnabled = true;
                    this.salesTaxPercentage2TextBox.IsEnabled = true;
                    this.salesTaxPercentage3TextBox.IsEnabled = true;
                    this.salesTaxPercentage4TextBox.IsEnabled = true;
                    this.blanketOrderQuantityTextBox.IsReadOnly = false;
                    this.blanketOrderCheckBox.IsEnabled = true;
                    this.purchaseOrderReceivedCheckBox.IsEnabled = true;
                    this.readyToShipCheckBox.IsEnabled = true;
                    this.timeAndMaterialJobCheckBox.IsEnabled = true;
                    this.userDefinedCheckBox.IsEnabled = true;
                    this.lotPriceCheckBox.IsEnabled = true;
                    this.newOrderCheckBox.IsEnabled = true;
                    if (this.SalesOrderLine.SalesOrderLineItemType != null)
                    {
                        switch (this.SalesOrderLine.SalesOrderLineItemType.Code)
                        {
                            // Miscellaneous
                            case "003":
                                this.shipOnEveryShipmentOneItemCheckBox.IsEnabled = true;
                                this.shipOnFirstSalesOrderShipmentOnlyCheckBox.IsEnabled = true;
                                break;
                            // Service item
                            case "002":
                                this.shipOnEveryShipmentOneItemCheckBox.IsEnabled = false;
                                this.shipOnFirstSalesOrderShipmentOnlyCheckBox.IsEnabled = false;
                                break;
                            // Stock
                            case "001":
                                this.shipOnEveryShipmentOneItemCheckBox.IsEnabled = false;
                                this.shipOnFirstSalesOrderShipmentOnlyCheckBox.IsEnabled = false;
                                break;
                        }
                    }
                    this.hardwareCertificationsComboBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege.HasValue ? this.MaintenancePermission.ModifyPrivilege.Value : false;
                    this.materialCertificationsComboBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege.HasValue ? this.MaintenancePermission.ModifyPrivilege.Value : false;
                    this.outsideProcessingCertificationComboBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege.HasValue ? this.MaintenancePermission.ModifyPrivilege.Value : false;
                    this.certificationOfPerformanceRequiredCheckBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege.HasValue ? this.MaintenancePermission.ModifyPrivilege.Value : false;
                    this.materialApprovedSupplierRequiredCheckBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege.HasValue ? this.MaintenancePermission.ModifyPrivilege.Value : false;
                    this.hardwareApprovedSupplierRequiredCheckBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege.HasValue ? this.MaintenancePermission.ModifyPrivilege.Value : false;
                    this.outsideProcessingCertificationCheckBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege.HasValue ? this.MaintenancePermission.ModifyPrivilege.Value : false;
                    this.requiredSourceCheckBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege.HasValue ? this.MaintenancePermission.ModifyPrivilege.Value : false;
                    this.shippingNotesTextBox.IsReadOnly = false;
                    this.manufacturingNotesTextBox.IsReadOnly = false;
                    this.commentsTextBox.IsReadOnly = false;
                    this.okButton.IsEnabled = true;
                    this.resetButton.IsEnabled = true;
                    break;
            }
        }

        /// <summary>
        /// Sets the main buttons status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // If the sales order line is not new
            if (!this.SalesOrderLine.IsNew)
            {
                // If the item is item kit
                if (this.SalesOrderLine.Item != null && this.SalesOrderLine.Item.ItemType.Code == "006")
                {
                    // If the item is not exploded
                    if (this.SalesOrderLine.Exploded == false)
                    {
                        // Enable explode button
                        this.explodeButton.IsEnabled = true;
                        return;
                    }
                }
            }
            // Disable explode button
            this.explodeButton.IsEnabled = false;
        }

        #region Get data

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="existData">the exist data</param>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;
            SalesOrderLine salesOrderLine = existData as SalesOrderLine;
            if (salesOrderLine != null)
            {
                if (salesOrderLine.IsNew)
                {
                    SalesOrderLine newSalesOrderLine = new SalesOrderLine();
                    newSalesOrderLine.CopyIncludeChildrenFrom(salesOrderLine);
                    data = newSalesOrderLine;
                }
                else
                {
                    if (_salesOrderLineManager != null 
                        && _salesOrderLineLotManager != null
                        && _kitManager != null
                        && _itemInventoryLocationManager != null)
                    {
                        // We find the sales order line again.
                        SalesOrderLine salesOrderLine1 = _salesOrderLineManager.FindById(salesOrderLine.Id);
                        LoadSalesOrderLineLotsData(salesOrderLine1);
                        // Find the kits from this sales order line
                        List<Kit> kits = _kitManager.FindBySalesOrderLineId(salesOrderLine1.Id);
                        // If we found them
                        if (kits != null)
                        {
                            salesOrderLine1.KitList = new ObservableCollection<Kit>(kits);
                        }
                        // If kit list is still null, we populate as new collection
                        if (salesOrderLine1.KitList == null)
                        {
                            salesOrderLine1.KitList = new ObservableCollection<Kit>();
                        }
                        // find the item inventory location
                        List<SalesOrderLineItemInventoryLocation> locations = _salesOrderLineItemInventoryLocationManager.FindBySalesOrderLineId(salesOrderLine1.Id);
                        // Ensure having data
                        if (locations != null)
                        {
                            salesOrderLine1.SalesOrderLineItemInventoryLocationList = new ObservableCollection<SalesOrderLineItemInventoryLocation>(locations);
                        }
                        // If location list is still null, we populate as new collection
                        if (salesOrderLine1.SalesOrderLineItemInventoryLocationList == null)
                        {
                            salesOrderLine1.SalesOrderLineItemInventoryLocationList = new ObservableCollection<SalesOrderLineItemInventoryLocation>();
                        }
                        data = salesOrderLine1;
                    }
                }
            }
            return data;
        }

        protected override void CorrectOpenData()
        {
            // Blanket order flag
            if (this.SalesOrderLine.BlanketOrderFlag == null)
            {
                this.SalesOrderLine.BlanketOrderFlag = false;
            }
            // Certification of performance required
            if (this.SalesOrderLine.CertificationOfPerformanceRequired == null)
            {
                this.SalesOrderLine.CertificationOfPerformanceRequired = false;
            }
            // Exploded
            if (this.SalesOrderLine.Exploded == null)
            {
                this.SalesOrderLine.Exploded = false;
            }
            // hardware approved supplier required
            if (this.SalesOrderLine.HardwareApprovedSupplierRequired == null)
            {
                this.SalesOrderLine.HardwareApprovedSupplierRequired = false;
            }
            // lot price
            if (this.SalesOrderLine.LotPrice == null)
            {
                this.SalesOrderLine.LotPrice = false;
            }
            // material approved suppler required
            if (this.SalesOrderLine.MaterialApprovedSupplierRequired == null)
            {
                this.SalesOrderLine.MaterialApprovedSupplierRequired = false;
            }
            // non comminssionable
            if (this.SalesOrderLine.NonCommissionable == null)
            {
                this.SalesOrderLine.NonCommissionable = false;
            }
            // new order flag
            if (this.SalesOrderLine.NewOrderFlag == null)
            {
                this.SalesOrderLine.NewOrderFlag = false;
            }
            // outside process approved supplier required
            if (this.SalesOrderLine.OutsideProcessingApprovedSupplierRequired == null)
            {
                this.SalesOrderLine.OutsideProcessingApprovedSupplierRequired = false;
            }
            // purchass order receive flag
            if (this.SalesOrderLine.PurchaseOrderReceivedFlag == null)
            {
                this.SalesOrderLine.PurchaseOrderReceivedFlag = false;
            }
            // ready to ship flag
            if (this.SalesOrderLine.ReadyToShipFlag == null)
            {
                this.SalesOrderLine.ReadyToShipFlag = false;
            }
            // requires source
            if (this.SalesOrderLine.RequiresSource == null)
            {
                this.SalesOrderLine.RequiresSource = false;
            }
            // ship on every shipment one item flag
            if (this.SalesOrderLine.ShipOnEveryShipmentOneItemFlag == null)
            {
                this.SalesOrderLine.ShipOnEveryShipmentOneItemFlag = false;
            }
            // taxable
            if (this.SalesOrderLine.Taxable == null)
            {
                this.SalesOrderLine.Taxable = false;
            }
            // time and material job
            if (this.SalesOrderLine.TimeAndMaterialJob == null)
            {
                this.SalesOrderLine.TimeAndMaterialJob = false;
            }
            // User defined flag
            if (this.SalesOrderLine.UserDefinedFlag == null)
            {
                this.SalesOrderLine.UserDefinedFlag = false;
            }
        }

        /// <summary>
        /// Loads the sales order line lots data.
        /// </summary>
        /// <param name="salesOrderLine">the sales order line</param>
        private void LoadSalesOrderLineLotsData(SalesOrderLine salesOrderLine)
        {
            // Find the lots from this sales order line
            List<SalesOrderLineLot> lots = _salesOrderLineLotManager.FindBySalesOrderLineId(salesOrderLine.Id);
            // If we found them
            if (lots != null)
            {
                salesOrderLine.SalesOrderLineLotList = new ObservableCollection<SalesOrderLineLot>(lots);
            }
            // Lot list is still null, we populate as new collection
            if (salesOrderLine.SalesOrderLineLotList == null)
            {
                salesOrderLine.SalesOrderLineLotList = new ObservableCollection<SalesOrderLineLot>();
            }
        }

        /// <summary>
        /// Loads the controls data for open exist.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            if(this.SalesOrderLine != null)
            {
                _item = this.SalesOrderLine.Item;
            }
            else
            {
                _item = null;
            }
            if (_item != null)
            {
                _item = _itemManager.FindById(this.SalesOrderLine.Item.Id);
            }
            // Load the item inventory location
            LoadItemInventoryLocationComboBoxData();
            // Load the sales order line lots
            LoadSalesOrderLineLotsDataGridData();
        }

        #endregion

        #endregion

        #region Setup controls for open

        protected override void SetupControlsForOpenExist()
        {
            // Set to processing
            base.IsProcessing = true;
            // Assign the current item
            if(this.SalesOrderLine != null)
            {
                _originalItem = _item;
                _originalLineStatus 
                    = CachedData.SalesOrderStatusList
                                            .Where((SalesOrderStatus salesOrderStatus1) => { return salesOrderStatus1.Code == this.SalesOrderLine.SalesOrderStatus.Code; })
                                            .FirstOrDefault(); ;
                // Original price
                if (this.SalesOrderLine.Price.HasValue)
                {
                    _originalPrice = SalesOrderLine.Price.Value;
                }
                else
                {
                    _originalPrice = 0;
                }
                _originalRevision = this.SalesOrderLine.Revision;
                this.searchPartNumberTextBox.Text = _item.PartNumber;
                // Set the change kit component button visiblity
                SetChangeKitComponentsStatus();
                // Line specific
                if (this.SalesOrderLine.SalesOrderLineItemInventoryLocationList.Count > 0)
                {
                    this.locationFromComboBox.SelectedItem = this.SalesOrderLine.SalesOrderLineItemInventoryLocationList[0].ItemInventoryLocation;
                    this.quantityReserve2TextBox.Value = this.SalesOrderLine.SalesOrderLineItemInventoryLocationList[0].Quantity.Value;
                }
            }
            // Find the default shipping address
            for (int i = 0, itemCount = this.shippingAddressComboBox.Items.Count; i < itemCount; i++)
            {
                // Get the current address
                Address address = this.shippingAddressComboBox.Items[i] as Address;
                // If it is default one, get it
                if (address.DefaultShipping == true)
                {
                    this.shippingAddressComboBox.SelectedItem = address;
                    break;
                }
                // In case the default shipping is not found, search for the general shipping address
                if (address.AddressType != null 
                    && address.AddressType.Code == "003" 
                    && this.shippingAddressComboBox.SelectedItem == null)
                {
                    // Assign the shipping address
                    this.shippingAddressComboBox.SelectedItem = address;
                }
            }
            // Set the change kit component button visiblity
            SetChangeKitComponentsStatus();
            // During search is a bit buggy, so we try to find it manually
            int index = -1;
            if (this.salesOrderLineLotsDataGrid.Items.Count > 0)
            {
                index = 0;
            }
            // Assign the index 0 (Default) to SalesOrderLineDataGrid Selected index
            this.salesOrderLineLotsDataGrid.SelectedIndex = index;
            this.salesOrderLineLotsDataGrid.CurrentItem = this.salesOrderLineLotsDataGrid.SelectedItem;
            _salesOrderLineLot = salesOrderLineLotsDataGrid.SelectedItem as SalesOrderLineLot;
            // Set to processing
            base.IsProcessing = false;
            // Set the focus on the first control
            this.statusComboBox.Focus();
            //Hide/Show RMA Label
            this.RMALabel.Visibility = (this._isRMA == true ? Visibility.Visible : Visibility.Hidden);
            // Setup controls
            base.SetupControlsForOpenExist();
        }

        #endregion

        #region Save

        /// <summary>
        /// Validates the save data.
        /// </summary>
        protected override bool ValidateSaveData()
        {

            // New sales order line must have the part number filled
            string partNumberString = this.searchPartNumberTextBox.Text.Trim();
            if (partNumberString == string.Empty)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoItemDialogMessage"));
                this.searchPartNumberTextBox.Focus();
                return false;
            }
            // Check the item exist
            bool checkPartNumber = true;
            if (_item != null)
            {
                if (partNumberString.Trim() == _item.PartNumber.Trim())
                {
                    checkPartNumber = false;
                }
            }
            if (checkPartNumber)
            {
                // Search the data in item table
                Item item = null;
                if (base.ItemIncludeAllDivisions)
                {
                    item = _itemManager.FindByPartNumber(partNumberString);
                }
                else
                {
                    item = _itemManager.FindByPartNumberAndDivisionId(partNumberString, base.UserContext.CurrentDivision.Id);
                }
                if (item == null)
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "InvalidPartNumberValidationDialogMessage"));
                    this.searchPartNumberTextBox.Focus();
                    // Stop here
                    return false;
                }
                else
                {
                    // disable changed event
                    base.IsProcessing = true;
                    // Save the new item
                    _item = item;
                    // Copy the data from item to sales order line
                    SalesOrderParameter.CopyFromItem(this.SalesOrderLine, _item, UserContext);
                    // Mark as changed for transaction
                    this.SalesOrderLine.IsChanged = true;
                    // enable changed event
                    base.IsProcessing = false;

                }
            }
            // Price is missing
            if (this.priceTextBox.Text == string.Empty && !Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoPriceDialogMessage")))
            {
                this.priceTextBox.Focus();
                return false;
            }
            // Confirm saving when no lot is entered
            if (this.SalesOrderLine.SalesOrderLineLotList.Count == 0 
                && !Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLineWindow", "NoLotsEnteredDialogMessage")))
            {
                this.salesOrderLineLotsDataGrid.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Corrects the save data.
        /// </summary>
        protected override void CorrectSaveData()
        {
            // Get the item inventory location
            ItemInventoryLocation itemInventoryLocation = this.locationFromComboBox.SelectedItem as ItemInventoryLocation;
            // If having 
            if (itemInventoryLocation != null)
            {
                // Create a new sales order item inventory location
                SalesOrderLineItemInventoryLocation salesOrderLineItemInventoryLocation = new SalesOrderLineItemInventoryLocation();
                // Refetch the current data again to avoid dead lock
                salesOrderLineItemInventoryLocation.Item = _itemManager.FindById(_item.Id);
                // Refetch the current data again to avoid dead lock
                salesOrderLineItemInventoryLocation.ItemInventoryLocation = _itemInventoryLocationManager.FindById(itemInventoryLocation.Id);
                // Get the quantity reserved and assign to quantity
                decimal quantityReserve2 = 0;
                if (this.quantityReserve2TextBox.Value != null)
                {
                    quantityReserve2 = (decimal)this.quantityReserve2TextBox.Value;
                }
                salesOrderLineItemInventoryLocation.Quantity = quantityReserve2;
                // Assign sales order line
                salesOrderLineItemInventoryLocation.SalesOrderLine = this.SalesOrderLine;
                // Assign status
                SalesOrderStatus selectedSalesOrderStatus = this.statusComboBox.SelectedItem as SalesOrderStatus;
                if (selectedSalesOrderStatus != null)
                {
                    salesOrderLineItemInventoryLocation.SalesOrderStatus 
                        = CachedData.SalesOrderStatusList
                                                .Where((SalesOrderStatus salesOrderStatus1) => { return salesOrderStatus1.Code == selectedSalesOrderStatus.Code; })
                                                .FirstOrDefault(); 
                }
                // Delete the sales order line item inventory location if it is there
                if (this.SalesOrderLine.SalesOrderLineItemInventoryLocationList.Count > 0)
                {
                    // we only can add 1 location for now.
                    this.SalesOrderLine.DeleteSalesOrderLineItemInventoryLocation(this.SalesOrderLine.SalesOrderLineItemInventoryLocationList[0]);
                }
                // Add the new item locatino
                this.SalesOrderLine.SalesOrderLineItemInventoryLocationList.Add(salesOrderLineItemInventoryLocation);
            }
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        protected override bool SaveData()
        {
            // Create the comparison for existing sales order
            if (!this.SalesOrderLine.IsNew)
            {
                // Compare the item, revision
                if (_originalItem.Id != this.SalesOrderLine.Item.Id)
                {
                    //Work order part number/part changed from [Old Part Number] to [Current Part Number].
                    this.SalesOrderLine.PartNumber = _item.PartNumber;
                    _activityLogs.Add(LogActivity.CreatedBasicLog("012"
                        , this.SalesOrderLine.Item.PartNumber, _originalItem.PartNumber, string.Empty));
                }
                else if (_originalRevision != this.SalesOrderLine.Revision)
                {
                    // Work order revision changed from [Old Revision] to [Current Revision].
                    _activityLogs.Add(LogActivity.CreatedBasicLog("013"
                        , this.SalesOrderLine.Revision, _originalRevision, string.Empty));
                }
                // Compare the status
                if (_originalLineStatus.Id != this.SalesOrderLine.SalesOrderStatus.Id)
                {
                    //"Sales order line status changed from [Old Status] to [Current Status]."
                    _activityLogs.Add(LogActivity.CreatedBasicLog("019"
                        , this.SalesOrderLine.SalesOrderStatus.Description, _originalLineStatus.Description, string.Empty));
                }
                // Compare the price
                if (this.SalesOrderLine.Price.HasValue)
                {
                    if (_originalPrice != this.SalesOrderLine.Price.Value)
                    {
                        //Sales order line price changed from [Old Price] to [Current Price].
                        _activityLogs.Add(LogActivity.CreatedBasicLog("023"
                            , this.SalesOrderLine.Price.ToString(), _originalPrice.ToString(), string.Empty));
                    }
                }
            }
            else
            {
                // Generate the line reference number
                this.SalesOrderLine.LineReferenceNumber = _salesOrder.SalesOrderLineList.Count + 1;
                // Added sales order line
                _activityLogs.Add(LogActivity.CreatedBasicLog("016"
                        , string.Empty, string.Empty, string.Empty));
            }
            // Change is no longer on working
            base.IsEdit = false;
            return true;
        }

        #endregion

        #region UI events

        #region Explode button events

        /// <summary>
        /// Handles the Click event of the ExplodeButton control.
        /// </summary>
        private void ExplodeButton_Click(object sender, RoutedEventArgs e)
        {
            ExplodeLineItem();
        }

        #region Explode kit

        /// <summary>
        /// Explodes the line item.
        /// </summary>
        private void ExplodeLineItem()
        {
            // Clear the explode lines
            _explodedLines = new List<SalesOrderLine>();
            // Ensure sales order line is there
            if (this.SalesOrderLine == null)
            {
                return;
            }
            // Make sure it is kit
            if (this.SalesOrderLine.Item == null || this.SalesOrderLine.Item.ItemTypeFK != 6)
            {
                Lorrania.Client.UIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderMain", "NoKitComponentsDialogMessageBox"));
                return;
            }
            // If the item is exploded
            if (this.SalesOrderLine.Exploded == true)
            {
                Lorrania.Client.UIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderMain", "KitPreviouslyExplodedDialogMessageBox"));
                return;
            }
            // Go through each kits and create the item
            SetupKitLine(this.SalesOrderLine);
            // Save the explode lines
            bool saved = true;
            if (_explodedLines.Count > 0)
            {
                // Save the data into live system
                saved = SaveSalesOrderLines(_explodedLines);
                if (saved)
                {
                    Lorrania.Client.UIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLineWindow", "KitSucesfullyExplodedDialogMessage"));
                    OpenExist(this.SalesOrderLine);
                }
                else
                {
                    // Not saved, so the line is not exploded
                    this.SalesOrderLine.Exploded = false;
                }
            }
        }

        /// <summary>
        /// Setups the kit line.
        /// </summary>
        /// <param name="line">The line.</param>
        private void SetupKitLine(SalesOrderLine line)
        {
            // Get the exploded kit if not exist
            if (line.Item.KitList.Count == 0)
            {
                List<ItemKit> itemKits = _itemKitManager.FindByItemId(line.Item.Id);
                if (itemKits != null)
                {
                    line.Item.ItemKitList = new ObservableCollection<ItemKit>(itemKits);
                }
                else
                {
                    line.Item.ItemKitList = new ObservableCollection<ItemKit>();
                }
            }
            // Ensure having item kit list
            if (line.Item.ItemKitList.Count > 0)
            {
                // Get exploded lines
                List<SalesOrderLine> explodedLines = SalesOrderParameter.ExplodeLineItem(line, UserContext);
                // If lines are kit
                if (explodedLines.Count > 0)
                {
                    // Mark as explode
                    line.Exploded = true;
                    line.IsChanged = true;
                    // Add to local storage explodedLines
                    _explodedLines.Add(line);
                    _explodedLines.AddRange(explodedLines);
                }
            }
        }

        /// <summary>
        /// Saves the sales order lines.
        /// </summary>
        /// <param name="lines">The lines.</param>
        private bool SaveSalesOrderLines(List<SalesOrderLine> lines)
        {
            bool saved = true;
            // Set to processing
            base.IsProcessing = true;
            using (LorraniaTransaction transaction = new LorraniaTransaction())
            {
                try
                {
                    for (int i = 0; i < lines.Count; i++)
                    {
                        SalesOrderLine line = lines[i];
                        _salesOrderLineManager.Save(line);
                    }
                    transaction.Complete();
                }
                catch (Exception exp)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderMain", "UnableSaveSalesOrderLineErrorDialogMessage", exp.ToString()));
                    // stop the processing mode
                    base.IsProcessing = false;
                    // Stop here, something is wrong
                    return false;
                }
            }
            // stop the processing mode
            base.IsProcessing = false;
            return saved;
        }

        #endregion

        #endregion

        #region Part no search

        /// <summary>
        /// Handles the KeyDown event of the SearchPartNumberTextBox control.
        /// </summary>
        private void SearchPartNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Ensure it is not during processing mode
            if (base.IsProcessing)
            {
                // Stop here
                return;
            }
            if (e.Key == Key.Return)
            {
                // Get the text
                string partNumberString = this.searchPartNumberTextBox.Text.Trim();
                if (partNumberString.Length > 0)
                {
                    // Search the text in part number comboBox
                    Item item = null;
                    // Search all divisions
                    if (base.ItemIncludeAllDivisions)
                    {
                        item = _itemManager.FindByPartNumber(partNumberString);
                    }
                    else
                    {
                        item = _itemManager.FindByPartNumberAndDivisionId(partNumberString, base.UserContext.CurrentDivision.Id);
                    }
                    // If item founded
                    if (item != null)
                    {
                        // disable changed event
                        base.IsProcessing = true;
                        // Save the new item
                        _item = item;
                        // Find the part number
                        this.searchPartNumberTextBox.Text = item.PartNumber;
                        // Enable changed event
                        base.IsProcessing = false;
                        // Set the sales order line
                        SetItem();
                        this.revisionTextBox.Focus();
                        // Change edit status
                        ChangeEditStatus();
                    }
                    else
                    {
                        // Open item search dialog
                        SearchItem();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the item.
        /// </summary>
        private void SetItem()
        {
            // Enable processing mode
            base.IsProcessing = true;
            // Copy the data from item to sales order line
            SalesOrderParameter.CopyFromItem(this.SalesOrderLine, _item, UserContext);
            // Disable processing mode
            base.IsProcessing = false;
            // Load the item inventory location
            LoadItemInventoryLocationComboBoxData();
            // Clear the previous location
            if (this.SalesOrderLine.SalesOrderLineItemInventoryLocationList.Count > 0)
            {
                // Delete the item inventory location from sales order line
                this.SalesOrderLine.DeleteSalesOrderLineItemInventoryLocation(this.SalesOrderLine.SalesOrderLineItemInventoryLocationList[0]);
                // Clear the selected item inventory location combobox
                this.locationFromComboBox.SelectedItem = null;
                // Clear the quantity
                this.quantityReserve2TextBox.Value = null;
            }
            // Set the change kit component button visiblity
            SetChangeKitComponentsStatus();
            // Load the default item
            LoadItemDetail();
            // Change edit status
            ChangeEditStatus();
        }

        /// <summary>
        /// Searches the item.
        /// </summary>
        private void SearchItem()
        {
            // Search the item
            int searchTypeIndex = base.ItemSearchType;
            int searchByIndex = base.ItemSearchBy;
            int searchAtIndex = base.ItemSearchAt;
            string searchStringValue = this.searchPartNumberTextBox.Text.Trim();
            bool includeArchive = base.ItemIncludeArchive;
            bool includeAllDivisions = base.ItemIncludeAllDivisions;
            Item item = null;

            Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchTypeIndex, ref searchByIndex, ref searchAtIndex, ref searchStringValue, ref includeArchive, ref item, ref includeAllDivisions, false);
            // Save the search paramater in local
            if (item != null)
            {
                // Save the search criteria
                base.ItemSearchType = searchTypeIndex;
                base.ItemSearchBy = searchByIndex;
                base.ItemSearchAt = searchAtIndex;
                base.ItemIncludeArchive = includeArchive;
                base.ItemIncludeAllDivisions = includeAllDivisions;
                // Disable changed
                base.IsProcessing = true;
                // refetch the data to clear lazy
                item = _itemManager.FindById(item.Id);
                // Save the new item
                _item = item;
                // Assign the part number
                this.searchPartNumberTextBox.Text = item.PartNumber;
                // Enable changed
                base.IsProcessing = false;
                // Set the sales order line
                SetItem();
                this.revisionTextBox.Focus();
                // Change edit status
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Handles the Click event of the SearchItemButton control.
        /// </summary>
        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            // Search the item
            SearchItem();
        }

        /// <summary>
        /// Handles the Click event of the AddItemButton control.
        /// </summary>
        private void AddItemButton_Click(object sender, RoutedEventArgs e)
        {
            // Show the quick add window
            Item item = Lorrania.Client.UIManager.UIManager.ShowItemQuickAddDialog(this.searchPartNumberTextBox.Text);
            // Save the item
            if (item != null)
            {
                // Disable changed
                base.IsProcessing = true;
                _item = item;
                // Assign the part number
                this.searchPartNumberTextBox.Text = item.PartNumber;
                // Enable changed
                base.IsProcessing = false;
                // Set the sales order line
                SetItem();
                this.revisionTextBox.Focus();
                // Change edit status
                ChangeEditStatus();
            }
        }

        #endregion

        #region Change kit component handling

        /// <summary>
        /// Handles the Click event of the ChangeKitComponentsButton control.
        /// </summary>
        private void ChangeKitComponentsButton_Click(object sender, RoutedEventArgs e)
        {
            // Change the kit component
            ChangeKitComponents();
        }

        /// <summary>
        /// Changes the kit components.
        /// </summary>
        private void ChangeKitComponents()
        {
            // Create the kit information
            KitInformation kitInformation = new KitInformation();
            // the item
            kitInformation.Item = _itemManager.FindById(this.SalesOrderLine.Item.Id);
            // the sales order line
            SalesOrderLine salesOrderLine = new SalesOrderLine();
            salesOrderLine.CopyIncludeChildrenFrom(this.SalesOrderLine);
            kitInformation.SalesOrderLine = salesOrderLine;
            // the items
            kitInformation.KitItems = salesOrderLine.KitList;
            // Pass the information
            KitInformation newKitInformation = Lorrania.Client.UIManager.UIManager.ShowModifyKitWindow(kitInformation, this._mode);
            // Get the sales order line
            if (newKitInformation != null)
            {
                this.SalesOrderLine.CopyIncludeChildrenFrom(newKitInformation.SalesOrderLine);
                if (this.okButton.IsEnabled == false && this.SalesOrderLine.IsChanged == true && this._mode == FileMode.ViewExist)
                {
                    this.okButton.IsEnabled = this.SalesOrderLine.IsChanged;
                }
                for (int i = 0; i < newKitInformation.KitItems.Count; i++)
                {
                    Kit kit = newKitInformation.KitItems[i];
                    // Ensure it is changed
                    if (kit.IsChanged)
                    {
                        // Save it
                        _kitManager.Save(kit);
                        // Refetch the object again so cannot change again
                        kit = _kitManager.FindById(kit.Id);
                        // Update it to list
                        newKitInformation.KitItems.RemoveAt(i);
                        newKitInformation.KitItems.Insert(i, kit);
                    }
                }
                this.SalesOrderLine.KitList = newKitInformation.KitItems;
                // Set to processing
                base.IsProcessing = true;
                // Set the bindings
                this.SetBinding();
                // Set to processing
                base.IsProcessing = false;
            }
        }

        #endregion

        #region unit of messure handling

        /// <summary>
        /// Handles the SelectionChanged event of the UnitOfMessureComboBox control.
        /// </summary>
        private void UnitOfMessureComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ensure it is not during process
            if (base.IsProcessing)
            {
                return;
            }
            // Select the unit of measure set
            UnitOfMeasureSet selectedUnitOfMessureSet = this.unitOfMessureComboBox.SelectedItem as UnitOfMeasureSet;
            if (selectedUnitOfMessureSet != null)
            {
                // Assign the vendor
                this.SalesOrderLine.VendorUnit = selectedUnitOfMessureSet.ShippingUnitOfMeasureValue;
            }
        }

        #endregion

        #region Price

        /// <summary>
        /// Handles the Click event of the searchPriceButton control.
        /// </summary>
        private void SearchPriceButton_Click(object sender, RoutedEventArgs e)
        {
            // Search for the price
            SearchPrice();
        }

        /// <summary>
        /// Searches the price.
        /// </summary>
        private void SearchPrice()
        {
            BreakOut item;
            // Show the price list
            if (Lorrania.Client.UIManager.UIManager.ShowItemPriceSearchDialog(_item,  out item) == System.Windows.Forms.DialogResult.OK)
            {
                if (item != null)
                {
                    // Disable process
                    base.IsProcessing = true;
                    if (item.PartyBreakOut)
                    {
                        this.SalesOrderLine.MSRP = item.MSRP;
                        this.SalesOrderLine.Cost = item.Price;
                        this.SalesOrderLine.MarkupPercentage = item.MarkupPercentage;
                        this.SalesOrderLine.Price = item.SellPrice;
                    }
                    else
                    {
                        bool discountExist = false;
                        decimal discountPercentage = 0;
                        if (this.SalesOrderLine.Customer != null)
                        {
                            if (this.SalesOrderLine.Customer.Discount != null)
                            {
                                if (this.SalesOrderLine.Customer.Discount.DiscountPercentage.HasValue)
                                {
                                    discountExist = true;
                                    discountPercentage = this.SalesOrderLine.Customer.Discount.DiscountPercentage.Value;
                                }
                            }
                        }
                        if (discountExist)
                        {
                            this.SalesOrderLine.MSRP = item.MSRP;
                            this.SalesOrderLine.Cost = item.Price;
                            this.SalesOrderLine.MarkupPercentage = item.MarkupPercentage;

                            decimal newprice = 0;
                            if (this.SalesOrderLine.MSRP != null)
                            {
                                newprice = (decimal)this.SalesOrderLine.MSRP;
                            }
                            this.SalesOrderLine.Price = (newprice * (1 - (discountPercentage / 100)));
                        }
                        else
                        {
                            this.SalesOrderLine.MSRP = item.MSRP;
                            this.SalesOrderLine.Cost = item.Price;
                            this.SalesOrderLine.MarkupPercentage = item.MarkupPercentage;
                            this.SalesOrderLine.Price = item.SellPrice;
                        }
                    }
                    // Recalculate the sales order line
                    SalesOrderParameter.RecalculateSalesOrderLine(this.SalesOrderLine);
                    // Enable process
                    base.IsProcessing = false;
                    // Change edit status
                    ChangeEditStatus();
                }
            }
        }

        #endregion

        #region Textbox events

        /// <summary>
        /// Handles the ValueChanged event of the calculateTextBox control.
        /// </summary>
        private void CalculateTextBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Ensure it is not during process
            if (base.IsProcessing)
            {
                return;
            }
            // Calculate the sales order line
            SalesOrderParameter.RecalculateSalesOrderLine(this.SalesOrderLine);
            // Change edit status
            ChangeEditStatus();
        }

        /// <summary>
        /// Handles the ValueChanged event of the blanketOrderQuantityTextBox control.
        /// </summary>
        private void BlanketOrderQuantityTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Ensure it is not during process
            if (base.IsProcessing)
            {
                return;
            }
            if (_item == null)
            {
                return;
            }
            // Ensure having value
            if (this.blanketOrderQuantityTextBox.Value != null)
            {
                decimal quantity = (decimal)this.blanketOrderQuantityTextBox.Value;
                this.SalesOrderLine.Price = ItemPrices.GetItemPrices(_item, quantity, UserContext.CurrentDivision.DivisionParameter != null && UserContext.CurrentDivision.DivisionParameter.UseMarkup == true);
            }
            else
            {
                this.SalesOrderLine.Price = null;
            }
        }

        #endregion

        #region Lots handling

        /// <summary>
        /// Handles the SelectionChanged event of the salesOrderLineLotsDataGrid control.
        /// </summary>
        private void SalesOrderLineLotsDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ensure it is not during process
            if (base.IsProcessing)
            {
                return;
            }
            // Save the current lot
            _salesOrderLineLot = this.salesOrderLineLotsDataGrid.SelectedItem as SalesOrderLineLot;
        }

        /// <summary>
        /// Handles the Add event of the SalesOrderLineLotsDataGrid control.
        /// </summary>
        private void SalesOrderLineLotsDataGrid_Add(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            AddLot();
        }

        /// <summary>
        /// Adds the lot.
        /// </summary>
        private void AddLot()
        {
            if (this.SalesOrderLine.Item == null)
            {
                return;
            }
            List<ActivityLog> activityLogs = new List<ActivityLog>();
            // Get the current lot count
            int salesOrderLineLotCount = this.SalesOrderLine.SalesOrderLineLotList.Count;
            // Open the sales order lot window
            SalesOrderLine salesOrderLine 
                = Lorrania.SalesOrders.UIManager.UIManager.ShowSalesOrderLotWindow(this.SalesOrderLine, ref activityLogs);
            if (salesOrderLine != null)
            {
                List<SalesOrderLineLot> addedSalesOrderLineLots 
                    = this.SalesOrderLine.SalesOrderLineLotList.Where((SalesOrderLineLot salesOrderLineLot1) 
                                                                                                => {return salesOrderLineLot1.IsNew; }).ToList();
                // If we are editing an existing sales order (but not exploded kit detail data), we reload the order
                if (this.SalesOrderLine.IsNew == false)
                {
                    // save the data
                    if (SaveNewSalesOrderLineLotsData(addedSalesOrderLineLots) == false)
                    {
                        return;
                    }
                    if (activityLogs.Count > 0)
                    {
                        // create log activities
                        CreateLineActivityLogs(activityLogs, salesOrderLine);
                    }
                }
                else
                {
                    // Copy to list of activities
                    _activityLogs.AddRange(activityLogs);
                }

                // Reload the sales order line lot data
                LoadSalesOrderLineLotsDataGridData();
                // Recalculate the sales order line
                // Set to processing
                base.IsProcessing = true;
                SalesOrderParameter.RecalculateSalesOrderLine(this.SalesOrderLine);
                this.salesOrderLineLotsDataGrid.SelectedIndex = this.salesOrderLineLotsDataGrid.Items.Count - 1;
                _salesOrderLineLot = salesOrderLineLotsDataGrid.SelectedItem as SalesOrderLineLot;
                // Set to processing
                base.IsProcessing = false;
                // if the current lot mode is new then we have one extra lot added
                if (salesOrderLine.IsNew)
                {
                    // if the current lot count is not same, then mark as changed
                    if (salesOrderLineLotCount != this.SalesOrderLine.SalesOrderLineLotList.Count)
                    {
                        ChangeEditStatus();
                    }
                }
                else
                {
                    // Set main control button
                    SetMainButtonsStatus();
                }
            }
        }

        /// <summary>
        /// Saves the new sales order line lots data.
        /// </summary>
        private bool SaveNewSalesOrderLineLotsData(List<SalesOrderLineLot> salesOrderLineLotList)
        {
            // Ensure having something to save
            if (salesOrderLineLotList != null
                && _salesOrderLineManager != null
                && _salesOrderLineLotManager != null)
            {
                // Set to process
                base.IsProcessing = true;
                try
                {
                    // Refetch the data again to avoid lazy
                    SalesOrderLine salesOrderLine = _salesOrderLineManager.FindById(this.SalesOrderLine.Id);
                    // Save the changes in a transaction
                    using (LorraniaTransaction transaction = new LorraniaTransaction())
                    {
                        // Save all
                        for (int i = 0, iCount = salesOrderLineLotList.Count; i < iCount; i++)
                        {
                            SalesOrderLineLot lot = salesOrderLineLotList[i];
                            if(lot.SalesOrderLine == null)
                            {
                                lot.SalesOrderLine = salesOrderLine;
                            }
                            _salesOrderLineLotManager.Save(lot);
                        }
                        transaction.Complete();
                    }
                }
                catch (Exception exp)
                {
                    // Show exceptions
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveSalesOrderLineLotErrorDialogMessage", exp.ToString()));
                    // disable processing
                    base.IsProcessing = false;
                    // Stop here
                    return false;
                }
                // Reload the sales order line lots
                LoadSalesOrderLineLotsData(this.SalesOrderLine);
                // disable processing
                base.IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Creates the line activity logs.
        /// </summary>
        /// <param name="logs">The logs.</param>
        /// <param name="salesOrderLine">The sales order line.</param>
        private void CreateLineActivityLogs(List<ActivityLog> logs, SalesOrderLine salesOrderLine)
        {
            // Start writing the losg
            for (int i = 0; i < logs.Count; i++)
            {
                logs[i].SalesOrderFK = this._salesOrder.Id;
                if (salesOrderLine != null)
                {
                    logs[i].SalesOrderLineFK = salesOrderLine.Id;
                    logs[i].NumberRefernce = salesOrderLine.JobNumber.ToString();
                }
            }
            // Save the log to database
            try
            {
                LogActivity.SaveActivityLogs(logs);
            }
            catch (Exception exp)
            {
                // In case we have error, we show an error and terminate the routine
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", exp.ToString()));
            }
        }

        /// <summary>
        /// Edits the lot.
        /// </summary>
        private void SalesOrderLineLotsDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            EditLot();
        }

        /// <summary>
        /// Edits the lot.
        /// </summary>
        private void EditLot()
        {
            // Ensure we have all necessary things
            if (_salesOrder == null || this.SalesOrderLine == null || _salesOrderLineLot == null)
            {
                return;
            }
            List<ActivityLog> activityLogs = new List<ActivityLog>();
            FileMode mode = _mode;
            // Open the sales order editor
            SalesOrderLineLot salesOrderLineLot = Lorrania.SalesOrders.UIManager.UIManager.ShowSalesOrderLotEditWindow(_salesOrderLineLot, _salesOrder, this.SalesOrderLine, mode, _salesOrderPermissions, ref activityLogs);
            // Get the return salesOrderLot
            if (salesOrderLineLot != null)
            {
                // If we are adding a lot to an existing sales order (but not exploded kit detail data), we reload the order
                if (this.SalesOrderLine.IsNew == false)
                {
                    // Save the data
                    if (SaveSalesOrderLineLotData(salesOrderLineLot) == false)
                    {
                        return;
                    }
                    if (activityLogs.Count > 0)
                    {
                        // create log activities
                        CreateLineActivityLogs(activityLogs, this.SalesOrderLine);
                    }
                }
                else
                {
                    // replace the existing record in the list with the new one.
                    int index = this.SalesOrderLine.SalesOrderLineLotList.IndexOf(_salesOrderLineLot);
                    this.SalesOrderLine.SalesOrderLineLotList.RemoveAt(index);
                    this.SalesOrderLine.SalesOrderLineLotList.Insert(index, salesOrderLineLot);
                    // Copy to list of activities
                    _activityLogs.AddRange(activityLogs);
                }
                // Reload the sales order line lot data
                LoadSalesOrderLineLotsDataGridData();
                // Recalculate the sales order line
                // Set to processing
                base.IsProcessing = true;
                SalesOrderParameter.RecalculateSalesOrderLine(this.SalesOrderLine);
                int newIndex = this.salesOrderLineLotsDataGrid.Items.IndexOf(salesOrderLineLot);
                this.salesOrderLineLotsDataGrid.SelectedIndex = newIndex;
                _salesOrderLineLot = salesOrderLineLotsDataGrid.SelectedItem as SalesOrderLineLot;
                // Set to processing
                base.IsProcessing = false;
                // if the current file mode is new, we mark it as new, otherwise we update the buttons
                if (this.SalesOrderLine.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        /// <summary>
        /// Save the sales order line lot.
        /// </summary>
        private bool SaveSalesOrderLineLotData(SalesOrderLineLot salesOrderLineLot)
        {
            if (salesOrderLineLot != null && _salesOrderLineManager != null)
            {
                // Set to processing
                base.IsProcessing = true;
                try
                {
                    // Refetch the data again to avoid lazy
                    SalesOrderLine salesOrderLine = _salesOrderLineManager.FindById(this.SalesOrderLine.Id);
                    if (salesOrderLineLot.SalesOrderLine == null)
                    {
                        salesOrderLineLot.SalesOrderLine = salesOrderLine;
                    }
                    // Save the lot
                    SalesOrderParameter.SaveSalesOrderLineLot(salesOrderLineLot);
                }
                catch (Exception exp)
                {
                    // Show exceptions
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveSalesOrderLineLotErrorDialogMessage", exp.ToString()));
                    // disable processing
                    base.IsProcessing = false;
                    // Stop here
                    return false;
                }
                // Reload the sales order line lots
                LoadSalesOrderLineLotsData(this.SalesOrderLine);
                // disable processing
                base.IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the lot.
        /// </summary>
        private void SalesOrderLineLotsDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            DeleteLot();
        }

        /// <summary>
        /// Deletes the lot.
        /// </summary>
        private void DeleteLot()
        {
            if (_salesOrder == null || this.SalesOrderLine == null || _salesOrderLineLot == null)
            {
                return;
            }
            // Confirm deletion
            if (ConfirmDeleteLineLot())
            {
                if (ValidateDeleteSalesOrderLineLotData())
                {
                    // Record the current line location in the data grid
                    int lotindex = this.salesOrderLineLotsDataGrid.Items.IndexOf(_salesOrderLineLot);
                    // If we are editing an existing sales order (but not exploded kit detail data), we reload the order
                    if (this.SalesOrderLine.IsNew == false)
                    {
                        // save the data
                        if (DeleteSalesOrderLineLotData() == false)
                        {
                            return;
                        }
                        ActivityLog activityLog = LogActivity.CreatedBasicLog("015", string.Empty, string.Empty, string.Empty);
                        activityLog.SalesOrderFK = this._salesOrder.Id;
                        activityLog.SalesOrderLineFK = this.SalesOrderLine.Id;
                        // Save the log to database
                        try
                        {
                            LogActivity.SaveActivityLog(activityLog);
                        }
                        catch (Exception exp)
                        {
                            // In case we have error, we show an error and terminate the routine
                            Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", exp.ToString()));
                        }
                    }
                    else
                    {
                        this.SalesOrderLine.DeleteSalesOrderLineLot(_salesOrderLineLot);
                        ActivityLog activityLog = LogActivity.CreatedBasicLog("015", string.Empty, string.Empty, string.Empty);
                        activityLog.SalesOrderFK = this._salesOrder.Id;
                        activityLog.SalesOrderLineFK = this.SalesOrderLine.Id;
                        _activityLogs.Add(activityLog);
                    }
                    // Reload the sales order line lot data
                    LoadSalesOrderLineLotsDataGridData();
                    // Recalculate the sales order line
                    // Set to processing
                    base.IsProcessing = true;
                    SalesOrderParameter.RecalculateSalesOrderLine(this.SalesOrderLine);
                    // Move back the selected index to the previous one
                    lotindex--;
                    int count = this.salesOrderLineLotsDataGrid.Items.Count;
                    if (count > 0)
                    {
                        if (lotindex > count - 1)
                        {
                            lotindex = count - 1;
                        }
                        else if (lotindex < 0)
                        {
                            lotindex = 0;
                        }
                    }
                    else
                    {
                        lotindex = -1;
                    }
                    this.salesOrderLineLotsDataGrid.SelectedIndex = lotindex;
                    _salesOrderLineLot = salesOrderLineLotsDataGrid.SelectedItem as SalesOrderLineLot;
                    // Set to processing
                    base.IsProcessing = false;
                    // if the current file mode is new, we mark it as new, otherwise we update the buttons
                    if (this.SalesOrderLine.IsNew)
                    {
                        ChangeEditStatus();
                    }
                    else
                    {
                        SetMainButtonsStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Confirms the delete line lot.
        /// </summary>
        private bool ConfirmDeleteLineLot()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        /// <summary>
        /// Validates the delete sales order line lot data.
        /// </summary>
        private bool ValidateDeleteSalesOrderLineLotData()
        {
            if (_salesOrderLineLot != null)
            {
                // [LineLotStatus][LineLot] cannot be deleted.
                if (_salesOrderLineLot.SalesOrderLineLotStatus != null && _salesOrderLineLot.SalesOrderLineLotStatus.Code == "004")
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLineWindow", "CannotDeleteClosedLotDialogMessage"));
                    return false;
                }
                // [LineLot] has shipment(s) and cannot be deleted.
                if (_salesOrderLineLot.QuantityShipped.HasValue && _salesOrderLineLot.QuantityShipped > 0)
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLineWindow", "CannotDeleteLotHasShipmentsMessage"));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Deletes the sales order line lot data.
        /// </summary>
        private bool DeleteSalesOrderLineLotData()
        {
            if (_salesOrderLineLot != null)
            {
                // Set to processing
                base.IsProcessing = true;
                _salesOrderLineLot.SalesOrderLineLotStatus
                    = CachedData.SalesOrderLineLotStatusList
                                                .Where((SalesOrderLineLotStatus sollstl) => { return sollstl.Code == "005"; })
                                                .FirstOrDefault();
                _salesOrderLineLot.IsChanged = true;
                // Save the lot
                try
                {
                    SalesOrderParameter.SaveSalesOrderLineLot(_salesOrderLineLot);
                }
                catch (Exception exp)
                {
                    // Show exceptions
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteSalesOrderLineLotErrorDialogMessage", exp.ToString()));
                    // disable processing
                    base.IsProcessing = false;
                    // Stop here
                    return false;
                }
                // Reload the sales order line lots
                LoadSalesOrderLineLotsData(this.SalesOrderLine);
                // disable processing
                base.IsProcessing = false;
            }
            return true;
        }

        #endregion
        #endregion

        #region Combobox events

        /// <summary>
        /// Handles the SelectionChanged event of the statusComboBox control.
        /// </summary>
        private void StatusComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // If the third status is selected
            if (this.statusComboBox.SelectedIndex == 2)
            {
                // Allow to change the price
                if (_salesOrderPermissions.SalesOrderChangePrice.AccessPrivilege == true)
                {
                    this.msrpTextBox.IsReadOnly = false;
                    this.costTextBox.IsReadOnly = false;
                    this.markupPercentageTextBox.IsReadOnly = false;
                    return;
                }
            }
            // Stop
            this.msrpTextBox.IsReadOnly = true;
            this.costTextBox.IsReadOnly = true;
            this.markupPercentageTextBox.IsReadOnly = true;
        }
        #endregion

        #endregion
    }
}
