/*
 * Builds the purchase order receiving screen from its XAML and then subscribes its code-behind
 * handlers to the controls' events, group by group: search, list navigation, header fields, lines
 * grid, totals, billing, quality control, activity log and the command buttons. Several controls
 * share one handler, such as the three header text boxes on TextBox_TextChanged and the four
 * header check boxes on CheckBox_Checked and CheckBox_Unchecked, while others get their own. The
 * handlers themselves live in other parts of this partial class; this part only decides which
 * event reaches which handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Lorrania.Controls;
using Lorrania.Client.Controls;

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseOrderReceivingMain.xaml
    /// </summary>
    public partial class PurchaseOrderReceivingMain : LorraniaMaintenanceWindowUserControl
    {
    #region fields
    #endregion

    #region constructors and destructor
        /// <summary>
        /// The constructor is the only caller of AttachEventHandlers here, so each handler is
        /// subscribed exactly once per instance.
        /// </summary>
        public PurchaseOrderReceivingMain()
        {
            // InitializeComponent must run first because it creates the named controls from the
            // XAML; before it those fields are null and each += below would throw
            // NullReferenceException.
            InitializeComponent();
            // Wiring after InitializeComponent also means that events raised while the XAML sets
            // its initial values never reach these handlers.
            AttachEventHandlers();
        }
    #endregion

    #region event wiring
        /// <summary>
        /// Nothing here unsubscribes, so the handlers stay attached for the control's lifetime, and
        /// calling this method a second time would make every handler run twice per event.
        /// </summary>
        private void AttachEventHandlers()
        {
            // search area
            searchPurchaseOrderReceivingStatusComboBox.SelectionChanged += new SelectionChangedEventHandler(SearchPurchaseOrderReceivingStatusComboBox_SelectionChanged);
            searchByComboBox.SelectionChanged += new SelectionChangedEventHandler(SearchByComboBox_SelectionChanged);
            // KeyDown fires for every key pressed in the search box, so the handler sees each key,
            // not just a finished entry.
            searchValueTextBox.KeyDown += new KeyEventHandler(SearchTextBox_KeyDown);
            // The start and end of each range picker have separate handlers, so a change to one
            // end can be handled apart from the other.
            searchDateRangePicker.StartDateChanged += new RoutedPropertyChangedEventHandler<object>(SearchDateRangePicker_StartDateChanged);
            searchDateRangePicker.EndDateChanged += new RoutedPropertyChangedEventHandler<object>(SearchDateRangePicker_EndDateChanged);
            // The post date range has its own pair of handlers, distinct from the search date
            // range above.
            searchPostDateRangePicker.StartDateChanged += new RoutedPropertyChangedEventHandler<object>(SearchPostDateRangePicker_StartDateChanged);
            searchPostDateRangePicker.EndDateChanged += new RoutedPropertyChangedEventHandler<object>(SearchPostDateRangePicker_EndDateChanged);
            searchButton.Click += new RoutedEventHandler(SearchButton_Click);
            resetSearchButton.Click += new RoutedEventHandler(ResetSearchButton_Click);

            // navigation
            firstButton.Click += new RoutedEventHandler(FirstButton_Click);
            // Each navigation button has its own click handler rather than one shared handler.
            previousButton.Click += new RoutedEventHandler(PreviousButton_Click);
            nextButton.Click += new RoutedEventHandler(NextButton_Click);
            lastButton.Click += new RoutedEventHandler(LastButton_Click);
            // Selection changes in the main list go to a handler named for a generic main list
            // control rather than for this list view.
            purchaseOrderReceivingListView.SelectionChanged += new SelectionChangedEventHandler(MainListControl_SelectionChanged);

            // header
            searchSupplierButton.Click += new RoutedEventHandler(SearchSupplierButton_Click);
            editSupplierButton.Click += new RoutedEventHandler(EditSupplierButton_Click);
            // The same TextChanged handler serves receiveDateTextBox, invoiceNumberTextBox and
            // externalReferenceNumberTextBox; it gets the firing box as sender.
            receiveDateTextBox.TextChanged += new TextChangedEventHandler(TextBox_TextChanged);
            // Due, discount and post date pickers share DatePicker_ValueChanged, while the invoice
            // date picker below has its own handler.
            dueDateDatePicker.ValueChanged += new RoutedPropertyChangedEventHandler<object>(DatePicker_ValueChanged);
            discountDateDatePicker.ValueChanged += new RoutedPropertyChangedEventHandler<object>(DatePicker_ValueChanged);
            invoiceDateDatePicker.ValueChanged += new RoutedPropertyChangedEventHandler<object>(InvoiceDateDatePicker_ValueChanged);
            invoiceNumberTextBox.TextChanged += new TextChangedEventHandler(TextBox_TextChanged);
            postDateDatePicker.ValueChanged += new RoutedPropertyChangedEventHandler<object>(DatePicker_ValueChanged);
            // Approved, exported, paid in full and certifications received all share one Checked
            // and one Unchecked handler, so checking and unchecking reach different methods.
            approvedCheckBox.Checked += new RoutedEventHandler(CheckBox_Checked);
            approvedCheckBox.Unchecked += new RoutedEventHandler(CheckBox_Unchecked);
            exportedCheckBox.Checked += new RoutedEventHandler(CheckBox_Checked);
            exportedCheckBox.Unchecked += new RoutedEventHandler(CheckBox_Unchecked);
            paidInFullCheckBox.Checked += new RoutedEventHandler(CheckBox_Checked);
            paidInFullCheckBox.Unchecked += new RoutedEventHandler(CheckBox_Unchecked);
            // The home currency check box has its own pair of handlers instead of the shared check
            // box ones.
            showByHomeCurrencyCheckBox.Checked += new RoutedEventHandler(ShowByHomeCurrencyCheckBox_Checked);
            showByHomeCurrencyCheckBox.Unchecked += new RoutedEventHandler(ShowByHomeCurrencyCheckBox_Unchecked);
            certificationsReceivedCheckBox.Checked += new RoutedEventHandler(CheckBox_Checked);
            certificationsReceivedCheckBox.Unchecked += new RoutedEventHandler(CheckBox_Unchecked);
            termComboBox.SelectionChanged += new SelectionChangedEventHandler(TermComboBox_SelectionChanged);
            currencyCodeComboBox.SelectionChanged += new SelectionChangedEventHandler(CurrencyCodeComboBox_SelectionChanged);
            // TextBox_ValueChanged serves both this conversion value box and freightChargeTextBox
            // in the totals area.
            conversionValueTextBox.ValueChanged += new RoutedPropertyChangedEventHandler<object>(TextBox_ValueChanged);
            // The division combo box uses the general ComboBox_SelectionChanged handler, unlike
            // the term, currency and bill to combo boxes, which have their own.
            divisionComboBox.SelectionChanged += new SelectionChangedEventHandler(ComboBox_SelectionChanged);
            externalReferenceNumberTextBox.TextChanged += new TextChangedEventHandler(TextBox_TextChanged);

            // lines
            purchaseOrderReceivingLinesDataGrid.SelectionChanged += new SelectionChangedEventHandler(PurchaseOrderReceivingLinesDataGrid_SelectionChanged);
            // Add, Edit and Delete are events raised by the lines grid itself, each routed to its
            // own handler.
            purchaseOrderReceivingLinesDataGrid.Add += new RoutedEventHandler(PurchaseOrderReceivingLinesDataGrid_Add);
            purchaseOrderReceivingLinesDataGrid.Edit += new RoutedEventHandler(PurchaseOrderReceivingLinesDataGrid_Edit);
            purchaseOrderReceivingLinesDataGrid.Delete += new RoutedEventHandler(PurchaseOrderReceivingLinesDataGrid_Delete);

            // totals
            freightChargeTextBox.ValueChanged += new RoutedPropertyChangedEventHandler<object>(TextBox_ValueChanged);

            // billing
            billToComboBox.SelectionChanged += new SelectionChangedEventHandler(BillToComboBox_SelectionChanged);
            editBillingAddressButton.Click += new RoutedEventHandler(EditBillingAddressButton_Click);
            addBillingAddressButton.Click += new RoutedEventHandler(AddBillingAddressButton_Click);

            // quality control
            qualityControlInformationTabItem.GotFocus += new RoutedEventHandler(QualityControlInformationTabItem_GotFocus);
            // The quality control tab's GotFocus handler can run each time focus returns to the
            // tab, not only on the first visit.
            qualityControlListView.SelectionChanged += new SelectionChangedEventHandler(QualityControlListView_SelectionChanged);
            // A double click on the quality control list and the edit button are wired to
            // different handlers.
            qualityControlListView.MouseDoubleClick += new MouseButtonEventHandler(QualityControlListView_MouseDoubleClick);
            addQualityControlButton.Click += new RoutedEventHandler(AddQualityControlButton_Click);
            editQualityControlButton.Click += new RoutedEventHandler(EditQualityControlButton_Click);
            deleteQualityControlButton.Click += new RoutedEventHandler(DeleteQualityControlButton_Click);

            // activity log
            activityLogTabItem.GotFocus += new RoutedEventHandler(ActivityLogTabItem_GotFocus);
            searchActivityButton.Click += new RoutedEventHandler(SearchActivityButton_Click);
            // Activity log cell edits are delivered through a plain RoutedEventHandler, so the
            // handler gets no typed change details in its arguments.
            activityLogsDataGrid.CellValueChanged += new RoutedEventHandler(ActivityLogsDataGrid_CellValueChanged);

            // command buttons
            newButton.Click += new RoutedEventHandler(NewButton_Click);
            editButton.Click += new RoutedEventHandler(EditButton_Click);
            saveButton.Click += new RoutedEventHandler(SaveButton_Click);
            deleteButton.Click += new RoutedEventHandler(DeleteButton_Click);
            resetButton.Click += new RoutedEventHandler(ResetButton_Click);
            confirmButton.Click += new RoutedEventHandler(ConfirmButton_Click);
            postButton.Click += new RoutedEventHandler(PostButton_Click);
            // Posting can start from postButton or from this menu item, and each has its own
            // handler.
            postUpdateLastCostMenuItem.Click += new RoutedEventHandler(PostUpdateLastCostMenuItem_Click);
            // Unpost has a handler separate from both posting paths.
            unpostButton.Click += new RoutedEventHandler(UnpostButton_Click);
            documentButton.Click += new RoutedEventHandler(DocumentButton_Click);
            exportButton.Click += new RoutedEventHandler(ExportButton_Click);
            printButton.Click += new RoutedEventHandler(PrintButton_Click);
            closeButton.Click += new RoutedEventHandler(CloseButton_Click);
        }
    #endregion
    }
}
