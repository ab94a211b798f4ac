/*
 * Builds the invoice maintenance screen entirely in code: each control is created, stored in a
 * field, placed into nested grids through AddToGrid, and has its events attached to the class's
 * handler methods. The main grid has three columns: the search panel and invoice list in column 0,
 * a splitter in column 1, and the tabbed invoice details with the action buttons in column 2.
 * AddToGrid adds Auto-sized rows and columns on demand as controls are placed. SetStarRow and
 * SetStarColumn then turn chosen ones into star sizing, so each of those calls must come after the
 * row or column it names has been created.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Microsoft.Win32;
using Lorrania.Controls;
using Lorrania.Maintenance;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Security;
using Lorrania.ImportExport;
using Lorrania.Invoices.Reports;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Invoices;

namespace Lorrania.Invoices
{
    public partial class InvoiceMain : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Set to this at the start of InitializeComponent, so it always refers to the control that
        /// owns it.
        /// </summary>
        internal InvoiceMain invoiceMainUserControl;
        internal LorraniaGrid mainGrid;
        internal LorraniaContentControl otherControlsContentControl;
        internal LorraniaGrid otherControlsGrid;
        internal LorraniaLabel searchInvoiceStatusLabel;
        internal LorraniaComboBox searchInvoiceStatusComboBox;
        internal LorraniaLabel searchByLabel;
        internal LorraniaComboBox searchByComboBox;
        internal LorraniaLabel searchValueLabel;
        internal LorraniaTextBox searchValueTextBox;
        /// <summary>
        /// Placed in the same cell, row 2 column 1, as searchValueTextBox, so the two overlap in
        /// the layout.
        /// </summary>
        internal LorraniaComboBox searchValueComboBox;
        internal LorraniaLabel searchDateRangeLabel;
        internal LorraniaDateRangePicker searchDateRangePicker;
        internal LorraniaImageButton searchButton;
        internal LorraniaImageButton resetSearchButton;
        internal LorraniaImageSmallButton firstButton;
        internal LorraniaImageSmallButton previousButton;
        internal LorraniaImageSmallButton nextButton;
        internal LorraniaImageSmallButton lastButton;
        internal LorraniaListView invoiceListView;
        /// <summary>
        /// Sits in mainGrid column 1, which keeps its Auto width while columns 0 and 2 share the
        /// remaining width.
        /// </summary>
        internal LorraniaGridSplitter otherControlsGridSplitter;
        internal LorraniaGrid itemInformationGrid;
        internal LorraniaTabControl itemInformationTabControl;
        internal LorraniaTabItem invoiceTabItem;
        internal LorraniaGrid invoiceInformationGrid;
        internal LorraniaGroupBox headerGroupBox;
        internal LorraniaGrid headerGrid;
        internal LorraniaLabel customerLabel;
        internal LorraniaTextBox customerTextBox;
        internal LorraniaImageSmallButton searchCustomerButton;
        internal LorraniaImageButton editCustomerButton;
        internal LorraniaLabel statusLabel;
        /// <summary>
        /// Placed in column 1 beside statusLabel and used as the value cell for that row rather
        /// than as a caption.
        /// </summary>
        internal LorraniaLabel statusLabel1;
        internal LorraniaLabel invoiceNumberLabel;
        /// <summary>
        /// Value cell in column 1 beside invoiceNumberLabel, in the same way as statusLabel1.
        /// </summary>
        internal LorraniaLabel invoiceNumberLabel1;
        internal LorraniaLabel purchaseOrderNumberLabel;
        internal LorraniaTextBox purchaseOrderTextBox;
        internal LorraniaLabel createdDateLabel;
        internal LorraniaDateTextBox createdDateTextBox;
        internal LorraniaLabel confirmedDateLabel;
        internal LorraniaDatePicker confirmedDateDatePicker;
        internal LorraniaLabel postDateLabel;
        internal LorraniaDatePicker postDateDatePicker;
        internal LorraniaLabel shipDateLabel;
        internal LorraniaDatePicker shipDateDatePicker;
        internal LorraniaLabel paymentDueDateLabel;
        internal LorraniaDatePicker paymentDueDateDatePicker;
        internal LorraniaLabel discountDateLabel;
        internal LorraniaDatePicker discountDateDatePicker;
        internal LorraniaLabel externalReferenceNumberLabel;
        internal LorraniaTextBox externalReferenceNumberTextBox;
        /// <summary>
        /// Put in column 1 of row 11 with no label in column 0 of that row.
        /// </summary>
        internal LorraniaCheckBox exportedCheckBox;
        internal LorraniaLabel fobLabel;
        internal LorraniaTextBox fobTextBox;
        internal LorraniaLabel userDefinedLabel;
        internal LorraniaTextBox userDefinedTextBox;
        internal LorraniaLabel shipViaLabel;
        internal LorraniaComboBox shipViaComboBox;
        internal LorraniaLabel termsLabel;
        internal LorraniaComboBox termsComboBox;
        internal LorraniaLabel freightCodeLabel;
        internal LorraniaComboBox freightCodeComboBox;
        internal LorraniaLabel currencyCodeLabel;
        internal LorraniaComboBox currencyCodeComboBox;
        internal LorraniaLabel divisionCodeLabel;
        internal LorraniaComboBox divisionComboBox;
        internal LorraniaGroupBox lineItemsGroupBox;
        internal LorraniaGrid invoiceLineGrid;
        internal LorraniaDataGrid linesDataGrid;
        internal LorraniaGroupBox amountGroupBox;
        internal LorraniaGrid amountGrid;
        internal LorraniaLabel taxableAmountLabel;
        /// <summary>
        /// Of the nine currency text boxes in amountGrid, only freightTextBox has a ValueChanged
        /// handler attached.
        /// </summary>
        internal LorraniaStandardCurrencyTextBox taxableAmountTextBox;
        internal LorraniaLabel nonTaxableAmountLabel;
        internal LorraniaStandardCurrencyTextBox nonTaxableAmountTextBox;
        internal LorraniaLabel commissionAmountLabel;
        internal LorraniaStandardCurrencyTextBox commissionAmountTextBox;
        internal LorraniaLabel salesTax1AmountLabel;
        internal LorraniaStandardCurrencyTextBox salesTax1AmountTextBox;
        internal LorraniaLabel salesTax2AmountLabel;
        internal LorraniaStandardCurrencyTextBox salesTax2AmountTextBox;
        internal LorraniaLabel freightLabel;
        internal LorraniaStandardCurrencyTextBox freightTextBox;
        internal LorraniaLabel salesTax3AmountLabel;
        internal LorraniaStandardCurrencyTextBox salesTax3AmountTextBox;
        internal LorraniaLabel salesTax4AmountLabel;
        internal LorraniaStandardCurrencyTextBox salesTax4AmountTextBox;
        internal LorraniaLabel totalInvoiceLabel;
        internal LorraniaStandardCurrencyTextBox totalInvoiceTextBox;
        internal LorraniaTabItem shippingInformationTabItem;
        internal LorraniaGroupBox addressGroupBox;
        internal LorraniaGrid addressInformationGrid;
        internal LorraniaLabel shippingCustomerLabel;
        /// <summary>
        /// Placed in the address grid with no content assigned during construction.
        /// </summary>
        internal LorraniaContentControl shippingCustomerContentControl;
        internal LorraniaLabel shippingBillToLabel;
        internal LorraniaMultiColumnComboBox billToComboBox;
        internal LorraniaImageButton editBillingAddressButton;
        internal LorraniaImageButton addBillingAddressButton;
        internal LorraniaLabel shippingShipToLabel;
        internal LorraniaMultiColumnComboBox shipToComboBox;
        internal LorraniaImageButton editShippingAddressButton;
        internal LorraniaImageButton addShippingAddressButton;
        /// <summary>
        /// billToTextBox and shipToTextBox take column 1 of rows 3 and 4 without labels, under
        /// their matching combo boxes.
        /// </summary>
        internal LorraniaTextBox billToTextBox;
        internal LorraniaTextBox shipToTextBox;
        internal LorraniaGroupBox shippingInformationGroupBox;
        internal LorraniaGrid shippingInformationGrid;
        internal LorraniaLabel trackingNumberLabel;
        internal LorraniaTextBox trackingNumberTextBox;
        internal LorraniaImageButton trackingButton;
        internal LorraniaLabel carrierAccountNumberLabel;
        internal LorraniaTextBox carrierAccountTextBox;
        internal LorraniaTabItem salespersonsInformationTabItem;
        internal LorraniaGrid salespersonsInformationGrid;
        internal LorraniaListView salespersonsListView;
        internal LorraniaGrid salespersonsButtonsGrid;
        internal LorraniaImageButton addSalespersonButton;
        internal LorraniaImageButton editSalespersonButton;
        internal LorraniaImageButton deleteSalespersonButton;
        internal LorraniaTabItem invoicePaymentInformationTabItem;
        internal LorraniaGrid invoicePaymentInformationGrid;
        internal LorraniaListView paymentsListView;
        internal LorraniaImageButton refreshInvoicePaymentsButton;
        /// <summary>
        /// The only tab item with a GotFocus handler attached.
        /// </summary>
        internal LorraniaTabItem activityLogTabItem;
        internal LorraniaGrid activityLogTabGrid;
        internal LorraniaGroupBox activityDateRangeGroupBox;
        internal LorraniaLabel activityDateRangeLabel;
        /// <summary>
        /// Unlike searchDateRangePicker, this picker has no date-change handlers attached.
        /// </summary>
        internal LorraniaDateRangePicker activityDateRangePicker;
        internal LorraniaImageButton searchActivityButton;
        internal LorraniaDataGrid activityLogsDataGrid;
        internal LorraniaTabItem miscellaneousTabItem;
        internal LorraniaGrid miscellaneousInformationGrid;
        internal LorraniaGroupBox notesGroupBox;
        internal LorraniaLabel shippingNotesLabel;
        internal LorraniaTextBox shippingNotesTextBox;
        internal LorraniaLabel commentsLabel;
        internal LorraniaTextBox commentsTextBox;
        /// <summary>
        /// Row 1 of itemInformationGrid stays Auto height, so the buttons sit below the tab
        /// control, which takes the star-sized row 0.
        /// </summary>
        internal LorraniaGrid buttonsGrid;
        internal LorraniaImageButton newButton;
        internal LorraniaImageButton editButton;
        internal LorraniaImageButton saveButton;
        internal LorraniaImageButton resetButton;
        internal LorraniaImageButton confirmButton;
        internal LorraniaImageButton unconfirmButton;
        internal LorraniaImageButton postButton;
        internal LorraniaImageButton unpostButton;
        internal LorraniaImageButton documentButton;
        internal LorraniaImageButton exportButton;
        internal LorraniaImageButton printButton;
        internal LorraniaImageButton closeButton;

        /// <summary>
        /// Call order matters here: each SetStarRow or SetStarColumn call follows the AddToGrid
        /// call that first creates that index. For example, SetStarColumn(mainGrid, 2) works only
        /// after itemInformationGrid has been placed in column 2, which grows mainGrid to three
        /// columns.
        /// </summary>
        private void InitializeComponent()
        {
            invoiceMainUserControl = this;

            mainGrid = new LorraniaGrid();
            Content = mainGrid;

            // Search and list area
            otherControlsContentControl = new LorraniaContentControl();
            AddToGrid(mainGrid, otherControlsContentControl, 0, 0);

            otherControlsGrid = new LorraniaGrid();
            otherControlsContentControl.Content = otherControlsGrid;

            searchInvoiceStatusLabel = new LorraniaLabel();
            AddToGrid(otherControlsGrid, searchInvoiceStatusLabel, 0, 0);
            searchInvoiceStatusComboBox = new LorraniaComboBox();
            searchInvoiceStatusComboBox.SelectionChanged += SearchInvoiceStatusComboBox_SelectionChanged;
            AddToGrid(otherControlsGrid, searchInvoiceStatusComboBox, 0, 1);

            searchByLabel = new LorraniaLabel();
            AddToGrid(otherControlsGrid, searchByLabel, 1, 0);
            searchByComboBox = new LorraniaComboBox();
            searchByComboBox.SelectionChanged += SearchByComboBox_SelectionChanged;
            AddToGrid(otherControlsGrid, searchByComboBox, 1, 1);

            searchValueLabel = new LorraniaLabel();
            AddToGrid(otherControlsGrid, searchValueLabel, 2, 0);
            searchValueTextBox = new LorraniaTextBox();
            searchValueTextBox.KeyDown += SearchTextBox_KeyDown;
            AddToGrid(otherControlsGrid, searchValueTextBox, 2, 1);
            searchValueComboBox = new LorraniaComboBox();
            AddToGrid(otherControlsGrid, searchValueComboBox, 2, 1);

            searchDateRangeLabel = new LorraniaLabel();
            AddToGrid(otherControlsGrid, searchDateRangeLabel, 3, 0);
            searchDateRangePicker = new LorraniaDateRangePicker();
            searchDateRangePicker.StartDateChanged += SearchDateRangePicker_StartDateChanged;
            searchDateRangePicker.EndDateChanged += SearchDateRangePicker_EndDateChanged;
            AddToGrid(otherControlsGrid, searchDateRangePicker, 3, 1);

            StackPanel searchButtonsPanel = new StackPanel { Orientation = Orientation.Horizontal };
            searchButton = new LorraniaImageButton();
            searchButton.Click += SearchButton_Click;
            searchButtonsPanel.Children.Add(searchButton);
            resetSearchButton = new LorraniaImageButton();
            resetSearchButton.Click += ResetSearchButton_Click;
            searchButtonsPanel.Children.Add(resetSearchButton);
            AddToGrid(otherControlsGrid, searchButtonsPanel, 4, 0, 2);

            StackPanel navigationPanel = new StackPanel { Orientation = Orientation.Horizontal };
            firstButton = new LorraniaImageSmallButton();
            firstButton.Click += FirstButton_Click;
            navigationPanel.Children.Add(firstButton);
            previousButton = new LorraniaImageSmallButton();
            previousButton.Click += PreviousButton_Click;
            navigationPanel.Children.Add(previousButton);
            nextButton = new LorraniaImageSmallButton();
            nextButton.Click += NextButton_Click;
            navigationPanel.Children.Add(nextButton);
            lastButton = new LorraniaImageSmallButton();
            lastButton.Click += LastButton_Click;
            navigationPanel.Children.Add(lastButton);
            AddToGrid(otherControlsGrid, navigationPanel, 5, 0, 2);

            invoiceListView = new LorraniaListView();
            invoiceListView.SelectionChanged += MainListControl_SelectionChanged;
            AddToGrid(otherControlsGrid, invoiceListView, 6, 0, 2);
            SetStarRow(otherControlsGrid, 6);
            SetStarColumn(otherControlsGrid, 1);

            otherControlsGridSplitter = new LorraniaGridSplitter();
            AddToGrid(mainGrid, otherControlsGridSplitter, 0, 1);

            // Item information area
            itemInformationGrid = new LorraniaGrid();
            AddToGrid(mainGrid, itemInformationGrid, 0, 2);
            SetStarColumn(mainGrid, 0);
            SetStarColumn(mainGrid, 2);
            SetStarRow(mainGrid, 0);

            itemInformationTabControl = new LorraniaTabControl();
            AddToGrid(itemInformationGrid, itemInformationTabControl, 0, 0);
            SetStarRow(itemInformationGrid, 0);
            SetStarColumn(itemInformationGrid, 0);

            // Invoice tab
            invoiceTabItem = new LorraniaTabItem();
            itemInformationTabControl.Items.Add(invoiceTabItem);
            invoiceInformationGrid = new LorraniaGrid();
            invoiceTabItem.Content = invoiceInformationGrid;

            headerGroupBox = new LorraniaGroupBox();
            AddToGrid(invoiceInformationGrid, headerGroupBox, 0, 0);
            headerGrid = new LorraniaGrid();
            headerGroupBox.Content = headerGrid;

            customerLabel = new LorraniaLabel();
            AddToGrid(headerGrid, customerLabel, 0, 0);
            customerTextBox = new LorraniaTextBox();
            AddToGrid(headerGrid, customerTextBox, 0, 1);
            searchCustomerButton = new LorraniaImageSmallButton();
            searchCustomerButton.Click += SearchCustomerButton_Click;
            AddToGrid(headerGrid, searchCustomerButton, 0, 2);
            editCustomerButton = new LorraniaImageButton();
            editCustomerButton.Click += EditCustomerButton_Click;
            AddToGrid(headerGrid, editCustomerButton, 0, 3);

            statusLabel = new LorraniaLabel();
            AddToGrid(headerGrid, statusLabel, 1, 0);
            statusLabel1 = new LorraniaLabel();
            AddToGrid(headerGrid, statusLabel1, 1, 1);

            invoiceNumberLabel = new LorraniaLabel();
            AddToGrid(headerGrid, invoiceNumberLabel, 2, 0);
            invoiceNumberLabel1 = new LorraniaLabel();
            AddToGrid(headerGrid, invoiceNumberLabel1, 2, 1);

            purchaseOrderNumberLabel = new LorraniaLabel();
            AddToGrid(headerGrid, purchaseOrderNumberLabel, 3, 0);
            purchaseOrderTextBox = new LorraniaTextBox();
            purchaseOrderTextBox.TextChanged += TextBox_TextChanged;
            AddToGrid(headerGrid, purchaseOrderTextBox, 3, 1);

            createdDateLabel = new LorraniaLabel();
            AddToGrid(headerGrid, createdDateLabel, 4, 0);
            createdDateTextBox = new LorraniaDateTextBox();
            AddToGrid(headerGrid, createdDateTextBox, 4, 1);

            confirmedDateLabel = new LorraniaLabel();
            AddToGrid(headerGrid, confirmedDateLabel, 5, 0);
            confirmedDateDatePicker = new LorraniaDatePicker();
            confirmedDateDatePicker.ValueChanged += DatePicker_ValueChanged;
            AddToGrid(headerGrid, confirmedDateDatePicker, 5, 1);

            postDateLabel = new LorraniaLabel();
            AddToGrid(headerGrid, postDateLabel, 6, 0);
            postDateDatePicker = new LorraniaDatePicker();
            postDateDatePicker.ValueChanged += DatePicker_ValueChanged;
            AddToGrid(headerGrid, postDateDatePicker, 6, 1);

            shipDateLabel = new LorraniaLabel();
            AddToGrid(headerGrid, shipDateLabel, 7, 0);
            shipDateDatePicker = new LorraniaDatePicker();
            shipDateDatePicker.ValueChanged += ShipDateDatePicker_ValueChanged;
            AddToGrid(headerGrid, shipDateDatePicker, 7, 1);

            paymentDueDateLabel = new LorraniaLabel();
            AddToGrid(headerGrid, paymentDueDateLabel, 8, 0);
            paymentDueDateDatePicker = new LorraniaDatePicker();
            paymentDueDateDatePicker.ValueChanged += DateTimePicker_ValueChanged;
            AddToGrid(headerGrid, paymentDueDateDatePicker, 8, 1);

            discountDateLabel = new LorraniaLabel();
            AddToGrid(headerGrid, discountDateLabel, 9, 0);
            discountDateDatePicker = new LorraniaDatePicker();
            discountDateDatePicker.ValueChanged += DateTimePicker_ValueChanged;
            AddToGrid(headerGrid, discountDateDatePicker, 9, 1);

            externalReferenceNumberLabel = new LorraniaLabel();
            AddToGrid(headerGrid, externalReferenceNumberLabel, 10, 0);
            externalReferenceNumberTextBox = new LorraniaTextBox();
            AddToGrid(headerGrid, externalReferenceNumberTextBox, 10, 1);

            exportedCheckBox = new LorraniaCheckBox();
            exportedCheckBox.Checked += CheckBox_Checked;
            exportedCheckBox.Unchecked += CheckBox_Unchecked;
            AddToGrid(headerGrid, exportedCheckBox, 11, 1);

            fobLabel = new LorraniaLabel();
            AddToGrid(headerGrid, fobLabel, 12, 0);
            fobTextBox = new LorraniaTextBox();
            fobTextBox.TextChanged += TextBox_TextChanged;
            AddToGrid(headerGrid, fobTextBox, 12, 1);

            userDefinedLabel = new LorraniaLabel();
            AddToGrid(headerGrid, userDefinedLabel, 13, 0);
            userDefinedTextBox = new LorraniaTextBox();
            userDefinedTextBox.TextChanged += TextBox_TextChanged;
            AddToGrid(headerGrid, userDefinedTextBox, 13, 1);

            shipViaLabel = new LorraniaLabel();
            AddToGrid(headerGrid, shipViaLabel, 14, 0);
            shipViaComboBox = new LorraniaComboBox();
            shipViaComboBox.SelectionChanged += ComboBox_SelectionChanged;
            AddToGrid(headerGrid, shipViaComboBox, 14, 1);

            termsLabel = new LorraniaLabel();
            AddToGrid(headerGrid, termsLabel, 15, 0);
            termsComboBox = new LorraniaComboBox();
            termsComboBox.SelectionChanged += TermsComboBox_SelectionChanged;
            AddToGrid(headerGrid, termsComboBox, 15, 1);

            freightCodeLabel = new LorraniaLabel();
            AddToGrid(headerGrid, freightCodeLabel, 16, 0);
            freightCodeComboBox = new LorraniaComboBox();
            freightCodeComboBox.SelectionChanged += ComboBox_SelectionChanged;
            AddToGrid(headerGrid, freightCodeComboBox, 16, 1);

            currencyCodeLabel = new LorraniaLabel();
            AddToGrid(headerGrid, currencyCodeLabel, 17, 0);
            currencyCodeComboBox = new LorraniaComboBox();
            currencyCodeComboBox.SelectionChanged += ComboBox_SelectionChanged;
            AddToGrid(headerGrid, currencyCodeComboBox, 17, 1);

            divisionCodeLabel = new LorraniaLabel();
            AddToGrid(headerGrid, divisionCodeLabel, 18, 0);
            divisionComboBox = new LorraniaComboBox();
            divisionComboBox.SelectionChanged += ComboBox_SelectionChanged;
            AddToGrid(headerGrid, divisionComboBox, 18, 1);
            SetStarColumn(headerGrid, 1);

            lineItemsGroupBox = new LorraniaGroupBox();
            AddToGrid(invoiceInformationGrid, lineItemsGroupBox, 1, 0);
            invoiceLineGrid = new LorraniaGrid();
            lineItemsGroupBox.Content = invoiceLineGrid;
            linesDataGrid = new LorraniaDataGrid();
            linesDataGrid.SelectionChanged += LinesDataGrid_SelectionChanged;
            linesDataGrid.Add += LinesDataGrid_Add;
            linesDataGrid.Edit += LinesDataGrid_Edit;
            linesDataGrid.Delete += LinesDataGrid_Delete;
            AddToGrid(invoiceLineGrid, linesDataGrid, 0, 0);
            SetStarRow(invoiceLineGrid, 0);
            SetStarColumn(invoiceLineGrid, 0);

            amountGroupBox = new LorraniaGroupBox();
            AddToGrid(invoiceInformationGrid, amountGroupBox, 2, 0);
            amountGrid = new LorraniaGrid();
            amountGroupBox.Content = amountGrid;

            taxableAmountLabel = new LorraniaLabel();
            AddToGrid(amountGrid, taxableAmountLabel, 0, 0);
            taxableAmountTextBox = new LorraniaStandardCurrencyTextBox();
            AddToGrid(amountGrid, taxableAmountTextBox, 0, 1);

            nonTaxableAmountLabel = new LorraniaLabel();
            AddToGrid(amountGrid, nonTaxableAmountLabel, 1, 0);
            nonTaxableAmountTextBox = new LorraniaStandardCurrencyTextBox();
            AddToGrid(amountGrid, nonTaxableAmountTextBox, 1, 1);

            commissionAmountLabel = new LorraniaLabel();
            AddToGrid(amountGrid, commissionAmountLabel, 2, 0);
            commissionAmountTextBox = new LorraniaStandardCurrencyTextBox();
            AddToGrid(amountGrid, commissionAmountTextBox, 2, 1);

            salesTax1AmountLabel = new LorraniaLabel();
            AddToGrid(amountGrid, salesTax1AmountLabel, 3, 0);
            salesTax1AmountTextBox = new LorraniaStandardCurrencyTextBox();
            AddToGrid(amountGrid, salesTax1AmountTextBox, 3, 1);

            salesTax2AmountLabel = new LorraniaLabel();
            AddToGrid(amountGrid, salesTax2AmountLabel, 4, 0);
            salesTax2AmountTextBox = new LorraniaStandardCurrencyTextBox();
            AddToGrid(amountGrid, salesTax2AmountTextBox, 4, 1);

            freightLabel = new LorraniaLabel();
            AddToGrid(amountGrid, freightLabel, 5, 0);
            freightTextBox = new LorraniaStandardCurrencyTextBox();
            freightTextBox.ValueChanged += CalculateTextBox_ValueChanged;
            AddToGrid(amountGrid, freightTextBox, 5, 1);

            salesTax3AmountLabel = new LorraniaLabel();
            AddToGrid(amountGrid, salesTax3AmountLabel, 6, 0);
            salesTax3AmountTextBox = new LorraniaStandardCurrencyTextBox();
            AddToGrid(amountGrid, salesTax3AmountTextBox, 6, 1);

            salesTax4AmountLabel = new LorraniaLabel();
            AddToGrid(amountGrid, salesTax4AmountLabel, 7, 0);
            salesTax4AmountTextBox = new LorraniaStandardCurrencyTextBox();
            AddToGrid(amountGrid, salesTax4AmountTextBox, 7, 1);

            totalInvoiceLabel = new LorraniaLabel();
            AddToGrid(amountGrid, totalInvoiceLabel, 8, 0);
            totalInvoiceTextBox = new LorraniaStandardCurrencyTextBox();
            AddToGrid(amountGrid, totalInvoiceTextBox, 8, 1);

            SetStarRow(invoiceInformationGrid, 1);
            SetStarColumn(invoiceInformationGrid, 0);

            // Shipping information tab
            shippingInformationTabItem = new LorraniaTabItem();
            itemInformationTabControl.Items.Add(shippingInformationTabItem);
            StackPanel shippingPanel = new StackPanel();
            shippingInformationTabItem.Content = shippingPanel;

            addressGroupBox = new LorraniaGroupBox();
            shippingPanel.Children.Add(addressGroupBox);
            addressInformationGrid = new LorraniaGrid();
            addressGroupBox.Content = addressInformationGrid;

            shippingCustomerLabel = new LorraniaLabel();
            AddToGrid(addressInformationGrid, shippingCustomerLabel, 0, 0);
            shippingCustomerContentControl = new LorraniaContentControl();
            AddToGrid(addressInformationGrid, shippingCustomerContentControl, 0, 1);

            shippingBillToLabel = new LorraniaLabel();
            AddToGrid(addressInformationGrid, shippingBillToLabel, 1, 0);
            billToComboBox = new LorraniaMultiColumnComboBox();
            billToComboBox.SelectionChanged += BillToComboBox_SelectionChanged;
            AddToGrid(addressInformationGrid, billToComboBox, 1, 1);
            editBillingAddressButton = new LorraniaImageButton();
            editBillingAddressButton.Click += EditBillingAddressButton_Click;
            AddToGrid(addressInformationGrid, editBillingAddressButton, 1, 2);
            addBillingAddressButton = new LorraniaImageButton();
            addBillingAddressButton.Click += AddBillingAddressButton_Click;
            AddToGrid(addressInformationGrid, addBillingAddressButton, 1, 3);

            shippingShipToLabel = new LorraniaLabel();
            AddToGrid(addressInformationGrid, shippingShipToLabel, 2, 0);
            shipToComboBox = new LorraniaMultiColumnComboBox();
            shipToComboBox.SelectionChanged += ShipToComboBox_SelectionChanged;
            AddToGrid(addressInformationGrid, shipToComboBox, 2, 1);
            editShippingAddressButton = new LorraniaImageButton();
            editShippingAddressButton.Click += EditShippingAddressButton_Click;
            AddToGrid(addressInformationGrid, editShippingAddressButton, 2, 2);
            addShippingAddressButton = new LorraniaImageButton();
            addShippingAddressButton.Click += AddShippingAddressButton_Click;
            AddToGrid(addressInformationGrid, addShippingAddressButton, 2, 3);

            billToTextBox = new LorraniaTextBox();
            AddToGrid(addressInformationGrid, billToTextBox, 3, 1);
            shipToTextBox = new LorraniaTextBox();
            AddToGrid(addressInformationGrid, shipToTextBox, 4, 1);
            SetStarColumn(addressInformationGrid, 1);

            shippingInformationGroupBox = new LorraniaGroupBox();
            shippingPanel.Children.Add(shippingInformationGroupBox);
            shippingInformationGrid = new LorraniaGrid();
            shippingInformationGroupBox.Content = shippingInformationGrid;

            trackingNumberLabel = new LorraniaLabel();
            AddToGrid(shippingInformationGrid, trackingNumberLabel, 0, 0);
            trackingNumberTextBox = new LorraniaTextBox();
            trackingNumberTextBox.TextChanged += TrackingNumberTextBox_TextChanged;
            AddToGrid(shippingInformationGrid, trackingNumberTextBox, 0, 1);
            trackingButton = new LorraniaImageButton();
            trackingButton.Click += TrackingButton_Click;
            AddToGrid(shippingInformationGrid, trackingButton, 0, 2);

            carrierAccountNumberLabel = new LorraniaLabel();
            AddToGrid(shippingInformationGrid, carrierAccountNumberLabel, 1, 0);
            carrierAccountTextBox = new LorraniaTextBox();
            carrierAccountTextBox.TextChanged += TextBox_TextChanged;
            AddToGrid(shippingInformationGrid, carrierAccountTextBox, 1, 1);
            SetStarColumn(shippingInformationGrid, 1);

            // Salespersons tab
            salespersonsInformationTabItem = new LorraniaTabItem();
            itemInformationTabControl.Items.Add(salespersonsInformationTabItem);
            salespersonsInformationGrid = new LorraniaGrid();
            salespersonsInformationTabItem.Content = salespersonsInformationGrid;

            salespersonsListView = new LorraniaListView();
            salespersonsListView.SelectionChanged += SalespersonsListView_SelectionChanged;
            salespersonsListView.MouseDoubleClick += SalespersonsListView_MouseDoubleClick;
            AddToGrid(salespersonsInformationGrid, salespersonsListView, 0, 0);

            salespersonsButtonsGrid = new LorraniaGrid();
            AddToGrid(salespersonsInformationGrid, salespersonsButtonsGrid, 0, 1);
            SetStarRow(salespersonsInformationGrid, 0);
            SetStarColumn(salespersonsInformationGrid, 0);

            addSalespersonButton = new LorraniaImageButton();
            addSalespersonButton.Click += AddSalespersonButton_Click;
            AddToGrid(salespersonsButtonsGrid, addSalespersonButton, 0, 0);
            editSalespersonButton = new LorraniaImageButton();
            editSalespersonButton.Click += EditSalespersonButton_Click;
            AddToGrid(salespersonsButtonsGrid, editSalespersonButton, 1, 0);
            deleteSalespersonButton = new LorraniaImageButton();
            deleteSalespersonButton.Click += DeleteSalespersonButton_Click;
            AddToGrid(salespersonsButtonsGrid, deleteSalespersonButton, 2, 0);

            // Payments tab
            invoicePaymentInformationTabItem = new LorraniaTabItem();
            itemInformationTabControl.Items.Add(invoicePaymentInformationTabItem);
            invoicePaymentInformationGrid = new LorraniaGrid();
            invoicePaymentInformationTabItem.Content = invoicePaymentInformationGrid;

            paymentsListView = new LorraniaListView();
            paymentsListView.SelectionChanged += PaymentsListView_SelectionChanged;
            paymentsListView.MouseDoubleClick += PaymentsListView_MouseDoubleClick;
            AddToGrid(invoicePaymentInformationGrid, paymentsListView, 0, 0);
            refreshInvoicePaymentsButton = new LorraniaImageButton();
            refreshInvoicePaymentsButton.Click += RefreshInvoicePaymentsButton_Click;
            AddToGrid(invoicePaymentInformationGrid, refreshInvoicePaymentsButton, 1, 0);
            SetStarRow(invoicePaymentInformationGrid, 0);
            SetStarColumn(invoicePaymentInformationGrid, 0);

            // Activity log tab
            activityLogTabItem = new LorraniaTabItem();
            activityLogTabItem.GotFocus += ActivityLogTabItem_GotFocus;
            itemInformationTabControl.Items.Add(activityLogTabItem);
            activityLogTabGrid = new LorraniaGrid();
            activityLogTabItem.Content = activityLogTabGrid;

            activityDateRangeGroupBox = new LorraniaGroupBox();
            AddToGrid(activityLogTabGrid, activityDateRangeGroupBox, 0, 0);
            Grid activityDateRangeGrid = new Grid();
            activityDateRangeGroupBox.Content = activityDateRangeGrid;

            activityDateRangeLabel = new LorraniaLabel();
            AddToGrid(activityDateRangeGrid, activityDateRangeLabel, 0, 0);
            activityDateRangePicker = new LorraniaDateRangePicker();
            AddToGrid(activityDateRangeGrid, activityDateRangePicker, 0, 1);
            searchActivityButton = new LorraniaImageButton();
            searchActivityButton.Click += SearchActivityButton_Click;
            AddToGrid(activityDateRangeGrid, searchActivityButton, 0, 2);

            activityLogsDataGrid = new LorraniaDataGrid();
            activityLogsDataGrid.CellValueChanged += ActivityLogsDataGrid_CellValueChanged;
            AddToGrid(activityLogTabGrid, activityLogsDataGrid, 1, 0);
            SetStarRow(activityLogTabGrid, 1);
            SetStarColumn(activityLogTabGrid, 0);

            // Miscellaneous tab
            miscellaneousTabItem = new LorraniaTabItem();
            itemInformationTabControl.Items.Add(miscellaneousTabItem);
            miscellaneousInformationGrid = new LorraniaGrid();
            miscellaneousTabItem.Content = miscellaneousInformationGrid;

            notesGroupBox = new LorraniaGroupBox();
            AddToGrid(miscellaneousInformationGrid, notesGroupBox, 0, 0);
            SetStarColumn(miscellaneousInformationGrid, 0);
            Grid notesGrid = new Grid();
            notesGroupBox.Content = notesGrid;

            shippingNotesLabel = new LorraniaLabel();
            AddToGrid(notesGrid, shippingNotesLabel, 0, 0);
            shippingNotesTextBox = new LorraniaTextBox();
            shippingNotesTextBox.TextChanged += TextBox_TextChanged;
            AddToGrid(notesGrid, shippingNotesTextBox, 0, 1);

            commentsLabel = new LorraniaLabel();
            AddToGrid(notesGrid, commentsLabel, 1, 0);
            commentsTextBox = new LorraniaTextBox();
            commentsTextBox.TextChanged += TextBox_TextChanged;
            AddToGrid(notesGrid, commentsTextBox, 1, 1);
            SetStarColumn(notesGrid, 1);

            // Action buttons
            buttonsGrid = new LorraniaGrid();
            AddToGrid(itemInformationGrid, buttonsGrid, 1, 0);

            newButton = new LorraniaImageButton();
            newButton.Click += NewButton_Click;
            AddToGrid(buttonsGrid, newButton, 0, 0);
            editButton = new LorraniaImageButton();
            editButton.Click += EditButton_Click;
            AddToGrid(buttonsGrid, editButton, 0, 1);
            saveButton = new LorraniaImageButton();
            saveButton.Click += SaveButton_Click;
            AddToGrid(buttonsGrid, saveButton, 0, 2);
            resetButton = new LorraniaImageButton();
            resetButton.Click += ResetButton_Click;
            AddToGrid(buttonsGrid, resetButton, 0, 3);
            confirmButton = new LorraniaImageButton();
            confirmButton.Click += ConfirmButton_Click;
            AddToGrid(buttonsGrid, confirmButton, 0, 4);
            unconfirmButton = new LorraniaImageButton();
            unconfirmButton.Click += UnconfirmButton_Click;
            AddToGrid(buttonsGrid, unconfirmButton, 0, 5);
            postButton = new LorraniaImageButton();
            postButton.Click += PostButton_Click;
            AddToGrid(buttonsGrid, postButton, 0, 6);
            unpostButton = new LorraniaImageButton();
            unpostButton.Click += UnpostButton_Click;
            AddToGrid(buttonsGrid, unpostButton, 0, 7);
            documentButton = new LorraniaImageButton();
            documentButton.Click += DocumentButton_Click;
            AddToGrid(buttonsGrid, documentButton, 0, 8);
            exportButton = new LorraniaImageButton();
            exportButton.Click += ExportButton_Click;
            AddToGrid(buttonsGrid, exportButton, 0, 9);
            printButton = new LorraniaImageButton();
            printButton.Click += PrintButton_Click;
            AddToGrid(buttonsGrid, printButton, 0, 10);
            closeButton = new LorraniaImageButton();
            closeButton.Click += CloseButton_Click;
            AddToGrid(buttonsGrid, closeButton, 0, 11);
        }

        /// <summary>
        /// Places element at the given cell, first growing the grid so the cell exists. For an
        /// empty grid, AddToGrid(g, e, 4, 0, 2) adds rows 0 to 4 and columns 0 and 1, all
        /// Auto-sized. Existing definitions are never removed or resized, so star sizing set
        /// earlier survives later calls.
        /// </summary>
        private static void AddToGrid(Grid grid, UIElement element, int row, int column, int columnSpan = 1)
        {
            // Uses <= because row is a zero-based index: row 4 needs a count of 5.
            while (grid.RowDefinitions.Count <= row)
            {
                // New rows start as Auto, so they size to their content unless SetStarRow changes
                // them later.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            // Compares against column + columnSpan so that every column covered by the span
            // exists, not just the first one.
            while (grid.ColumnDefinitions.Count < column + columnSpan)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            }
            // Row, column and span are attached properties, so they are stored on the element and
            // read by whichever grid later holds it as a child.
            Grid.SetRow(element, row);
            Grid.SetColumn(element, column);
            Grid.SetColumnSpan(element, columnSpan);
            // Because both the text box and the combo box are added to row 2, column 1, the second
            // one added appears on top of the first.
            grid.Children.Add(element);
        }

        /// <summary>
        /// Expects the row to exist already; an index past RowDefinitions.Count throws instead of
        /// adding a row.
        /// </summary>
        private static void SetStarRow(Grid grid, int row)
        {
            // A weight of 1 star gives this row the height left over after the Auto rows are
            // sized.
            grid.RowDefinitions[row].Height = new GridLength(1, GridUnitType.Star);
        }

        /// <summary>
        /// Like SetStarRow, this expects an existing index and does not create the column.
        /// </summary>
        private static void SetStarColumn(Grid grid, int column)
        {
            // When more than one column has 1 star, they split the leftover width evenly: mainGrid
            // columns 0 and 2 each get half of what remains after the splitter column.
            grid.ColumnDefinitions[column].Width = new GridLength(1, GridUnitType.Star);
        }
    }
}
