/*
 * Builds in code the whole control tree of a party maintenance form, with no XAML: a three-column
 * area (party list, splitter, tabbed party information) above a row of command buttons.
 * InitializeComponent creates the outer grids and then calls BuildPartyList, BuildDetailsTab,
 * BuildListTabs, BuildMiscellaneousTab and BuildButtons in that order. Each builder creates its
 * controls, stores them in the internal fields, hooks their events to handlers of this class or
 * its base class, and places them with AddRow. The tab order comes from the call order: Details,
 * then six list tabs, then Miscellaneous. The builders depend on the grids that
 * InitializeComponent creates first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorrania.Controls;

namespace Lorrania.Maintenance
{
    public partial class PartyMaintenance : Lorrania.Client.Controls.LorraniaMaintenanceWindowUserControl
    {
        #region Controls

        /// <summary>
        /// Set to this by InitializeComponent, so it refers to the form instance itself.
        /// </summary>
        internal PartyMaintenance partyMaintenanceUserControl;
        /// <summary>
        /// Root content of the form, with two rows: a star row for the list and information area
        /// and an auto-height row for the command buttons.
        /// </summary>
        internal LorraniaGrid mainGrid;
        /// <summary>
        /// Wraps otherControlsGrid and fills row 0 of mainGrid.
        /// </summary>
        internal LorraniaContentControl otherControlsContentControl;
        /// <summary>
        /// Three columns: the party list in column 0 (star), the splitter in column 1 (auto), and
        /// the information tabs in column 2 (star).
        /// </summary>
        internal LorraniaGrid otherControlsGrid;

        /// <summary>
        /// Holds the search controls, the filter buttons and the party list view in column 0 of
        /// otherControlsGrid.
        /// </summary>
        internal LorraniaGrid partyListGrid;
        internal LorraniaLabel partyListLabel;
        internal LorraniaLabel searchLabel;
        internal LorraniaTextBox searchTextBox;
        /// <summary>
        /// Each of the six filter radio buttons reports Checked to the same ShowRadioButton_Checked
        /// handler, so that handler receives every filter change.
        /// </summary>
        internal LorraniaRadioButton showAllPartiesRadioButton;
        internal LorraniaRadioButton showByDivisionRadioButton;
        /// <summary>
        /// Unlike the radio buttons, this box has separate handlers for Checked and Unchecked, so
        /// clearing it is also reported.
        /// </summary>
        internal LorraniaCheckBox includeArchiveCheckBox;
        internal LorraniaRadioButton showCustomersRadioButton;
        internal LorraniaRadioButton showContactsRadioButton;
        internal LorraniaRadioButton showSuppliersRadioButton;
        internal LorraniaRadioButton showSalespersonRadioButton;
        /// <summary>
        /// Selection changes go to the base class handler MainListControl_SelectionChanged, not to
        /// a handler of this class.
        /// </summary>
        internal LorraniaListView partyListListView;
        /// <summary>
        /// Sits in the auto-width middle column with a fixed width of 5, so dragging it shares
        /// space between the two star columns on either side.
        /// </summary>
        internal LorraniaGridSplitter otherControlsGridSplitter;

        /// <summary>
        /// Occupies column 2 of otherControlsGrid and holds only the tab control.
        /// </summary>
        internal LorraniaGrid partyInformationGrid;
        internal LorraniaTabControl partyInformationTabControl;

        /// <summary>
        /// First tab of partyInformationTabControl, because BuildDetailsTab adds it before any
        /// other tab.
        /// </summary>
        internal LorraniaTabItem detailsInformationTabItem;
        internal LorraniaGrid detailsInformationGrid;
        internal LorraniaLabel nameLabel;
        /// <summary>
        /// Advanced text box that reports edits through its Changed event instead of TextChanged.
        /// </summary>
        internal LorraniaAdvTextBox nameTextBox;
        internal LorraniaLabel shortNameLabel;
        internal LorraniaTextBox shortNameTextBox;
        internal LorraniaLabel phoneLabel;
        internal LorraniaTextBox phoneTextBox;
        internal LorraniaLabel cellPhoneLabel;
        internal LorraniaTextBox cellPhoneTextBox;
        internal LorraniaLabel faxLabel;
        internal LorraniaTextBox faxTextBox;
        internal LorraniaLabel emailLabel;
        internal LorraniaTextBox emailTextBox;
        /// <summary>
        /// The only role check box with its own Checked and Unchecked handlers; the other four are
        /// made by NewCheckBox and report to the base handlers.
        /// </summary>
        internal LorraniaCheckBox customerCheckBox;
        internal LorraniaCheckBox salespersonCheckBox;
        internal LorraniaCheckBox supplierCheckBox;
        internal LorraniaCheckBox buyerCheckBox;
        internal LorraniaCheckBox taxableCheckBox;
        internal LorraniaLabel daysEarlyLabel;
        /// <summary>
        /// Integer boxes report through ValueChanged; all of them use the base TextBox_ValueChanged
        /// handler except priorityTextBox.
        /// </summary>
        internal LorraniaIntegerTextBox daysEarlyTextBox;
        internal LorraniaLabel woShipDaysLabel;
        internal LorraniaIntegerTextBox woShipDaysTextBox;
        internal LorraniaLabel priorityLabel;
        internal LorraniaIntegerTextBox priorityTextBox;
        internal LorraniaLabel daysLateLabel;
        internal LorraniaIntegerTextBox daysLateTextBox;
        internal LorraniaLabel woSchedulingDaysLabel;
        internal LorraniaIntegerTextBox woSchedulingDaysTextBox;
        internal LorraniaLabel paymentMethodLabel;
        /// <summary>
        /// Built by NewSearchableComboBox, so selection changes reach the base
        /// ComboBox_SelectionChanged through a routed-event handler.
        /// </summary>
        internal LorraniaAdvSearchableComboBox paymentMethodComboBox;
        internal LorraniaLabel shipViaLabel;
        internal LorraniaAdvSearchableComboBox shipViaComboBox;
        internal LorraniaLabel termLabel;
        internal LorraniaAdvSearchableComboBox termComboBox;
        internal LorraniaLabel discountLabel;
        /// <summary>
        /// Multi-column combo box whose SelectionChanged event is subscribed directly, not through
        /// AddHandler.
        /// </summary>
        internal LorraniaMultiColumnComboBox discountComboBox;
        internal LorraniaLabel currencyCodeLabel;
        internal LorraniaAdvSearchableComboBox currencyCodeComboBox;
        internal LorraniaLabel inactiveDateLabel;
        /// <summary>
        /// Both date pickers on the details tab use InactiveDateDatePicker_ValueChanged, not the
        /// base DatePicker_ValueChanged.
        /// </summary>
        internal LorraniaDatePicker inactiveDateDatePicker;
        internal LorraniaLabel onHoldDateLabel;
        internal LorraniaDatePicker onHoldDatePicker;
        internal LorraniaLabel referenceIdLabel;
        internal LorraniaTextBox referenceIdTextBox;
        internal LorraniaLabel notesLabel;
        /// <summary>
        /// Placed beside notesLabel in its row; notesTextBox takes the row below it.
        /// </summary>
        internal LorraniaImageButton commentTextBoxEditButton;
        internal LorraniaTextBox notesTextBox;

        /// <summary>
        /// First of six list tabs that share one layout: a list view over a row of add, edit and
        /// delete buttons.
        /// </summary>
        internal LorraniaTabItem addressesInformationTabItem;
        internal LorraniaGrid addressesInformationGrid;
        internal LorraniaListView addressesListView;
        internal LorraniaGrid addressesButtonsGrid;
        internal LorraniaImageButton addAddressButton;
        internal LorraniaImageButton editAddressButton;
        internal LorraniaImageButton deleteAddressButton;

        internal LorraniaTabItem divisionsInformationTabItem;
        internal LorraniaGrid divisionsInformationGrid;
        internal LorraniaListView divisionsListView;
        internal LorraniaGrid divisionsButtonsGrid;
        internal LorraniaImageButton addDivisionButton;
        internal LorraniaImageButton editDivisionButton;
        internal LorraniaImageButton deleteDivisionButton;

        internal LorraniaTabItem salespersonsInformationTabItem;
        internal LorraniaGrid salespersonsInformationGrid;
        internal LorraniaListView salespersonsListView;
        internal LorraniaGrid salespersonsButtonsGrid;
        internal LorraniaImageButton addSalespersonButton;
        internal LorraniaImageButton editSalespersonButton;
        internal LorraniaImageButton deleteSalespersonButton;

        internal LorraniaTabItem supplierInformationTabItem;
        internal LorraniaGrid supplierInformationGrid;
        internal LorraniaListView supplierListView;
        internal LorraniaGrid supplierButtonsGrid;
        internal LorraniaImageButton addSupplierButton;
        internal LorraniaImageButton editSupplierButton;
        internal LorraniaImageButton deleteSupplierButton;

        internal LorraniaTabItem buyersInformationTabItem;
        internal LorraniaGrid buyersInformationGrid;
        internal LorraniaListView buyersListView;
        internal LorraniaGrid buyersButtonsGrid;
        internal LorraniaImageButton addBuyerButton;
        internal LorraniaImageButton editBuyerButton;
        internal LorraniaImageButton deleteBuyerButton;

        internal LorraniaTabItem customerGroupInformationTabItem;
        internal LorraniaGrid customerGroupInformationGrid;
        internal LorraniaListView customerGroupsListView;
        internal LorraniaGrid customerGroupButtonsGrid;
        internal LorraniaImageButton addPartyCustomerGroupButton;
        internal LorraniaImageButton editPartyCustomerGroupButton;
        internal LorraniaImageButton deletePartyCustomerGroupButton;

        /// <summary>
        /// Last tab; its content grid is inventoryInformationGrid, which stacks four group boxes.
        /// </summary>
        internal LorraniaTabItem miscellaneousInformationTabItem;
        internal LorraniaGrid inventoryInformationGrid;
        internal LorraniaGroupBox certificationsGroupBox;
        internal LorraniaGrid certificationsGrid;
        internal LorraniaLabel hardwareCertificationLabel;
        internal LorraniaAdvSearchableComboBox hardwareCertificationComboBox;
        internal LorraniaLabel materialCertificationLabel;
        internal LorraniaAdvSearchableComboBox materialCertificationComboBox;
        internal LorraniaLabel outsideProcessingCertificationLabel;
        internal LorraniaAdvSearchableComboBox outsideProcessingCertificationComboBox;
        internal LorraniaCheckBox certificationOfPerformanceRequiredCheckbox;
        internal LorraniaCheckBox hardwareApprovedRequiredCheckBox;
        internal LorraniaCheckBox materialApprovedRequiredCheckBox;
        internal LorraniaCheckBox outsideProcessingApprovedRequiredCheckBox;
        internal LorraniaCheckBox requiresSourceCheckBox;
        internal LorraniaGroupBox estimatorGroupBox;
        internal LorraniaGrid estimatorGrid;
        internal LorraniaLabel estimatorLabel;
        internal LorraniaAdvSearchableComboBox estimatorComboBox;
        internal LorraniaGroupBox supplierGroupBox;
        internal LorraniaGrid supplierGrid;
        internal LorraniaLabel taxIDOrSSNLabel;
        internal LorraniaTextBox taxIDOrSSNTextBox;
        internal LorraniaLabel webSiteAddressLabel;
        internal LorraniaTextBox webSiteAddressTextBox;
        internal LorraniaLabel lastAuditDateLabel;
        /// <summary>
        /// Unlike the details tab pickers, the supplier pickers report to the base
        /// DatePicker_ValueChanged.
        /// </summary>
        internal LorraniaDatePicker lastAuditPicker;
        internal LorraniaLabel lastReviewDateLabel;
        internal LorraniaDatePicker lastReviewDatePicker;
        internal LorraniaLabel auditCommentLabel;
        internal LorraniaImageButton auditCommentTextBoxEditButton;
        internal LorraniaLabel qualityLevelLabel;
        internal LorraniaAdvSearchableComboBox qualityLevelComboBox;
        /// <summary>
        /// Placed alone in the last row of supplierGrid, below the quality level row, spanning all
        /// columns.
        /// </summary>
        internal LorraniaTextBox auditCommentTextBox;
        internal LorraniaGroupBox customerGroupBox;
        internal LorraniaGrid customerGrid;
        internal LorraniaCheckBox invoiceToBeEmailedCheckBox;
        internal LorraniaCheckBox keepDocumentOnFileCheckBox;

        /// <summary>
        /// Fills row 1 of mainGrid, below the list and information area.
        /// </summary>
        internal LorraniaGrid buttonsGrid;
        internal LorraniaImageButton newButton;
        internal LorraniaImageButton saveButton;
        internal LorraniaImageButton deleteButton;
        internal LorraniaImageButton resetButton;
        /// <summary>
        /// Drop-down button whose context menu holds the export item, so export is reached only
        /// through the import button.
        /// </summary>
        internal LorraniaImageDropDownButton importButton;
        internal LorraniaMenuItem exportButtonMenuItem;
        internal LorraniaImageButton helpButton;
        internal LorraniaImageButton closeButton;

        #endregion

        #region Layout

        /// <summary>
        /// Builds the controls of this form and wires their events.
        /// </summary>
        public void InitializeComponent()
        {
            partyMaintenanceUserControl = this;

            //main layout: the party list and information on top, the buttons below
            mainGrid = new LorraniaGrid();
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            Content = mainGrid;

            otherControlsContentControl = new LorraniaContentControl();
            Grid.SetRow(otherControlsContentControl, 0);
            mainGrid.Children.Add(otherControlsContentControl);

            otherControlsGrid = new LorraniaGrid();
            otherControlsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            otherControlsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            otherControlsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            otherControlsContentControl.Content = otherControlsGrid;

            BuildPartyList();

            otherControlsGridSplitter = new LorraniaGridSplitter { Width = 5, HorizontalAlignment = HorizontalAlignment.Stretch };
            Grid.SetColumn(otherControlsGridSplitter, 1);
            otherControlsGrid.Children.Add(otherControlsGridSplitter);

            partyInformationGrid = new LorraniaGrid();
            Grid.SetColumn(partyInformationGrid, 2);
            otherControlsGrid.Children.Add(partyInformationGrid);

            partyInformationTabControl = new LorraniaTabControl();
            partyInformationGrid.Children.Add(partyInformationTabControl);

            BuildDetailsTab();
            BuildListTabs();
            BuildMiscellaneousTab();
            BuildButtons();
        }

        /// <summary>
        /// Needs otherControlsGrid to exist already, so it must run after InitializeComponent
        /// creates that grid. It builds the search and filter controls and stacks them in six rows
        /// of partyListGrid.
        /// </summary>
        private void BuildPartyList()
        {
            // Placed in column 0 of otherControlsGrid, left of the splitter.
            partyListGrid = new LorraniaGrid();
            Grid.SetColumn(partyListGrid, 0);
            otherControlsGrid.Children.Add(partyListGrid);

            partyListLabel = new LorraniaLabel();
            searchLabel = new LorraniaLabel();

            searchTextBox = new LorraniaTextBox();
            // Every keystroke in the search box calls SearchTextBox_TextChanged.
            searchTextBox.TextChanged += SearchTextBox_TextChanged;

            showAllPartiesRadioButton = new LorraniaRadioButton();
            showAllPartiesRadioButton.Checked += ShowRadioButton_Checked;

            showByDivisionRadioButton = new LorraniaRadioButton();
            showByDivisionRadioButton.Checked += ShowRadioButton_Checked;

            includeArchiveCheckBox = new LorraniaCheckBox();
            includeArchiveCheckBox.Checked += IncludeArchiveCheckBox_Checked;
            includeArchiveCheckBox.Unchecked += IncludeArchiveCheckBox_Unchecked;

            showCustomersRadioButton = new LorraniaRadioButton();
            showCustomersRadioButton.Checked += ShowRadioButton_Checked;

            showContactsRadioButton = new LorraniaRadioButton();
            showContactsRadioButton.Checked += ShowRadioButton_Checked;

            showSuppliersRadioButton = new LorraniaRadioButton();
            showSuppliersRadioButton.Checked += ShowRadioButton_Checked;

            showSalespersonRadioButton = new LorraniaRadioButton();
            showSalespersonRadioButton.Checked += ShowRadioButton_Checked;

            partyListListView = new LorraniaListView();
            // The list view's selection drives the base class through
            // MainListControl_SelectionChanged.
            partyListListView.SelectionChanged += base.MainListControl_SelectionChanged;

            // Rows are numbered in call order: label row 0, search row 1, the two filter rows 2
            // and 3, the salesperson row 4, and the list view row 5. The widest row has three
            // elements, so the grid gets three columns, and the single-element rows span all of
            // them.
            AddRow(partyListGrid, GridLength.Auto, partyListLabel);
            AddRow(partyListGrid, GridLength.Auto, searchLabel, searchTextBox);
            AddRow(partyListGrid, GridLength.Auto, showAllPartiesRadioButton, showByDivisionRadioButton, includeArchiveCheckBox);
            AddRow(partyListGrid, GridLength.Auto, showCustomersRadioButton, showContactsRadioButton, showSuppliersRadioButton);
            AddRow(partyListGrid, GridLength.Auto, showSalespersonRadioButton);
            // The only star row, so the list view takes all the height the five auto rows leave
            // over.
            AddRow(partyListGrid, new GridLength(1, GridUnitType.Star), partyListListView);
        }

        /// <summary>
        /// Adds the Details tab to partyInformationTabControl and fills its grid with 22 rows.
        /// Because it runs before BuildListTabs, this tab is index 0.
        /// </summary>
        private void BuildDetailsTab()
        {
            detailsInformationTabItem = new LorraniaTabItem();
            detailsInformationGrid = new LorraniaGrid();
            detailsInformationTabItem.Content = detailsInformationGrid;
            partyInformationTabControl.Items.Add(detailsInformationTabItem);

            nameLabel = new LorraniaLabel();
            nameTextBox = new LorraniaAdvTextBox();
            // The advanced text box reports through the base AdvControl_Changed handler.
            nameTextBox.Changed += base.AdvControl_Changed;

            shortNameLabel = new LorraniaLabel();
            shortNameTextBox = new LorraniaTextBox();
            shortNameTextBox.TextChanged += base.TextBox_TextChanged;

            phoneLabel = new LorraniaLabel();
            phoneTextBox = new LorraniaTextBox();
            phoneTextBox.TextChanged += base.TextBox_TextChanged;

            cellPhoneLabel = new LorraniaLabel();
            cellPhoneTextBox = new LorraniaTextBox();
            cellPhoneTextBox.TextChanged += base.TextBox_TextChanged;

            faxLabel = new LorraniaLabel();
            faxTextBox = new LorraniaTextBox();
            faxTextBox.TextChanged += base.TextBox_TextChanged;

            emailLabel = new LorraniaLabel();
            emailTextBox = new LorraniaTextBox();
            emailTextBox.TextChanged += base.TextBox_TextChanged;

            customerCheckBox = new LorraniaCheckBox();
            // Checking or clearing the customer role calls handlers of this class instead of the
            // generic base ones.
            customerCheckBox.Checked += CustomerCheckBox_Checked;
            customerCheckBox.Unchecked += CustomerCheckBox_Unchecked;

            // These four role boxes get the base CheckBox_Checked and CheckBox_Unchecked handlers
            // through NewCheckBox.
            salespersonCheckBox = NewCheckBox();
            supplierCheckBox = NewCheckBox();
            buyerCheckBox = NewCheckBox();
            taxableCheckBox = NewCheckBox();

            daysEarlyLabel = new LorraniaLabel();
            daysEarlyTextBox = new LorraniaIntegerTextBox();
            daysEarlyTextBox.ValueChanged += base.TextBox_ValueChanged;

            woShipDaysLabel = new LorraniaLabel();
            woShipDaysTextBox = new LorraniaIntegerTextBox();
            woShipDaysTextBox.ValueChanged += base.TextBox_ValueChanged;

            priorityLabel = new LorraniaLabel();
            priorityTextBox = new LorraniaIntegerTextBox();
            // The only integer box with its own handler, PriorityTextBox_ValueChanged.
            priorityTextBox.ValueChanged += PriorityTextBox_ValueChanged;

            daysLateLabel = new LorraniaLabel();
            daysLateTextBox = new LorraniaIntegerTextBox();
            daysLateTextBox.ValueChanged += base.TextBox_ValueChanged;

            woSchedulingDaysLabel = new LorraniaLabel();
            woSchedulingDaysTextBox = new LorraniaIntegerTextBox();
            woSchedulingDaysTextBox.ValueChanged += base.TextBox_ValueChanged;

            paymentMethodLabel = new LorraniaLabel();
            paymentMethodComboBox = NewSearchableComboBox();

            shipViaLabel = new LorraniaLabel();
            shipViaComboBox = NewSearchableComboBox();

            termLabel = new LorraniaLabel();
            termComboBox = NewSearchableComboBox();

            discountLabel = new LorraniaLabel();
            discountComboBox = new LorraniaMultiColumnComboBox();
            // Subscribed directly to SelectionChanged, unlike the searchable combos that use
            // AddHandler.
            discountComboBox.SelectionChanged += base.ComboBox_SelectionChanged;

            currencyCodeLabel = new LorraniaLabel();
            currencyCodeComboBox = NewSearchableComboBox();

            inactiveDateLabel = new LorraniaLabel();
            inactiveDateDatePicker = new LorraniaDatePicker();
            inactiveDateDatePicker.ValueChanged += InactiveDateDatePicker_ValueChanged;

            onHoldDateLabel = new LorraniaLabel();
            onHoldDatePicker = new LorraniaDatePicker();
            // Shares the handler with inactiveDateDatePicker, so
            // InactiveDateDatePicker_ValueChanged receives either picker as sender.
            onHoldDatePicker.ValueChanged += InactiveDateDatePicker_ValueChanged;

            referenceIdLabel = new LorraniaLabel();
            referenceIdTextBox = new LorraniaTextBox();
            referenceIdTextBox.TextChanged += base.TextBox_TextChanged;

            notesLabel = new LorraniaLabel();
            commentTextBoxEditButton = new LorraniaImageButton();
            // Clicking the edit button beside the notes label calls
            // CommentTextBoxEditButton_Click.
            commentTextBoxEditButton.Click += CommentTextBoxEditButton_Click;

            notesTextBox = new LorraniaTextBox();
            notesTextBox.TextChanged += base.TextBox_TextChanged;

            // Each label and field pair fills columns 0 and 1 of its row. Rows run from name at
            // row 0 to the notes text box at row 21.
            AddRow(detailsInformationGrid, GridLength.Auto, nameLabel, nameTextBox);
            AddRow(detailsInformationGrid, GridLength.Auto, shortNameLabel, shortNameTextBox);
            AddRow(detailsInformationGrid, GridLength.Auto, phoneLabel, phoneTextBox);
            AddRow(detailsInformationGrid, GridLength.Auto, cellPhoneLabel, cellPhoneTextBox);
            AddRow(detailsInformationGrid, GridLength.Auto, faxLabel, faxTextBox);
            AddRow(detailsInformationGrid, GridLength.Auto, emailLabel, emailTextBox);
            // With five check boxes this row is the widest, so detailsInformationGrid ends up with
            // five equal star columns, and label and field rows use only the first two.
            AddRow(detailsInformationGrid, GridLength.Auto, customerCheckBox, salespersonCheckBox, supplierCheckBox, buyerCheckBox, taxableCheckBox);
            AddRow(detailsInformationGrid, GridLength.Auto, daysEarlyLabel, daysEarlyTextBox);
            AddRow(detailsInformationGrid, GridLength.Auto, woShipDaysLabel, woShipDaysTextBox);
            AddRow(detailsInformationGrid, GridLength.Auto, priorityLabel, priorityTextBox);
            AddRow(detailsInformationGrid, GridLength.Auto, daysLateLabel, daysLateTextBox);
            AddRow(detailsInformationGrid, GridLength.Auto, woSchedulingDaysLabel, woSchedulingDaysTextBox);
            AddRow(detailsInformationGrid, GridLength.Auto, paymentMethodLabel, paymentMethodComboBox);
            AddRow(detailsInformationGrid, GridLength.Auto, shipViaLabel, shipViaComboBox);
            AddRow(detailsInformationGrid, GridLength.Auto, termLabel, termComboBox);
            AddRow(detailsInformationGrid, GridLength.Auto, discountLabel, discountComboBox);
            AddRow(detailsInformationGrid, GridLength.Auto, currencyCodeLabel, currencyCodeComboBox);
            AddRow(detailsInformationGrid, GridLength.Auto, inactiveDateLabel, inactiveDateDatePicker);
            AddRow(detailsInformationGrid, GridLength.Auto, onHoldDateLabel, onHoldDatePicker);
            AddRow(detailsInformationGrid, GridLength.Auto, referenceIdLabel, referenceIdTextBox);
            // The notes label and its edit button share this row; the notes text box goes in the
            // next row.
            AddRow(detailsInformationGrid, GridLength.Auto, notesLabel, commentTextBoxEditButton);
            // The last row is the only star row, so the notes box grows with the tab height; as a
            // single element it spans all five columns.
            AddRow(detailsInformationGrid, new GridLength(1, GridUnitType.Star), notesTextBox);
        }

        /// <summary>
        /// Builds six tabs with the same pattern: a list view with SelectionChanged and
        /// MouseDoubleClick handlers, plus add, edit and delete buttons, all passed to
        /// AddListTabItem. The tabs are appended in order: addresses, divisions, salespersons,
        /// suppliers, buyers, customer groups, at indexes 1 to 6.
        /// </summary>
        private void BuildListTabs()
        {
            //addresses
            addressesInformationTabItem = new LorraniaTabItem();
            // The grid is passed to AddListTabItem, which sets it as the tab's content.
            addressesInformationGrid = new LorraniaGrid();
            addressesListView = new LorraniaListView();
            // Each list view reports selection and double-click to its own pair of handlers.
            addressesListView.SelectionChanged += AddressesListView_SelectionChanged;
            addressesListView.MouseDoubleClick += AddressesListView_MouseDoubleClick;
            addressesButtonsGrid = new LorraniaGrid();
            addAddressButton = new LorraniaImageButton();
            addAddressButton.Click += AddAddressButton_Click;
            editAddressButton = new LorraniaImageButton();
            editAddressButton.Click += EditAddressButton_Click;
            deleteAddressButton = new LorraniaImageButton();
            deleteAddressButton.Click += DeleteAddressButton_Click;
            // The buttons go last as params, in the order add, edit, delete, which puts them in
            // columns 0, 1 and 2 of the button grid.
            AddListTabItem(addressesInformationTabItem, addressesInformationGrid, addressesListView, addressesButtonsGrid, addAddressButton, editAddressButton, deleteAddressButton);

            //divisions
            divisionsInformationTabItem = new LorraniaTabItem();
            divisionsInformationGrid = new LorraniaGrid();
            divisionsListView = new LorraniaListView();
            divisionsListView.SelectionChanged += DivisionsListView_SelectionChanged;
            divisionsListView.MouseDoubleClick += DivisionsListView_MouseDoubleClick;
            divisionsButtonsGrid = new LorraniaGrid();
            addDivisionButton = new LorraniaImageButton();
            addDivisionButton.Click += AddDivisionButton_Click;
            editDivisionButton = new LorraniaImageButton();
            editDivisionButton.Click += EditDivisionButton_Click;
            deleteDivisionButton = new LorraniaImageButton();
            deleteDivisionButton.Click += DeleteDivisionButton_Click;
            // Builds the divisions tab with the same list-and-buttons layout as the addresses tab.
            AddListTabItem(divisionsInformationTabItem, divisionsInformationGrid, divisionsListView, divisionsButtonsGrid, addDivisionButton, editDivisionButton, deleteDivisionButton);

            //salespersons
            salespersonsInformationTabItem = new LorraniaTabItem();
            salespersonsInformationGrid = new LorraniaGrid();
            salespersonsListView = new LorraniaListView();
            salespersonsListView.SelectionChanged += SalespersonsListView_SelectionChanged;
            salespersonsListView.MouseDoubleClick += SalespersonsListView_MouseDoubleClick;
            salespersonsButtonsGrid = new LorraniaGrid();
            addSalespersonButton = new LorraniaImageButton();
            addSalespersonButton.Click += AddSalespersonButton_Click;
            editSalespersonButton = new LorraniaImageButton();
            editSalespersonButton.Click += EditSalespersonButton_Click;
            deleteSalespersonButton = new LorraniaImageButton();
            deleteSalespersonButton.Click += DeleteSalespersonButton_Click;
            // Builds the salespersons tab with the same list-and-buttons layout.
            AddListTabItem(salespersonsInformationTabItem, salespersonsInformationGrid, salespersonsListView, salespersonsButtonsGrid, addSalespersonButton, editSalespersonButton, deleteSalespersonButton);

            //suppliers
            supplierInformationTabItem = new LorraniaTabItem();
            supplierInformationGrid = new LorraniaGrid();
            supplierListView = new LorraniaListView();
            supplierListView.SelectionChanged += SupplierListView_SelectionChanged;
            supplierListView.MouseDoubleClick += SupplierListView_MouseDoubleClick;
            supplierButtonsGrid = new LorraniaGrid();
            addSupplierButton = new LorraniaImageButton();
            addSupplierButton.Click += AddSupplierButton_Click;
            editSupplierButton = new LorraniaImageButton();
            editSupplierButton.Click += EditSupplierButton_Click;
            deleteSupplierButton = new LorraniaImageButton();
            deleteSupplierButton.Click += DeleteSupplierButton_Click;
            // Builds the suppliers tab with the same list-and-buttons layout.
            AddListTabItem(supplierInformationTabItem, supplierInformationGrid, supplierListView, supplierButtonsGrid, addSupplierButton, editSupplierButton, deleteSupplierButton);

            //buyers
            buyersInformationTabItem = new LorraniaTabItem();
            buyersInformationGrid = new LorraniaGrid();
            buyersListView = new LorraniaListView();
            buyersListView.SelectionChanged += BuyersListView_SelectionChanged;
            buyersListView.MouseDoubleClick += BuyersListView_MouseDoubleClick;
            buyersButtonsGrid = new LorraniaGrid();
            addBuyerButton = new LorraniaImageButton();
            addBuyerButton.Click += AddBuyerButton_Click;
            editBuyerButton = new LorraniaImageButton();
            editBuyerButton.Click += EditBuyerButton_Click;
            deleteBuyerButton = new LorraniaImageButton();
            deleteBuyerButton.Click += DeleteBuyerButton_Click;
            // Builds the buyers tab with the same list-and-buttons layout.
            AddListTabItem(buyersInformationTabItem, buyersInformationGrid, buyersListView, buyersButtonsGrid, addBuyerButton, editBuyerButton, deleteBuyerButton);

            //customer groups
            customerGroupInformationTabItem = new LorraniaTabItem();
            customerGroupInformationGrid = new LorraniaGrid();
            customerGroupsListView = new LorraniaListView();
            customerGroupsListView.SelectionChanged += CustomerGroupsListView_SelectionChanged;
            customerGroupsListView.MouseDoubleClick += CustomerGroupsListView_MouseDoubleClick;
            customerGroupButtonsGrid = new LorraniaGrid();
            addPartyCustomerGroupButton = new LorraniaImageButton();
            // The customer group button fields include Party in their names; their handlers do
            // not.
            addPartyCustomerGroupButton.Click += AddCustomerGroupButton_Click;
            editPartyCustomerGroupButton = new LorraniaImageButton();
            editPartyCustomerGroupButton.Click += EditCustomerGroupButton_Click;
            deletePartyCustomerGroupButton = new LorraniaImageButton();
            deletePartyCustomerGroupButton.Click += DeleteCustomerGroupButton_Click;
            // Builds the customer groups tab, the last list tab, at index 6.
            AddListTabItem(customerGroupInformationTabItem, customerGroupInformationGrid, customerGroupsListView, customerGroupButtonsGrid, addPartyCustomerGroupButton, editPartyCustomerGroupButton, deletePartyCustomerGroupButton);
        }

        /// <summary>
        /// Builds the Miscellaneous tab. It runs after BuildListTabs, so this tab is last (index
        /// 7). Four group boxes, each with its own grid, are stacked in inventoryInformationGrid.
        /// </summary>
        private void BuildMiscellaneousTab()
        {
            miscellaneousInformationTabItem = new LorraniaTabItem();
            inventoryInformationGrid = new LorraniaGrid();
            miscellaneousInformationTabItem.Content = inventoryInformationGrid;
            partyInformationTabControl.Items.Add(miscellaneousInformationTabItem);

            //certifications
            certificationsGroupBox = new LorraniaGroupBox();
            certificationsGrid = new LorraniaGrid();
            certificationsGroupBox.Content = certificationsGrid;

            hardwareCertificationLabel = new LorraniaLabel();
            // The certification combos and the estimator and quality level combos are all
            // searchable combos reporting to the base handler.
            hardwareCertificationComboBox = NewSearchableComboBox();
            materialCertificationLabel = new LorraniaLabel();
            materialCertificationComboBox = NewSearchableComboBox();
            outsideProcessingCertificationLabel = new LorraniaLabel();
            outsideProcessingCertificationComboBox = NewSearchableComboBox();

            // The five requirement check boxes get the base check box handlers and each fills a
            // row alone, spanning the grid's two columns.
            certificationOfPerformanceRequiredCheckbox = NewCheckBox();
            hardwareApprovedRequiredCheckBox = NewCheckBox();
            materialApprovedRequiredCheckBox = NewCheckBox();
            outsideProcessingApprovedRequiredCheckBox = NewCheckBox();
            requiresSourceCheckBox = NewCheckBox();

            // The label and combo rows give certificationsGrid two columns.
            AddRow(certificationsGrid, GridLength.Auto, hardwareCertificationLabel, hardwareCertificationComboBox);
            AddRow(certificationsGrid, GridLength.Auto, materialCertificationLabel, materialCertificationComboBox);
            AddRow(certificationsGrid, GridLength.Auto, outsideProcessingCertificationLabel, outsideProcessingCertificationComboBox);
            AddRow(certificationsGrid, GridLength.Auto, certificationOfPerformanceRequiredCheckbox);
            AddRow(certificationsGrid, GridLength.Auto, hardwareApprovedRequiredCheckBox);
            AddRow(certificationsGrid, GridLength.Auto, materialApprovedRequiredCheckBox);
            AddRow(certificationsGrid, GridLength.Auto, outsideProcessingApprovedRequiredCheckBox);
            AddRow(certificationsGrid, GridLength.Auto, requiresSourceCheckBox);

            //estimator
            estimatorGroupBox = new LorraniaGroupBox();
            estimatorGrid = new LorraniaGrid();
            estimatorGroupBox.Content = estimatorGrid;

            estimatorLabel = new LorraniaLabel();
            estimatorComboBox = NewSearchableComboBox();

            // One label and combo row, so estimatorGrid has two columns.
            AddRow(estimatorGrid, GridLength.Auto, estimatorLabel, estimatorComboBox);

            //supplier
            supplierGroupBox = new LorraniaGroupBox();
            supplierGrid = new LorraniaGrid();
            supplierGroupBox.Content = supplierGrid;

            taxIDOrSSNLabel = new LorraniaLabel();
            taxIDOrSSNTextBox = new LorraniaTextBox();
            // Supplier text fields report through the base TextBox_TextChanged handler, like most
            // details tab text boxes.
            taxIDOrSSNTextBox.TextChanged += base.TextBox_TextChanged;

            webSiteAddressLabel = new LorraniaLabel();
            webSiteAddressTextBox = new LorraniaTextBox();
            webSiteAddressTextBox.TextChanged += base.TextBox_TextChanged;

            lastAuditDateLabel = new LorraniaLabel();
            lastAuditPicker = new LorraniaDatePicker();
            // Reports through the base DatePicker_ValueChanged handler.
            lastAuditPicker.ValueChanged += base.DatePicker_ValueChanged;

            lastReviewDateLabel = new LorraniaLabel();
            lastReviewDatePicker = new LorraniaDatePicker();
            lastReviewDatePicker.ValueChanged += base.DatePicker_ValueChanged;

            auditCommentLabel = new LorraniaLabel();
            auditCommentTextBoxEditButton = new LorraniaImageButton();
            // Clicking the audit comment edit button calls AuditCommentTextBoxEditButton_Click.
            auditCommentTextBoxEditButton.Click += AuditCommentTextBoxEditButton_Click;

            qualityLevelLabel = new LorraniaLabel();
            qualityLevelComboBox = NewSearchableComboBox();

            auditCommentTextBox = new LorraniaTextBox();
            auditCommentTextBox.TextChanged += base.TextBox_TextChanged;

            AddRow(supplierGrid, GridLength.Auto, taxIDOrSSNLabel, taxIDOrSSNTextBox);
            AddRow(supplierGrid, GridLength.Auto, webSiteAddressLabel, webSiteAddressTextBox);
            AddRow(supplierGrid, GridLength.Auto, lastAuditDateLabel, lastAuditPicker);
            AddRow(supplierGrid, GridLength.Auto, lastReviewDateLabel, lastReviewDatePicker);
            // The audit comment label and its edit button share a row; the comment box itself
            // comes two rows lower, after the quality level row.
            AddRow(supplierGrid, GridLength.Auto, auditCommentLabel, auditCommentTextBoxEditButton);
            AddRow(supplierGrid, GridLength.Auto, qualityLevelLabel, qualityLevelComboBox);
            // Auto height, unlike notesTextBox, so the audit comment box does not stretch to fill
            // the tab.
            AddRow(supplierGrid, GridLength.Auto, auditCommentTextBox);

            //customer
            customerGroupBox = new LorraniaGroupBox();
            customerGrid = new LorraniaGrid();
            customerGroupBox.Content = customerGrid;

            // Both customer options are plain check boxes using the base handlers.
            invoiceToBeEmailedCheckBox = NewCheckBox();
            keepDocumentOnFileCheckBox = NewCheckBox();

            AddRow(customerGrid, GridLength.Auto, invoiceToBeEmailedCheckBox);
            AddRow(customerGrid, GridLength.Auto, keepDocumentOnFileCheckBox);

            // All four group boxes use auto-height rows, spanning the single column:
            // certifications at row 0, estimator at row 1, supplier at row 2, customer at row 3.
            AddRow(inventoryInformationGrid, GridLength.Auto, certificationsGroupBox);
            AddRow(inventoryInformationGrid, GridLength.Auto, estimatorGroupBox);
            AddRow(inventoryInformationGrid, GridLength.Auto, supplierGroupBox);
            AddRow(inventoryInformationGrid, GridLength.Auto, customerGroupBox);
        }

        /// <summary>
        /// Creates the command buttons in row 1 of mainGrid. InitializeComponent calls it last,
        /// after mainGrid exists.
        /// </summary>
        private void BuildButtons()
        {
            buttonsGrid = new LorraniaGrid();
            Grid.SetRow(buttonsGrid, 1);
            mainGrid.Children.Add(buttonsGrid);

            newButton = new LorraniaImageButton();
            // New, save, reset, import, export and help use handlers of this class; delete and
            // close use the base class handlers.
            newButton.Click += NewButton_Click;

            saveButton = new LorraniaImageButton();
            saveButton.Click += SaveButton_Click;

            deleteButton = new LorraniaImageButton();
            // Delete goes straight to the base class handler.
            deleteButton.Click += base.DeleteButton_Click;

            resetButton = new LorraniaImageButton();
            resetButton.Click += ResetButton_Click;

            importButton = new LorraniaImageDropDownButton();
            // Click on the import button calls ImportButton_Click; export is reached through the
            // menu item below.
            importButton.Click += ImportButton_Click;

            exportButtonMenuItem = new LorraniaMenuItem();
            exportButtonMenuItem.Click += ExportButton_Click;
            // A new context menu is created here, and the export item is its only entry.
            importButton.ContextMenu = new ContextMenu();
            importButton.ContextMenu.Items.Add(exportButtonMenuItem);

            helpButton = new LorraniaImageButton();
            helpButton.Click += HelpButton_Click;

            closeButton = new LorraniaImageButton();
            // Close goes to the base class handler.
            closeButton.Click += base.CloseButton_Click;

            // Seven buttons in one row give buttonsGrid seven equal star columns.
            AddRow(buttonsGrid, GridLength.Auto, newButton, saveButton, deleteButton, resetButton, importButton, helpButton, closeButton);
        }

        #endregion

        #region Layout Helpers

        /// <summary>
        /// Creates a check box with the base CheckBox_Checked and CheckBox_Unchecked handlers, for
        /// boxes that need no behavior of their own. customerCheckBox and includeArchiveCheckBox
        /// are built directly instead.
        /// </summary>
        private LorraniaCheckBox NewCheckBox()
        {
            var checkBox = new LorraniaCheckBox();
            checkBox.Checked += base.CheckBox_Checked;
            checkBox.Unchecked += base.CheckBox_Unchecked;
            return checkBox;
        }

        /// <summary>
        /// Creates a searchable combo box whose selection changes reach the base
        /// ComboBox_SelectionChanged.
        /// </summary>
        private LorraniaAdvSearchableComboBox NewSearchableComboBox()
        {
            var comboBox = new LorraniaAdvSearchableComboBox();
            // AddHandler registers for the routed Selector.SelectionChangedEvent on this element,
            // so the handler runs whether the combo raises it or it bubbles up from a Selector
            // inside the control.
            comboBox.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(base.ComboBox_SelectionChanged));
            return comboBox;
        }

        /// <summary>
        /// Builds one list tab: the buttons go in a single row of buttonGrid, then grid gets the
        /// list view in a star row 0 and the button grid in an auto row 1. Finally the grid becomes
        /// the tab content and the tab is appended, so the call order sets the tab order.
        /// </summary>
        private void AddListTabItem(LorraniaTabItem tabItem, LorraniaGrid grid, LorraniaListView listView, LorraniaGrid buttonGrid, params UIElement[] buttons)
        {
            // With three buttons this gives buttonGrid three equal columns, add at column 0
            // through delete at column 2.
            AddRow(buttonGrid, GridLength.Auto, buttons);

            // The star row lets the list view take all the height left after the button row.
            AddRow(grid, new GridLength(1, GridUnitType.Star), listView);
            AddRow(grid, GridLength.Auto, buttonGrid);

            tabItem.Content = grid;
            // Appended after the tabs already added, so this tab's index is the number of tabs
            // before it.
            partyInformationTabControl.Items.Add(tabItem);
        }

        /// <summary>
        /// Appends a row to the grid and places the elements in consecutive columns.
        /// </summary>
        private static void AddRow(Grid grid, GridLength height, params UIElement[] elements)
        {
            // The new row's index is the row count before adding it: an empty grid gives row 0, a
            // grid with three rows gives row 3.
            var row = grid.RowDefinitions.Count;
            grid.RowDefinitions.Add(new RowDefinition { Height = height });

            for (var column = 0; column < elements.Length; column++)
            {
                // Columns are added only when a row needs more than the grid has, so the widest
                // row sets the column count. A new ColumnDefinition defaults to a 1* width, so all
                // columns share the width equally. For example, in the details grid the name row
                // creates columns 0 and 1, and the check box row later adds columns 2 to 4.
                if (grid.ColumnDefinitions.Count <= column)
                    grid.ColumnDefinitions.Add(new ColumnDefinition());

                // The attached row and column values can be set before the element joins Children;
                // the grid reads them when it lays out.
                Grid.SetRow(elements[column], row);
                Grid.SetColumn(elements[column], column);
                grid.Children.Add(elements[column]);
            }

            //a single element spans the whole row
            if (elements.Length == 1)
                Grid.SetColumnSpan(elements[0], Int32.MaxValue);
        }

        #endregion
    }
}
