/*
 * Shows a work order's releases as a router tree and, when a release node is selected, lists in a
 * grid the work order assemblies that belong to that release and have no work center. The
 * constructor keeps the work order and the assembly collection, and Initialize makes the grid the
 * main list and loads the header images. LoadControlsData builds the tree from
 * WorkOrderReleaseList, linking each release to its parent by matching its ParentRouterFK to the
 * parent's RouterFK. Selecting a node stores its release in _workOrderRelease and calls Search,
 * and SearchData filters the stored assemblies by that release. LoadMainListControlData binds the
 * result and rebuilds the grid columns on every load, while two label handlers expand or collapse
 * the whole tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;

namespace Lorrania.WorkOrders
{
  /// <summary>
  /// Interaction logic for WorkOrderPickWorkOrderAssembly.xaml
  /// </summary>
  public partial class WorkOrderPickWorkOrderAssembly : LorraniaSearchDialogUserControl
  {
    /// <summary>
    /// The work order whose Router and WorkOrderReleaseList feed the tree; LoadWorkOrderTreeData
    /// reads its members without a null check on the work order itself.
    /// </summary>
    private WorkOrder _workOrder;
    /// <summary>
    /// The caller's assembly collection, kept by reference; SearchData only reads it, and while it
    /// is null every search returns null.
    /// </summary>
    private System.Collections.ObjectModel.ObservableCollection<WorkOrderAssembly> _workOrderAssemblyCollection;
    /// <summary>
    /// Release of the tree node last selected; null until a node is selected or when the selected
    /// header is not a WorkOrderRelease, and SearchData returns null while it is null.
    /// </summary>
    private WorkOrderRelease _workOrderRelease;
    private BitmapImage _imageHome;
    /// <summary>
    /// Image shown at the left of every tree node header; it is created in Initialize, so headers
    /// built before Initialize runs would bind a null source.
    /// </summary>
    private BitmapImage _imageBillOfMaterialHeader;

    /// <summary>
    /// Selected Work Order Assembly
    /// </summary>
    public WorkOrderAssembly SelectedWorkOrderAssembly
    {
      // The as cast gives null when nothing is selected or when the base selection is not a
      // WorkOrderAssembly.
      get
      {
        return SelectedData as WorkOrderAssembly;
      }
      set
      {
        // Writes straight through to the base SelectedData with no type check here.
        SelectedData = value;
      }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public WorkOrderPickWorkOrderAssembly(WorkOrder workOrder, System.Collections.ObjectModel.ObservableCollection<WorkOrderAssembly> workOrderAssemblyCollection)
    {
      // Both references are stored before InitializeComponent, so they are already set when the
      // markup is loaded.
      _workOrder = workOrder;
      _workOrderAssemblyCollection = workOrderAssemblyCollection;
      InitializeComponent();
    }

    /// <summary>
    /// Initialize
    /// </summary>
    public override void Initialize()
    {
      // The grid is made the main list and single selection is set before base.Initialize, so both
      // are in place for whatever the base initialization reads.
      MainListControl = bomTrackingDataGrid;
      MultiSelect = false;
      // Both images are loaded from the resources assembly through relative component paths; see
      // CreateBitmapImage.
      _imageHome = CreateBitmapImage("/Lorrania.Resources;component/Images/home.png");
      _imageBillOfMaterialHeader = CreateBitmapImage("/Lorrania.Resources;component/Images/billofmaterialheader.png");
      base.Initialize();
    }

    /// <summary>
    /// Create Bitmap Image
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public BitmapImage CreateBitmapImage(string fileName)
    {
      // BitmapImage accepts its source only between BeginInit and EndInit, so UriSource must be
      // set inside that pair. The URI is relative, so a path such as
      // "/Lorrania.Resources;component/Images/home.png" is resolved against the application base
      // into a resource of the named assembly.
      BitmapImage image = new BitmapImage();
      image.BeginInit();
      image.UriSource = new System.Uri(fileName, UriKind.Relative);
      image.EndInit();
      return image;
    }

    /// <summary>
    /// Load Controls Data
    /// </summary>
    protected override void LoadControlsData()
    {
      // The tree is rebuilt before the base data load continues, so each load reflects the current
      // WorkOrderReleaseList.
      LoadWorkOrderTreeData();
      base.LoadControlsData();
    }

    /// <summary>
    /// Load WorkOrderTree Data
    /// </summary>
    private void LoadWorkOrderTreeData()
    {
      // Marks the control busy while the tree is rebuilt; clearing the items first keeps repeated
      // loads from stacking duplicate roots.
      IsProcessing = true;
      // Clear work order tree view
      workOrderTreeListView.Items.Clear();
      // Do not have data to populate
      if ((_workOrder.Router == null) || (_workOrder.WorkOrderReleaseList == null) || (_workOrder.WorkOrderReleaseList.Count == 0))
      {
        // With no router or no releases the tree stays empty, so no node can be selected and the
        // grid is never filled.
        IsProcessing = false;
        return;
      }

      // Find root level
      WorkOrderRelease rootWorkOrderRelease = _workOrder.WorkOrderReleaseList.
        Where(workOrderRelease1 => (workOrderRelease1.RouterFK == _workOrder.Router.Id)).FirstOrDefault();
      // The root is the first release whose RouterFK equals the work order's own Router.Id, and it
      // becomes the single top-level item of the tree.
      TreeViewItem newWorkOrderTreeViewItem = new TreeViewItem();
      newWorkOrderTreeViewItem.IsExpanded = true; // expand for root
      newWorkOrderTreeViewItem.HeaderTemplate = CreateWorkOrderTreeItemDataTemplate();
      // The header object is the release itself, so the template's bindings resolve against that
      // release.
      newWorkOrderTreeViewItem.Header = rootWorkOrderRelease;
      workOrderTreeListView.Items.Add(newWorkOrderTreeViewItem);
      // Load work order tree view recursively
      LoadWorkOrderTreeItemData(newWorkOrderTreeViewItem, rootWorkOrderRelease, false); 
      IsProcessing = false;
    }

    /// <summary>
    /// Create Work Order Tree Item Data Template used for Work Order Tree System View
    /// </summary>
    /// <returns>Return DataTemplate</returns>
    DataTemplate CreateWorkOrderTreeItemDataTemplate()
    {
      // Tree headers show Router1.RouterNumber beside the bill-of-material image; a fresh template
      // is built on every call.
      return CreateHeaderDataTemplate(_imageBillOfMaterialHeader, "Router1.RouterNumber");
    }

    /// <summary>
    /// Create Header DataTemplate used for Bill of Material treeview
    /// </summary>
    /// <param name="headerImage">Image</param>
    /// <param name="bindingFieldName">Binding field name</param>
    /// <returns>Return header datatemplate</returns>
    private DataTemplate CreateHeaderDataTemplate(BitmapImage headerImage, string bindingFieldName)
    {
      // Create data template
      DataTemplate headerDataTemplate = new DataTemplate();

      // Create visual tree factory
      FrameworkElementFactory stackPanelElementFactory = new FrameworkElementFactory(typeof(LorraniaStackPanel));
      // The horizontal stack panel lays out its children left to right: image, bound header text,
      // "[", part number, then "] ".
      stackPanelElementFactory.Name = "splHeader";
      stackPanelElementFactory.SetValue(LorraniaStackPanel.OrientationProperty, Orientation.Horizontal);

      // Set image binding
      FrameworkElementFactory imageElementFactory = new FrameworkElementFactory(typeof(LorraniaImage));
      imageElementFactory.Name = "imgHeader";
      Binding imageBinding = new Binding();
      // A binding with a Source and no Path yields the source object itself, so the image element
      // shows headerImage directly, and the same image appears on every node.
      imageBinding.Source = headerImage;
      imageElementFactory.SetValue(LorraniaImage.SourceProperty, imageBinding);
      stackPanelElementFactory.AppendChild(imageElementFactory);

      // Set binding data
      FrameworkElementFactory textBlockElementFactory = new FrameworkElementFactory(typeof(LorraniaTextBlock));
      textBlockElementFactory.Name = "tbkHeader";
      // Path-only bindings resolve against the data context, which for a header template is the
      // header object. For a release whose router number is R-10 and whose part is P-5, the row
      // reads R-10 [ P-5 ], with a 2-pixel left margin before each piece.
      Binding headerTextBinding = new Binding(bindingFieldName);
      textBlockElementFactory.SetBinding(LorraniaTextBlock.TextProperty, headerTextBinding);
      textBlockElementFactory.SetValue(LorraniaTextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
      stackPanelElementFactory.AppendChild(textBlockElementFactory);

      // The factory variable is reused, but each new FrameworkElementFactory is appended as a
      // separate child, so reassigning the variable leaves the children already appended
      // unchanged.
      textBlockElementFactory = new FrameworkElementFactory(typeof(LorraniaTextBlock));
      textBlockElementFactory.Name = "tbkHeader1";
      textBlockElementFactory.SetValue(LorraniaTextBlock.TextProperty, "[");
      textBlockElementFactory.SetValue(LorraniaTextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
      stackPanelElementFactory.AppendChild(textBlockElementFactory);

      textBlockElementFactory = new FrameworkElementFactory(typeof(LorraniaTextBlock));
      textBlockElementFactory.Name = "tbkHeader2";
      // The part number path is fixed here rather than passed in, so every template from this
      // method shows Item1.PartNumber whatever bindingFieldName is.
      Binding headerText1Binding = new Binding("Item1.PartNumber");
      textBlockElementFactory.SetBinding(LorraniaTextBlock.TextProperty, headerText1Binding);
      textBlockElementFactory.SetValue(LorraniaTextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
      stackPanelElementFactory.AppendChild(textBlockElementFactory);

      textBlockElementFactory = new FrameworkElementFactory(typeof(LorraniaTextBlock));
      textBlockElementFactory.Name = "tbkHeader3";
      textBlockElementFactory.SetValue(LorraniaTextBlock.TextProperty, "] ");
      textBlockElementFactory.SetValue(LorraniaTextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
      stackPanelElementFactory.AppendChild(textBlockElementFactory);

      // Assign visual tree factory to the data template
      headerDataTemplate.VisualTree = stackPanelElementFactory;
      // The template only describes the visual tree; WPF builds new elements from it for each
      // header that uses it.
      return headerDataTemplate;
    }

    /// <summary>
    /// Load Work Order Tree Item Data
    /// </summary>
    /// <param name="workOrderTreeViewItem">Work Order Tree Item</param>
    /// <param name="workOrderRelease">Work Order Release</param>
    /// <param name="expand">Expand</param>
    private void LoadWorkOrderTreeItemData(TreeViewItem workOrderTreeViewItem, WorkOrderRelease workOrderRelease, bool expand)
    {
      // The item's contents are cleared and its header reset, so calling this again on an existing
      // item rebuilds its subtree instead of adding to it.
      IsProcessing = true;
      workOrderTreeViewItem.Items.Clear();
      // This replaces whatever IsExpanded the caller set, so the expand argument decides the final
      // state of every item in the subtree; LoadWorkOrderTreeData passes false, and the value is
      // passed down unchanged.
      workOrderTreeViewItem.IsExpanded = expand;
      workOrderTreeViewItem.HeaderTemplate = CreateWorkOrderTreeItemDataTemplate();
      workOrderTreeViewItem.Header = workOrderRelease;
      // IsProcessing is cleared before the children are loaded, and each recursive call sets and
      // clears it again around its own header work.
      IsProcessing = false;
      // Children are the releases whose ParentRouterFK equals this release's RouterFK, so parent
      // links run through router keys rather than release ids; a release with no such children
      // becomes a leaf.
      List<WorkOrderRelease> childWorkOrderReleaseList = _workOrder.WorkOrderReleaseList.
        Where(workOrderRelease1 => (workOrderRelease1.ParentRouterFK == workOrderRelease.RouterFK)).ToList();
      // Load child work order tree item data recursively
      for (int i = 0, n = childWorkOrderReleaseList.Count; i < n; i++)
      {
        WorkOrderRelease workOrderRelease1 = childWorkOrderReleaseList[i];
        TreeViewItem childWorkOrderTreeViewItem = new TreeViewItem();
        // The expansion, template and header set here are set again by the recursive call below,
        // which also fills the child's own items.
        childWorkOrderTreeViewItem.IsExpanded = true;
        childWorkOrderTreeViewItem.HeaderTemplate = CreateWorkOrderTreeItemDataTemplate();
        childWorkOrderTreeViewItem.Header = workOrderRelease1;
        workOrderTreeViewItem.Items.Add(childWorkOrderTreeViewItem);
        // Recursion depth equals the depth of the router hierarchy. Each visited release scans the
        // whole release list, so 50 releases in one tree cost about 50 × 50 = 2,500 key
        // comparisons.
        LoadWorkOrderTreeItemData(childWorkOrderTreeViewItem, workOrderRelease1, expand);
      }
    }

    /// <summary>
    /// Setup Controls
    /// </summary>
    protected override void SetupControls()
    {
      // Loading null leaves the grid without rows but still builds its columns and applies saved
      // preferences, so the empty grid is laid out before any node is selected.
      LoadMainListControlData(null);
      base.SetupControls();
    }

    /// <summary>
    /// Handle WorkOrderTreeListView Selected event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void WorkOrderTreeListView_Selected(object sender, RoutedEventArgs e)
    {
      // The cast assumes the event's original source is a TreeViewItem; its Header is the release
      // assigned while the tree was built.
      _workOrderRelease = ((TreeViewItem)e.OriginalSource).Header as WorkOrderRelease;
      // A header that is not a release leaves _workOrderRelease null and skips the search, so the
      // grid keeps its previous rows.
      if (_workOrderRelease == null)
      {
        return;
      }
      // Search is inherited; SearchData below reads the release just stored.
      Search();
    }

    /// <summary>
    /// Perform the search of records
    /// </summary>
    protected override object SearchData()
    {
      // Returns null when no release is selected or there is no assembly collection; otherwise it
      // returns a new collection, which may be empty.
      System.Collections.ObjectModel.ObservableCollection<WorkOrderAssembly> resultCollection = null;
      List<WorkOrderAssembly> newList = null;
      // Only assemblies with a null WorkCenterFK and a WorkOrderReleaseFK equal to the selected
      // release's Id are kept. For example, if release 7 has three assemblies and one of them has
      // a work center, two rows appear.
      if ((_workOrderRelease != null) && (_workOrderAssemblyCollection != null))
      {
        // Include staff items 
        newList = _workOrderAssemblyCollection.Where(workOrderAssembly1 => ((workOrderAssembly1.WorkCenterFK == null) && (workOrderAssembly1.WorkOrderReleaseFK == _workOrderRelease.Id))).ToList();
        // ToList always yields a list, so a release with no matching assemblies produces an empty
        // collection rather than null.
        if (newList != null)
        {
          // Copying the matches into a new collection means the grid is not bound to the caller's
          // collection, so later changes there reach the grid only on the next search.
          resultCollection = new System.Collections.ObjectModel.ObservableCollection<WorkOrderAssembly>(newList);
        }
      }
      
      return resultCollection;
    }

    /// <summary>
    /// Load Main List Control data
    /// </summary>
    /// <param name="resultData"></param>
    protected override void LoadMainListControlData(object resultData)
    {
      // ItemsSource is cleared first, so any result that is not an ObservableCollection of
      // WorkOrderAssembly, including null, leaves the grid with no rows.
      IsProcessing = true;
      bomTrackingDataGrid.ItemsSource = null;
      System.Collections.ObjectModel.ObservableCollection<WorkOrderAssembly> workOrderAssemblyCollection = resultData as System.Collections.ObjectModel.ObservableCollection<WorkOrderAssembly>;      
      if (workOrderAssemblyCollection != null)
      {
        bomTrackingDataGrid.ItemsSource = workOrderAssemblyCollection;
      }
      // Columns are rebuilt on every load, after ItemsSource has been set; see
      // SetupMainListControl.
      SetupMainListControl();
      IsProcessing = false;
    }

    /// <summary>
    /// Setup Main List control
    /// </summary>
    private void SetupMainListControl()
    {
      // Clear all columns
      bomTrackingDataGrid.Columns.Clear();
      // Each column is inserted at columnIndex, which then goes up by one, so the twenty-one
      // columns appear in code order. Clearing the columns first stops repeated loads from
      // duplicating them, and user preferences are applied only once all columns exist.
      int columnIndex = 0;

      // Status column
      LorraniaDataGridTextColumn statusDataGridTextColumn = new LorraniaDataGridTextColumn();
      // Header text is looked up in LorraniaGUILanguage by section and key, so the labels follow
      // the language tables rather than this code.
      statusDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
      // Every column in this grid gets the same ColumnMode.Review setting.
      statusDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      // Paths are resolved against each WorkOrderAssembly row; when a link in a nested path such
      // as WorkOrderAssemblyBOMStatus.Description is null, WPF shows an empty cell instead of
      // throwing.
      statusDataGridTextColumn.Binding = new System.Windows.Data.Binding("WorkOrderAssemblyBOMStatus.Description");
      statusDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, statusDataGridTextColumn);
      columnIndex++;

      //  Display part number Column
      LorraniaDataGridTextColumn partNumberDataGridTextColumn = new LorraniaDataGridTextColumn();
      partNumberDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
      partNumberDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      partNumberDataGridTextColumn.Binding = new System.Windows.Data.Binding("CurrentItem.PartNumber");
      partNumberDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, partNumberDataGridTextColumn);
      columnIndex++;

      //  Display router number Column
      LorraniaDataGridTextColumn routerNumberGridTextColumn = new LorraniaDataGridTextColumn();
      routerNumberGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RouterNumberShort1"));
      routerNumberGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      // The router number here comes from the row's Router, whereas the tree headers read Router1
      // on the release.
      routerNumberGridTextColumn.Binding = new System.Windows.Data.Binding("Router.RouterNumber");
      routerNumberGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, routerNumberGridTextColumn);
      columnIndex++;

      // Quantity required
      LorraniaDataGridQuantityColumn quantityRequiredDataGridTextColumn = new LorraniaDataGridQuantityColumn();
      // Quantity values use LorraniaDataGridQuantityColumn rather than the text column type, so
      // their display is left to that column type.
      quantityRequiredDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequiredShort"));
      quantityRequiredDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      quantityRequiredDataGridTextColumn.Binding = new System.Windows.Data.Binding("QuantityRequired");
      quantityRequiredDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, quantityRequiredDataGridTextColumn);
      columnIndex++;

      // Total quantity required
      LorraniaDataGridQuantityColumn totalQuantityRequiredDataGridTextColumn = new LorraniaDataGridQuantityColumn();
      totalQuantityRequiredDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "TotalQuantityRequiredDataColumn"));
      totalQuantityRequiredDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      totalQuantityRequiredDataGridTextColumn.Binding = new System.Windows.Data.Binding("TotalQuantityRequired");
      totalQuantityRequiredDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, totalQuantityRequiredDataGridTextColumn);
      columnIndex++;

      // Quantity ordered
      LorraniaDataGridQuantityColumn quantityOrderedDataGridTextColumn = new LorraniaDataGridQuantityColumn();
      quantityOrderedDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOrderedShort"));
      quantityOrderedDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      quantityOrderedDataGridTextColumn.Binding = new System.Windows.Data.Binding("QuantityOrdered");
      quantityOrderedDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, quantityOrderedDataGridTextColumn);
      columnIndex++;

      // Quantity to pull
      LorraniaDataGridQuantityColumn quantityToPullDataGridTextColumn = new LorraniaDataGridQuantityColumn();
      quantityToPullDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToPullShort"));
      quantityToPullDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      // The bound property is QuantityPull; trace this column by that name, not by the
      // QuantityToPullShort header key.
      quantityToPullDataGridTextColumn.Binding = new System.Windows.Data.Binding("QuantityPull");
      quantityToPullDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, quantityToPullDataGridTextColumn);
      columnIndex++;

      // Quantity fabricated
      LorraniaDataGridQuantityColumn quantityFabricatedDataGridTextColumn = new LorraniaDataGridQuantityColumn();
      quantityFabricatedDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityFabricatedShort"));
      quantityFabricatedDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      // The bound property is QuantityToFabricate, shown under the QuantityFabricatedShort header
      // key.
      quantityFabricatedDataGridTextColumn.Binding = new System.Windows.Data.Binding("QuantityToFabricate");
      quantityFabricatedDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, quantityFabricatedDataGridTextColumn);
      columnIndex++;

      // Quantity issued
      LorraniaDataGridQuantityColumn quantityIssuedDataGridTextColumn = new LorraniaDataGridQuantityColumn();
      quantityIssuedDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityIssued"));
      quantityIssuedDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      quantityIssuedDataGridTextColumn.Binding = new System.Windows.Data.Binding("QuantityIssued");
      quantityIssuedDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, quantityIssuedDataGridTextColumn);
      columnIndex++;

      // Quantity received
      LorraniaDataGridQuantityColumn quantityReceivedDataGridTextColumn = new LorraniaDataGridQuantityColumn();
      quantityReceivedDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReceivedShort"));
      quantityReceivedDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      quantityReceivedDataGridTextColumn.Binding = new System.Windows.Data.Binding("QuantityReceived");
      quantityReceivedDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, quantityReceivedDataGridTextColumn);
      columnIndex++;

      // Stock width
      LorraniaDataGridQuantityColumn stockWidthDataGridTextColumn = new LorraniaDataGridQuantityColumn();
      stockWidthDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidthShort"));
      stockWidthDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      stockWidthDataGridTextColumn.Binding = new System.Windows.Data.Binding("StockWidth");
      stockWidthDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, stockWidthDataGridTextColumn);
      columnIndex++;

      // Stock length
      LorraniaDataGridQuantityColumn stockLengthDataGridTextColumn = new LorraniaDataGridQuantityColumn();
      stockLengthDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLengthShort"));
      stockLengthDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      stockLengthDataGridTextColumn.Binding = new System.Windows.Data.Binding("StockLength");
      stockLengthDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, stockLengthDataGridTextColumn);
      columnIndex++;

      // Days out
      LorraniaDataGridIntegerColumn daysOutDataGridTextColumn = new LorraniaDataGridIntegerColumn();
      // Days out is the only column that uses the integer column type.
      daysOutDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DaysOut"));
      daysOutDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      daysOutDataGridTextColumn.Binding = new System.Windows.Data.Binding("DaysOut");
      daysOutDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, daysOutDataGridTextColumn);
      columnIndex++;

      // Part width
      LorraniaDataGridQuantityColumn partWidthDataGridTextColumn = new LorraniaDataGridQuantityColumn();
      partWidthDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartWidth"));
      partWidthDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      partWidthDataGridTextColumn.Binding = new System.Windows.Data.Binding("PartWidth");
      partWidthDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, partWidthDataGridTextColumn);
      columnIndex++;

      // Part length
      LorraniaDataGridQuantityColumn partLengthDataGridTextColumn = new LorraniaDataGridQuantityColumn();
      partLengthDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartLength"));
      partLengthDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      partLengthDataGridTextColumn.Binding = new System.Windows.Data.Binding("PartLength");
      partLengthDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, partLengthDataGridTextColumn);
      columnIndex++;

      // Blank Width
      LorraniaDataGridQuantityColumn blankPartWidthDataGridTextColumn = new LorraniaDataGridQuantityColumn();
      blankPartWidthDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BlankWidth"));
      blankPartWidthDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      blankPartWidthDataGridTextColumn.Binding = new System.Windows.Data.Binding("BlankWidth");
      blankPartWidthDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, blankPartWidthDataGridTextColumn);
      columnIndex++;

      // Blank length
      LorraniaDataGridQuantityColumn blankLengthDataGridTextColumn = new LorraniaDataGridQuantityColumn();
      blankLengthDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BlankLength"));
      blankLengthDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      blankLengthDataGridTextColumn.Binding = new System.Windows.Data.Binding("BlankLength");
      blankLengthDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, blankLengthDataGridTextColumn);
      columnIndex++;

      // Price
      LorraniaDataGridQuantityColumn priceDataGridTextColumn = new LorraniaDataGridQuantityColumn();
      // Price is shown with the quantity column type, like the size and quantity columns above it.
      priceDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
      priceDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      priceDataGridTextColumn.Binding = new System.Windows.Data.Binding("Price");
      priceDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, priceDataGridTextColumn);
      columnIndex++;

      // Customer,s on Dock date
      LorraniaDataGridDateColumn onDockDateDataGridTextColumn = new LorraniaDataGridDateColumn();
      // The on-dock date uses the date column type.
      onDockDateDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CustomerOnDockDate"));
      onDockDateDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      onDockDateDataGridTextColumn.Binding = new System.Windows.Data.Binding("OnDockDate");
      onDockDateDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, onDockDateDataGridTextColumn);
      columnIndex++;

      // Comment
      LorraniaDataGridTextColumn commentDataGridTextColumn = new LorraniaDataGridTextColumn();
      commentDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comments"));
      commentDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      commentDataGridTextColumn.Binding = new System.Windows.Data.Binding("Comment");
      // This width is fixed at 100 device-independent pixels while every other column sizes to its
      // content, so long comments do not widen the grid.
      commentDataGridTextColumn.Width = 100;
      bomTrackingDataGrid.Columns.Insert(columnIndex, commentDataGridTextColumn);
      columnIndex++;

      // Tooling comment
      LorraniaDataGridTextColumn toolingCommentDataGridTextColumn = new LorraniaDataGridTextColumn();
      toolingCommentDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Tooling"));
      toolingCommentDataGridTextColumn.ColumnMode = Lorrania.Controls.ColumnMode.Review;
      toolingCommentDataGridTextColumn.Binding = new System.Windows.Data.Binding("ToolingComment");
      toolingCommentDataGridTextColumn.Width = DataGridLength.Auto;
      bomTrackingDataGrid.Columns.Insert(columnIndex, toolingCommentDataGridTextColumn);
      columnIndex++;

      // Load user column preferences
      bomTrackingDataGrid.LoadUserPreferences();
    }

    /// <summary>
    /// Handle collapseAllLabel MouseDown event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CollapseAllLabel_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      // Only the top-level items are walked here; nested items are reached through
      // CollapseTreeViewItemAndChild.
      for (int treeViewCount = workOrderTreeListView.Items.Count, i = 0; i < treeViewCount; i++)
      {
        // The as cast gives null for anything that is not a TreeViewItem, and the helper ignores
        // null.
        TreeViewItem rootTreeViewItem = workOrderTreeListView.Items[i] as TreeViewItem;
        CollapseTreeViewItemAndChild(rootTreeViewItem);
      }
    }

    /// <summary>
    /// Collapse TreeView Item And Child
    /// </summary>
    /// <param name="parentTreeViewItem">TreeView Item</param>
    private void CollapseTreeViewItemAndChild(TreeViewItem parentTreeViewItem)
    {
      if (parentTreeViewItem != null)
      {
        // The flag is changed only when set, so an item that is already collapsed is left
        // untouched.
        if (parentTreeViewItem.IsExpanded == true)
        {
          parentTreeViewItem.IsExpanded = false;
        }
        // Children are visited even when the parent was already collapsed, so hidden descendants
        // end up collapsed too and stay closed when the parent is reopened.
        for (int childTreeViewItemCount = parentTreeViewItem.Items.Count, i = 0; i < childTreeViewItemCount; i++)
        {
          TreeViewItem treeViewItem = parentTreeViewItem.Items[i] as TreeViewItem;
          CollapseTreeViewItemAndChild(treeViewItem);
        }
      }
    }

    /// <summary>
    /// Handle expandAllLabel MouseDown event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ExpandAllLabel_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      // Walks the top-level items the same way as the collapse handler; nested items are reached
      // through ExpandTreeViewItemAndChild.
      for (int treeViewCount = workOrderTreeListView.Items.Count, i = 0; i < treeViewCount; i++)
      {
        TreeViewItem rootTreeViewItem = workOrderTreeListView.Items[i] as TreeViewItem;
        ExpandTreeViewItemAndChild(rootTreeViewItem);
      }
    }

    /// <summary>
    /// Expand TreeView Item And Child
    /// </summary>
    /// <param name="parentTreeViewItem">TreeView Item</param>
    private void ExpandTreeViewItemAndChild(TreeViewItem parentTreeViewItem)
    {
      if (parentTreeViewItem != null)
      {
        // The flag is changed only when clear, so an item that is already open is left untouched.
        if (parentTreeViewItem.IsExpanded == false)
        {
          parentTreeViewItem.IsExpanded = true;
        }
        // Descendants are expanded even under items that were already open, so after this every
        // node in the tree is open.
        for (int childTreeViewItemCount = parentTreeViewItem.Items.Count, i = 0; i < childTreeViewItemCount; i++)
        {
          TreeViewItem treeViewItem = parentTreeViewItem.Items[i] as TreeViewItem;
          ExpandTreeViewItemAndChild(treeViewItem);
        }
      }
    }
  }
}
