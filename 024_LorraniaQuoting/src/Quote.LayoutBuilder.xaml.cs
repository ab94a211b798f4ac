/*
 * Builds the quote window's visual tree in code, creating each control with a fixed Name and
 * hooking its events to handlers of the partial Quote class. InitializeComponent makes a main grid
 * the window content and then runs five builder methods in a set order. Each builder reaches its
 * controls only through fields, and later builders rely on fields set by earlier ones, such as the
 * tab control and information grid made while building the quote tree. Two helpers do all the
 * creation: CreateNamed only names a new element, while AddNamed also appends it to a panel.
 * Elements that go into a content control, tab item, border or context menu are made with
 * CreateNamed and placed by hand, because those hosts are not panels.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Lorrania.Controls;

namespace Lorrania.Quoting
{
/// <summary>
/// Layout and event wiring of the quote window.
/// </summary>
public partial class Quote : LorraniaWindowUserControl
	{
  #region Layout

  /// <summary>
  /// Builds the controls of the quote window and connects their events.
  /// </summary>
  public void InitializeComponent()
    {
    this.quoteUserControl = this;

    this.mainGrid = CreateNamed<LorraniaGrid>("mainGrid");
    this.Content = this.mainGrid;

    this.CreateSearchControls();
    this.CreateQuoteTreeControls();
    this.CreateQuoteDetailsControls();
    this.CreateItemDetailsControls();
    this.CreateButtons();
    }

  /// <summary>
  /// Builds the top strip inside a content control that becomes the first child of the main grid.
  /// Item search fields and buttons go in their own nested grid, followed by quote search, the
  /// recalculate and quick quote drop-downs, and the thumbnail.
  /// </summary>
  private void CreateSearchControls()
    {
    // A content control holds a single element, so the grid below is set as its Content instead of
    // being added to a Children collection.
    this.otherControlsContentControl = CreateNamed<LorraniaContentControl>("otherControlsContentControl");
    // Added first, so it is child 0 of the main grid; this code sets no Grid.Row or Grid.Column,
    // and WPF defaults both to 0.
    this.mainGrid.Children.Add(this.otherControlsContentControl);

    this.otherControlsGrid = CreateNamed<LorraniaGrid>("otherControlsGrid");
    this.otherControlsContentControl.Content = this.otherControlsGrid;

    // Item search controls go into this nested grid, while the quote search controls further down
    // go straight into otherControlsGrid.
    this.itemInformationGrid = AddNamed<LorraniaGrid>(this.otherControlsGrid, "itemInformationGrid");

    // Item search.
    this.searchPartNumberLabel = AddNamed<LorraniaLabel>(this.itemInformationGrid, "searchPartNumberLabel");
    this.searchPartNumberTextBox = AddNamed<LorraniaTextBox>(this.itemInformationGrid, "searchPartNumberTextBox");
    // KeyDown lets the handler react to individual keys pressed in the part number box.
    this.searchPartNumberTextBox.KeyDown += new KeyEventHandler(this.SearchPartNumberTextBox_KeyDown);
    // TextChanged fires on every edit, including text set from code, not only on user typing.
    this.searchPartNumberTextBox.TextChanged += new TextChangedEventHandler(this.SearchPartNumberTextBox_TextChanged);

    // The four item buttons share one grid with the search fields, and their order as children is
    // the order in which they are added here.
    this.searchItemButton = AddNamed<LorraniaImageSmallButton>(this.itemInformationGrid, "searchItemButton");
    this.searchItemButton.Click += new RoutedEventHandler(this.SearchItemButton_Click);
    this.addItemButton = AddNamed<LorraniaImageSmallButton>(this.itemInformationGrid, "addItemButton");
    this.addItemButton.Click += new RoutedEventHandler(this.AddItemButton_Click);
    this.editItemButton = AddNamed<LorraniaImageSmallButton>(this.itemInformationGrid, "editItemButton");
    this.editItemButton.Click += new RoutedEventHandler(this.EditItemButton_Click);
    this.documentItemButton = AddNamed<LorraniaImageSmallButton>(this.itemInformationGrid, "documentItemButton");
    this.documentItemButton.Click += new RoutedEventHandler(this.DocumentItemButton_Click);

    // The search fields from here down get no event handlers in this method; they are only created
    // and placed.
    this.searchRevisionLabel = AddNamed<LorraniaLabel>(this.itemInformationGrid, "searchRevisionLabel");
    this.searchRevisionTextBox = AddNamed<LorraniaTextBox>(this.itemInformationGrid, "searchRevisionTextBox");
    this.searchCustomerLabel = AddNamed<LorraniaLabel>(this.itemInformationGrid, "searchCustomerLabel");
    this.searchCustomerTextBox = AddNamed<LorraniaTextBox>(this.itemInformationGrid, "searchCustomerTextBox");
    this.searchDescriptionLabel = AddNamed<LorraniaLabel>(this.itemInformationGrid, "searchDescriptionLabel");
    this.searchDescriptionTextBox = AddNamed<LorraniaTextBox>(this.itemInformationGrid, "searchDescriptionTextBox");
    this.searchItemNumberLabel = AddNamed<LorraniaLabel>(this.itemInformationGrid, "searchItemNumberLabel");
    this.searchItemNumberTextBox = AddNamed<LorraniaTextBox>(this.itemInformationGrid, "searchItemNumberTextBox");
    this.searchOtherDescriptionLabel = AddNamed<LorraniaLabel>(this.itemInformationGrid, "searchOtherDescriptionLabel");
    this.searchOtherDescriptionTextBox = AddNamed<LorraniaTextBox>(this.itemInformationGrid, "searchOtherDescriptionTextBox");
    this.searchClassLabel = AddNamed<LorraniaLabel>(this.itemInformationGrid, "searchClassLabel");
    this.searchClassTextBox = AddNamed<LorraniaTextBox>(this.itemInformationGrid, "searchClassTextBox");
    this.searchDrawingNumberLabel = AddNamed<LorraniaLabel>(this.itemInformationGrid, "searchDrawingNumberLabel");
    this.searchDrawingNumberTextBox = AddNamed<LorraniaTextBox>(this.itemInformationGrid, "searchDrawingNumberTextBox");
    this.searchDrawingRevisionLabel = AddNamed<LorraniaLabel>(this.itemInformationGrid, "searchDrawingRevisionLabel");
    this.searchDrawingRevisionTextBox = AddNamed<LorraniaTextBox>(this.itemInformationGrid, "searchDrawingRevisionTextBox");
    this.searchUserDefinedLabel = AddNamed<LorraniaLabel>(this.itemInformationGrid, "searchUserDefinedLabel");
    this.searchUserDefinedTextBox = AddNamed<LorraniaTextBox>(this.itemInformationGrid, "searchUserDefinedTextBox");

    // Added after all item search fields, so it is the last child of itemInformationGrid.
    this.dfxAnalyzerButton = AddNamed<LorraniaImageSmallButton>(this.itemInformationGrid, "dfxAnalyzerButton");
    this.dfxAnalyzerButton.Click += new RoutedEventHandler(this.DFXAnalyzerButton_Click);

    // Quote search.
    this.searchQuoteNumberLabel = AddNamed<LorraniaLabel>(this.otherControlsGrid, "searchQuoteNumberLabel");
    // KeyDown on the quote number box offers keyboard access alongside the search button added
    // next.
    this.searchQuoteNumberTextBox = AddNamed<LorraniaTextBox>(this.otherControlsGrid, "searchQuoteNumberTextBox");
    this.searchQuoteNumberTextBox.KeyDown += new KeyEventHandler(this.SearchQuoteNumberTextBox_KeyDown);

    this.searchQuoteButton = AddNamed<LorraniaImageSmallButton>(this.otherControlsGrid, "searchQuoteButton");
    this.searchQuoteButton.Click += new RoutedEventHandler(this.SearchQuoteButton_Click);
    this.addQuoteButton = AddNamed<LorraniaImageSmallButton>(this.otherControlsGrid, "addQuoteButton");
    this.addQuoteButton.Click += new RoutedEventHandler(this.AddQuoteButton_Click);
    this.deleteQuoteButton = AddNamed<LorraniaImageSmallButton>(this.otherControlsGrid, "deleteQuoteButton");
    this.deleteQuoteButton.Click += new RoutedEventHandler(this.DeleteQuoteButton_Click);

    // Recalculate with its update menu.
    this.recalculateButton = AddNamed<LorraniaImageDropDownButton>(this.otherControlsGrid, "recalculateButton");
    // Click on the drop-down button itself runs the recalculation; the update commands are reached
    // through its context menu.
    this.recalculateButton.Click += new RoutedEventHandler(this.RecalculateButton_Click);
    // The menu must be assigned before the Items.Add calls below, which would otherwise
    // dereference a null ContextMenu.
    this.recalculateButton.ContextMenu = new ContextMenu();

    // Menu items are made with CreateNamed, not AddNamed, because ContextMenu.Items is an item
    // collection and not a Panel's Children.
    this.updateRatesMenuItem = CreateNamed<LorraniaMenuItem>("updateRatesMenuItem");
    // This menu item's Click goes to a handler named like a button handler; the handler receives
    // the menu item as sender.
    this.updateRatesMenuItem.Click += new RoutedEventHandler(this.UpdateRatesButton_Click);
    // Items appear in the menu in the order they are added: update rates, update item, update
    // master quote, then update from master quote.
    this.recalculateButton.ContextMenu.Items.Add(this.updateRatesMenuItem);

    this.updateItemMenuItem = CreateNamed<LorraniaMenuItem>("updateItemMenuItem");
    this.updateItemMenuItem.Click += new RoutedEventHandler(this.UpdateItemButton_Click);
    this.recalculateButton.ContextMenu.Items.Add(this.updateItemMenuItem);

    this.updateMasterQuoteMenuItem = CreateNamed<LorraniaMenuItem>("updateMasterQuoteMenuItem");
    this.updateMasterQuoteMenuItem.Click += new RoutedEventHandler(this.UpdateMasterQuoteButton_Click);
    this.recalculateButton.ContextMenu.Items.Add(this.updateMasterQuoteMenuItem);

    this.updateFromMasterQuoteMenuItem = CreateNamed<LorraniaMenuItem>("updateFromMasterQuoteMenuItem");
    this.updateFromMasterQuoteMenuItem.Click += new RoutedEventHandler(this.UpdateFromMasterQuoteMenuItem_Click);
    this.recalculateButton.ContextMenu.Items.Add(this.updateFromMasterQuoteMenuItem);

    this.refreshButton = AddNamed<LorraniaImageButton>(this.otherControlsGrid, "refreshButton");
    this.refreshButton.Click += new RoutedEventHandler(this.RefreshButton_Click);

    // Quick quote with its edit menu.
    this.quickQuoteButton = AddNamed<LorraniaImageDropDownButton>(this.otherControlsGrid, "quickQuoteButton");
    this.quickQuoteButton.Click += new RoutedEventHandler(this.QuickQuoteButton_Click);
    // Same pattern as the recalculate button: the menu is created first, then its single edit item
    // is added.
    this.quickQuoteButton.ContextMenu = new ContextMenu();

    this.editQuickQutoeMenuItem = CreateNamed<LorraniaMenuItem>("editQuickQutoeMenuItem");
    this.editQuickQutoeMenuItem.Click += new RoutedEventHandler(this.EditQuickQutoeMenuItem_Click);
    this.quickQuoteButton.ContextMenu.Items.Add(this.editQuickQutoeMenuItem);

    // Thumbnail.
    this.imgBorder = AddNamed<Border>(this.otherControlsGrid, "imgBorder");
    // The image becomes the Border's single Child; a Border is a decorator rather than a panel, so
    // AddNamed cannot take it as parent.
    this.thumbnailImage = CreateNamed<Image>("thumbnailImage");
    this.imgBorder.Child = this.thumbnailImage;
    }

  /// <summary>
  /// Builds the middle area, a grid holding the quote tree, a splitter and the information grid. It
  /// also creates the tab control that the next two builders fill, so it must run before them.
  /// </summary>
  private void CreateQuoteTreeControls()
    {
    // Second child of the main grid, after the search strip.
    this.quoteGrid = AddNamed<LorraniaGrid>(this.mainGrid, "quoteGrid");
    this.quoteTreeGrid = AddNamed<LorraniaGrid>(this.quoteGrid, "quoteTreeGrid");

    // MouseDown, MouseMove, DragOver and Drop are the events a WPF drag and drop passes through:
    // press, move, hover over a target and release.
    this.quoteTreeView = AddNamed<LorraniaTreeView>(this.quoteTreeGrid, "quoteTreeView");
    this.quoteTreeView.MouseDown += new MouseButtonEventHandler(this.QuoteTreeView_MouseDown);
    this.quoteTreeView.MouseMove += new MouseEventHandler(this.QuoteTreeView_MouseMove);
    this.quoteTreeView.DragOver += new DragEventHandler(this.QuoteTreeView_DragOver);
    this.quoteTreeView.Drop += new DragEventHandler(this.QuoteTreeView_Drop);
    // Selected is a routed event that each TreeViewItem raises and bubbles up, so one handler on
    // the tree view catches the selection of any item, including items added after this line runs.
    this.quoteTreeView.AddHandler(TreeViewItem.SelectedEvent, new RoutedEventHandler(this.QuoteTreeView_Selected));
    // MouseDoubleClick is raised for double clicks anywhere inside the tree view, not only on one
    // item.
    this.quoteTreeView.MouseDoubleClick += new MouseButtonEventHandler(this.QuoteTreeView_MouseDoubleClick);

    // Labels have no Click event, so MouseDown serves as the click for the collapse and expand
    // labels.
    this.collapseAllLabel = AddNamed<LorraniaLabel>(this.quoteTreeGrid, "collapseAllLabel");
    this.collapseAllLabel.MouseDown += new MouseButtonEventHandler(this.CollapseAllLabel_MouseDown);
    this.expandAllLabel = AddNamed<LorraniaLabel>(this.quoteTreeGrid, "expandAllLabel");
    this.expandAllLabel.MouseDown += new MouseButtonEventHandler(this.ExpandAllLabel_MouseDown);

    // Added between the tree grid and the information grid, so the children order is tree,
    // splitter, information.
    this.quoteInformationGridSplitter = AddNamed<LorraniaGridSplitter>(this.quoteGrid, "quoteInformationGridSplitter");
    this.quoteInformationGrid = AddNamed<LorraniaGrid>(this.quoteGrid, "quoteInformationGrid");

    // This tab control is filled by CreateQuoteDetailsControls and CreateItemDetailsControls,
    // which dereference this field and so must run after this method.
    this.itemInformationTabControl = AddNamed<LorraniaTabControl>(this.quoteInformationGrid, "itemInformationTabControl");
    }

  /// <summary>
  /// Fills the first tab with the quote header fields. Its tab item is added before the item
  /// details tab, so it sits at index 0 of the tab control.
  /// </summary>
  private void CreateQuoteDetailsControls()
    {
    // Tab items are not panels, so the tab and its grid are made with CreateNamed and linked
    // through Items and Content.
    this.quoteDetailsInformationTabItem = CreateNamed<LorraniaTabItem>("quoteDetailsInformationTabItem");
    this.itemInformationTabControl.Items.Add(this.quoteDetailsInformationTabItem);

    this.quoteDetailsInformationGrid = CreateNamed<LorraniaGrid>("quoteDetailsInformationGrid");
    this.quoteDetailsInformationTabItem.Content = this.quoteDetailsInformationGrid;

    this.customerLabel = AddNamed<LorraniaLabel>(this.quoteDetailsInformationGrid, "customerLabel");
    this.customerTextBox = AddNamed<LorraniaTextBox>(this.quoteDetailsInformationGrid, "customerTextBox");
    // The search button sits beside the customer box, and the box itself gets no handler here.
    this.searchCustomerButton = AddNamed<LorraniaImageSmallButton>(this.quoteDetailsInformationGrid, "searchCustomerButton");
    this.searchCustomerButton.Click += new RoutedEventHandler(this.SearchCustomerButton_Click);

    this.quoteNumberLabel = AddNamed<LorraniaLabel>(this.quoteDetailsInformationGrid, "quoteNumberLabel");
    this.quoteNumberTextBox = AddNamed<LorraniaTextBox>(this.quoteDetailsInformationGrid, "quoteNumberTextBox");
    this.phoneLabel = AddNamed<LorraniaLabel>(this.quoteDetailsInformationGrid, "phoneLabel");
    this.phoneTextBox = AddNamed<LorraniaTextBox>(this.quoteDetailsInformationGrid, "phoneTextBox");
    this.cellPhoneLabel = AddNamed<LorraniaLabel>(this.quoteDetailsInformationGrid, "cellPhoneLabel");
    this.cellPhoneTextBox = AddNamed<LorraniaTextBox>(this.quoteDetailsInformationGrid, "cellPhoneTextBox");
    this.faxLabel = AddNamed<LorraniaLabel>(this.quoteDetailsInformationGrid, "faxLabel");
    this.faxTextBox = AddNamed<LorraniaTextBox>(this.quoteDetailsInformationGrid, "faxTextBox");

    // Checked and Unchecked are separate events; WPF raises them also when IsChecked is changed
    // from code, not only on a user click.
    this.lockCheckBox = AddNamed<LorraniaCheckBox>(this.quoteDetailsInformationGrid, "lockCheckBox");
    this.lockCheckBox.Checked += new RoutedEventHandler(this.LockPriceCheckBox_Checked);
    this.lockCheckBox.Unchecked += new RoutedEventHandler(this.LockPriceCheckBox_Unchecked);

    this.emailLabel = AddNamed<LorraniaLabel>(this.quoteDetailsInformationGrid, "emailLabel");
    this.emailTextBox = AddNamed<LorraniaTextBox>(this.quoteDetailsInformationGrid, "emailTextBox");

    this.partNumberLabel = AddNamed<LorraniaLabel>(this.quoteDetailsInformationGrid, "partNumberLabel");
    this.partNumberTextBox = AddNamed<LorraniaTextBox>(this.quoteDetailsInformationGrid, "partNumberTextBox");
    // The part number, revision, external reference, purpose and comment boxes all subscribe to
    // TextBox_TextChanged, so one handler runs for all five and receives the changed box as
    // sender.
    this.partNumberTextBox.TextChanged += new TextChangedEventHandler(this.TextBox_TextChanged);
    this.revisionLabel = AddNamed<LorraniaLabel>(this.quoteDetailsInformationGrid, "revisionLabel");
    this.revisionTextBox = AddNamed<LorraniaTextBox>(this.quoteDetailsInformationGrid, "revisionTextBox");
    this.revisionTextBox.TextChanged += new TextChangedEventHandler(this.TextBox_TextChanged);

    this.salespersonLabel = AddNamed<LorraniaLabel>(this.quoteDetailsInformationGrid, "salespersonLabel");
    this.salespersonTextBox = AddNamed<LorraniaTextBox>(this.quoteDetailsInformationGrid, "salespersonTextBox");
    this.searchSalespersonButton = AddNamed<LorraniaImageSmallButton>(this.quoteDetailsInformationGrid, "searchSalespersonButton");
    this.searchSalespersonButton.Click += new RoutedEventHandler(this.SearchSalespersonButton_Click);

    // The commission field is a percent text box and reports its value through ValueChanged, which
    // is wired below to TextBox_ValueChanged.
    this.salespersonCommissionPercentageLabel = AddNamed<LorraniaLabel>(this.quoteDetailsInformationGrid, "salespersonCommissionPercentageLabel");
    this.salespersonCommissionPercentageTextBox = AddNamed<LorraniaPercentTextBox>(this.quoteDetailsInformationGrid, "salespersonCommissionPercentageTextBox");
    // GotFocus and LostFocus mark the start and end of editing the commission value, in addition
    // to the ValueChanged notifications.
    this.salespersonCommissionPercentageTextBox.GotFocus += new RoutedEventHandler(this.SalespersonCommissionPercentageTextBox_GotFocus);
    this.salespersonCommissionPercentageTextBox.LostFocus += new RoutedEventHandler(this.SalespersonCommissionPercentageTextBox_LostFocus);
    this.salespersonCommissionPercentageTextBox.ValueChanged += new RoutedPropertyChangedEventHandler<object>(this.TextBox_ValueChanged);

    this.divisionCodeLabel = AddNamed<LorraniaLabel>(this.quoteDetailsInformationGrid, "divisionCodeLabel");
    // The division picker reports a new choice through its Changed event, which is routed to
    // AdvControl_Changed.
    this.divisionComboBox = AddNamed<LorraniaAdvSearchableComboBox>(this.quoteDetailsInformationGrid, "divisionComboBox");
    this.divisionComboBox.Changed += new RoutedPropertyChangedEventHandler<object>(this.AdvControl_Changed);

    this.externalReferenceNumberLabel = AddNamed<LorraniaLabel>(this.quoteDetailsInformationGrid, "externalReferenceNumberLabel");
    this.externalReferenceNumberTextBox = AddNamed<LorraniaTextBox>(this.quoteDetailsInformationGrid, "externalReferenceNumberTextBox");
    this.externalReferenceNumberTextBox.TextChanged += new TextChangedEventHandler(this.TextBox_TextChanged);

    this.quotePurposeLabel = AddNamed<LorraniaLabel>(this.quoteDetailsInformationGrid, "quotePurposeLabel");
    this.quotePurposeTextBox = AddNamed<LorraniaTextBox>(this.quoteDetailsInformationGrid, "quotePurposeTextBox");
    this.quotePurposeTextBox.TextChanged += new TextChangedEventHandler(this.TextBox_TextChanged);

    this.quoteWeightLabel = AddNamed<LorraniaLabel>(this.quoteDetailsInformationGrid, "quoteWeightLabel");
    // The weight box gets no handler here.
    this.quoteWeightTextBox = AddNamed<LorraniaWeightTextBox>(this.quoteDetailsInformationGrid, "quoteWeightTextBox");

    this.commentLabel = AddNamed<LorraniaLabel>(this.quoteDetailsInformationGrid, "commentLabel");
    // The edit button is added before the comment box it serves, so it comes earlier in the grid's
    // children order.
    this.commentTextBoxEditButton = AddNamed<LorraniaImageButton>(this.quoteDetailsInformationGrid, "commentTextBoxEditButton");
    this.commentTextBoxEditButton.Click += new RoutedEventHandler(this.CommentTextBoxEditButton_Click);
    this.commentTextBox = AddNamed<LorraniaTextBox>(this.quoteDetailsInformationGrid, "commentTextBox");
    this.commentTextBox.TextChanged += new TextChangedEventHandler(this.TextBox_TextChanged);
    }

  /// <summary>
  /// Fills the second tab with item fields and then adds the quantities grid.
  /// </summary>
  private void CreateItemDetailsControls()
    {
    // Added after the quote details tab, so this tab is at index 1.
    this.itemDetailsInformationTabItem = CreateNamed<LorraniaTabItem>("itemDetailsInformationTabItem");
    this.itemInformationTabControl.Items.Add(this.itemDetailsInformationTabItem);

    this.itemDetailsInformationGrid = CreateNamed<LorraniaGrid>("itemDetailsInformationGrid");
    this.itemDetailsInformationTabItem.Content = this.itemDetailsInformationGrid;

    // The item detail boxes from here down get no handlers in this method.
    this.descriptionLabel = AddNamed<LorraniaLabel>(this.itemDetailsInformationGrid, "descriptionLabel");
    this.descriptionTextBox = AddNamed<LorraniaTextBox>(this.itemDetailsInformationGrid, "descriptionTextBox");
    this.otherDescriptionLabel = AddNamed<LorraniaLabel>(this.itemDetailsInformationGrid, "otherDescriptionLabel");
    this.otherDescriptionTextBox = AddNamed<LorraniaTextBox>(this.itemDetailsInformationGrid, "otherDescriptionTextBox");
    this.partNumberItemDetailsLabel = AddNamed<LorraniaLabel>(this.itemDetailsInformationGrid, "partNumberItemDetailsLabel");
    this.partNumberItemDetailsTextBox = AddNamed<LorraniaTextBox>(this.itemDetailsInformationGrid, "partNumberItemDetailsTextBox");
    this.revisionItemDetailsLabel = AddNamed<LorraniaLabel>(this.itemDetailsInformationGrid, "revisionItemDetailsLabel");
    this.revisionItemDetailsTextBox = AddNamed<LorraniaTextBox>(this.itemDetailsInformationGrid, "revisionItemDetailsTextBox");
    this.drawingNumberLabel = AddNamed<LorraniaLabel>(this.itemDetailsInformationGrid, "drawingNumberLabel");
    this.drawingNumberTextBox = AddNamed<LorraniaTextBox>(this.itemDetailsInformationGrid, "drawingNumberTextBox");
    this.drawingRevisionLabel = AddNamed<LorraniaLabel>(this.itemDetailsInformationGrid, "drawingRevisionLabel");
    this.drawingRevisionTextBox = AddNamed<LorraniaTextBox>(this.itemDetailsInformationGrid, "drawingRevisionTextBox");
    this.userDefinedLabel = AddNamed<LorraniaLabel>(this.itemDetailsInformationGrid, "userDefinedLabel");
    this.userDefinedTextBox = AddNamed<LorraniaTextBox>(this.itemDetailsInformationGrid, "userDefinedTextBox");

    // The quantities grid is added to quoteInformationGrid beside the tab control, not into a tab,
    // so it stays shown whichever tab is selected.
    this.quoteQuantitiesDataGrid = AddNamed<LorraniaDataGrid>(this.quoteInformationGrid, "quoteQuantitiesDataGrid");
    // CellValueChanged, Add and Delete are events of LorraniaDataGrid, and each one is routed to
    // its own handler.
    this.quoteQuantitiesDataGrid.CellValueChanged += new RoutedEventHandler(this.QuoteQuantitiesDataGrid_CellValueChanged);
    this.quoteQuantitiesDataGrid.Add += new RoutedEventHandler(this.QuoteQuantitiesDataGrid_Add);
    this.quoteQuantitiesDataGrid.Delete += new RoutedEventHandler(this.QuoteQuantitiesDataGrid_Delete);
    }

  /// <summary>
  /// Builds the bottom row of command buttons; its grid is the last child added to the main grid.
  /// </summary>
  private void CreateButtons()
    {
    this.buttonsGrid = AddNamed<LorraniaGrid>(this.mainGrid, "buttonsGrid");

    // The buttons become children of buttonsGrid in the order added, from save through close.
    this.saveButton = AddNamed<LorraniaImageButton>(this.buttonsGrid, "saveButton");
    this.saveButton.Click += new RoutedEventHandler(this.SaveButton_Click);
    this.resetButton = AddNamed<LorraniaImageButton>(this.buttonsGrid, "resetButton");
    this.resetButton.Click += new RoutedEventHandler(this.ResetButton_Click);
    this.copyButton = AddNamed<LorraniaImageButton>(this.buttonsGrid, "copyButton");
    this.copyButton.Click += new RoutedEventHandler(this.CopyButton_Click);
    this.documentButton = AddNamed<LorraniaImageButton>(this.buttonsGrid, "documentButton");
    this.documentButton.Click += new RoutedEventHandler(this.DocumentButton_Click);
    this.printButton = AddNamed<LorraniaImageButton>(this.buttonsGrid, "printButton");
    this.printButton.Click += new RoutedEventHandler(this.PrintButton_Click);
    this.helpButton = AddNamed<LorraniaImageButton>(this.buttonsGrid, "helpButton");
    this.helpButton.Click += new RoutedEventHandler(this.HelpButton_Click);
    this.closeButton = AddNamed<LorraniaImageButton>(this.buttonsGrid, "closeButton");
    // A delegate made from base.CloseButton_Click is bound to the base class's implementation,
    // even if Quote overrides that method.
    this.closeButton.Click += new RoutedEventHandler(base.CloseButton_Click);
    }

  /// <summary>
  /// Creates an element and sets only its Name, leaving it without a parent, so the caller must
  /// place it. Setting Name from code does not register the element in a WPF name scope, so
  /// FindName will not find it unless RegisterName is also called.
  /// </summary>
  private static T CreateNamed<T>(string name) where T : FrameworkElement, new()
    {
    T element = new T();
    // WPF throws ArgumentException if Name is not a valid identifier; every name passed in this
    // file is a plain camel-case word.
    element.Name = name;
    return element;
    }

  /// <summary>
  /// Creates a named element and appends it to parent.Children. Repeated calls on one panel
  /// therefore keep their call order as child order, which also decides drawing order when children
  /// overlap.
  /// </summary>
  private static T AddNamed<T>(Panel parent, string name) where T : FrameworkElement, new()
    {
    T element = CreateNamed<T>(name);
    // Adding an element that already has a parent throws InvalidOperationException; each call here
    // adds a newly created element, so that case does not arise.
    parent.Children.Add(element);
    return element;
    }

  #endregion
  }
}
