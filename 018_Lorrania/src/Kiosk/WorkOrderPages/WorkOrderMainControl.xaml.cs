/*
 * Displays one work order on a kiosk screen. A search by id or by work order number loads the
 * order through service managers, makes it the DataContext of the bound fields, and builds a tree
 * of its releases. FindWorkOrder passes the order to SetWorkOrder, which loads releases, then
 * assembly rows, then the tree, and last the part picture and CAD path. The tree root is the
 * release on the order's own router, and each lower level holds the releases whose ParentRouterFK
 * equals their parent's RouterFK. Selecting a node stores that release in _workOrderRelease, which
 * the inventory, BOM, labor and analyzer buttons act on.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Kiosk.Settings;
using Lorrania.Resources;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Client.Util;

#endregion

namespace Lorrania.Kiosk.WorkOrderPages
{
    /// <summary>
    /// Interaction logic for WorkOrderMainControl.xaml
    /// </summary>
    public partial class WorkOrderMainControl : LorraniaWindowUserControl
    {
        #region Private Properties

        /// <summary>
        /// The release whose tree node was last selected. It is null until a node with a
        /// WorkOrderRelease header is selected, and LoadWorkOrderTreeData resets it to null. The
        /// button handlers warn instead of acting while it is null.
        /// </summary>
        private WorkOrderRelease _workOrderRelease;

        /// <summary>
        /// Icon shown in each bill-of-material node header. Initialize creates it, so it must exist
        /// before any tree is built.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage _imageBillOfMaterialHeader;
        private System.Windows.Media.Imaging.BitmapImage _imageBillOfMaterialItem;
        /// <summary>
        /// Icon shown in the root router node header.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage _imageHome;

        /// <summary>
        /// The picture record last fetched by SetPicture. It is kept only so its Photo bytes can be
        /// turned into the thumbnail.
        /// </summary>
        private Picture _picture;

        /// <summary>
        /// Assembly rows for the current work order. LoadWorkOrderAssemblyData always replaces it
        /// with a non-null collection, and SetMaterialInfo searches it when a release is selected.
        /// </summary>
        private ObservableCollection<WorkOrderAssembly> _workOrderAssemblyCollection;

        #endregion

        #region Public Properties

        public WorkOrder WorkOrder { get; set; }

        /// <summary>
        /// The manager fields get their values from the shared ManagerFactory during field
        /// initialization, which runs before the constructor body. They are therefore set by the
        /// time CreateActionList captures them in lambdas.
        /// </summary>
        private Services.Maintenance.Service.IPictureManager _pictureManager = Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IPictureManager>();
        private Services.WorkOrders.Service.IWorkOrderManager _woManager = Services.ManagerFactory.GetInstance().GetManager<Services.WorkOrders.Service.IWorkOrderManager>();        
        private Services.WorkOrders.Service.IWorkOrderReleaseManager _workOrderReleaseManager = Services.ManagerFactory.GetInstance().GetManager<Services.WorkOrders.Service.IWorkOrderReleaseManager>();
        private Services.WorkOrders.Service.IWorkOrderAssemblyManager _woAssemblyManager = Services.ManagerFactory.GetInstance().GetManager<Services.WorkOrders.Service.IWorkOrderAssemblyManager>();

        #endregion


        #region Constructors

        /// <summary>
        /// Named controls exist only after InitializeComponent. Initialize binds to them and loads
        /// the header icons, so no work order is shown until FindWorkOrder is called.
        /// </summary>
        public WorkOrderMainControl()
        {
            InitializeComponent();

            CreateActionList();

            ProcessActionList();

            Initialize();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Bindings are attached here with no DataContext yet. They resolve later, when
        /// SetWorkOrder assigns the work order as DataContext.
        /// </summary>
        public override void Initialize()
        {
            SetBinding();

            // Each path is a relative pack URI into the Lorrania.Resources assembly.
            // CreateBitmapImage loads it.
            _imageBillOfMaterialHeader = CreateBitmapImage("/Lorrania.Resources;component/Images/billofmaterialheader.png");
            _imageBillOfMaterialItem = CreateBitmapImage("/Lorrania.Resources;component/Images/billofmaterialitem.png");
            _imageHome = CreateBitmapImage("/Lorrania.Resources;component/Images/home.png");
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Builds a list of actions. Each action asks one manager to compile a named function, and
        /// the names match the finders this control calls later: FindById, and FindByWorkOrderId
        /// for releases and for assemblies.
        /// </summary>
        protected override List<System.Action> CreateActionList()
        {
            var actionList = new List<System.Action>();
            User userSearcher = new User { Id = -1 };

            actionList.Add(() => _woManager.CompileFunction("FindById"));
            actionList.Add(() => _workOrderReleaseManager.CompileFunction("FindByWorkOrderId"));
            actionList.Add(() => _woAssemblyManager.CompileFunction("FindByWorkOrderId"));

            return actionList;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The order of steps matters. The DataContext must be set so the header fields show the
        /// new order. Releases must be loaded before the tree, which reads WorkOrderReleaseList.
        /// Assemblies must be loaded before the tree, because building the tree selects its root
        /// node, and the selection handler looks up material rows in _workOrderAssemblyCollection.
        /// </summary>
        private void SetWorkOrder(WorkOrder workOrder)
        {
            WorkOrder = workOrder;
            DataContext = WorkOrder;
            LoadWorkOrderReleaseData(workOrder);

            LoadWorkOrderAssemblyData();

            LoadWorkOrderTreeData();

            // Shows the order's own item picture and CAD path only when the item has a picture
            // key. Otherwise -1 tells SetPicture to clear the thumbnail.
            if (WorkOrder != null && WorkOrder.Item != null && WorkOrder.Item.PictureFK != null)
            {
                SetPicture(WorkOrder.Item.PictureFK.Value);
                cadFilePathTextBox.Text = WorkOrder.Item.CadFile;
            }
            else
            {
                SetPicture(-1);
                cadFilePathTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Paths are relative to the DataContext, which is a WorkOrder. Dotted paths such as
        /// Party.Name show nothing when an intermediate object is null, and they throw no error.
        /// </summary>
        private void SetBinding()
        {
            customerTextBox.SetBinding(TextBox.TextProperty, "Party.Name");
            partNumberTextBox.SetBinding(TextBox.TextProperty, "PartNumber");
            stockLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Item.StockLength");
            stockWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Item.StockWidth");
            revisionTextBox.SetBinding(TextBox.TextProperty, "Revision");
            workOrderNumberTextBox.SetBinding(TextBox.TextProperty, "WorkOrderNumber");
            workOrderStatusTextBox.SetBinding(TextBox.TextProperty, "WorkOrderStatus.Description");
            dueDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DueDate");
            plannedStartDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "PlannedStartDate");
            quantityFabTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityFab");
            quantityRequiredTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityRequired");
            divisionComboBox.SetBinding(TextBox.TextProperty, "Division.Name");
            quantityCompletedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "WorkOrderTotal.QuantityCompleted");
        }

        /// <summary>
        /// With a null id, the user is prompted for a number on the keypad. A null result from the
        /// keypad ends the method with no change. An id that finds no order shows a warning and
        /// keeps the current order. A found order is added to the recently viewed list before it is
        /// displayed.
        /// </summary>
        public void FindWorkOrder(int? id)
        {
            if (id == null)
                id = UIManager.UIManager.ShowNumberKeypad(LorraniaGUILanguage.GetGUIText("WorkOrderMainControl", "WorkOrderSearchQuestion"));

            if (id != null)
            {
                WorkOrder workOrder = _woManager.FindById(id.Value);

                if (workOrder == null)
                {
                    Client.UIManager.UIManager.ShowWarningMessageBox(
                        LorraniaGUILanguage.GetGUIText("WorkOrderMainControl", "CannotFindWorkOrderWarning"));
                    return;
                }

                RecentViewedWorkOrderSettings.MainRecentViewedWorkOrderSettings.AddWorkOrder(workOrder);

                SetWorkOrder(workOrder);
            }
        }

        /// <summary>
        /// Releases are fetched only when the order has an InitialReleaseDate. After the call
        /// WorkOrderReleaseList is never null, which the tree code relies on. A list that was
        /// already set is kept when no date is present or the fetch returns null.
        /// </summary>
        private void LoadWorkOrderReleaseData(WorkOrder workOrder)
        {
            if (workOrder.InitialReleaseDate != null)
            {
                var workOrderReleaseList = _workOrderReleaseManager.FindByWorkOrderId(workOrder.Id);

                if (workOrderReleaseList != null)
                    workOrder.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>(workOrderReleaseList);
            }
            if (workOrder.WorkOrderReleaseList == null)
                workOrder.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>();
        }

        /// <summary>
        /// Starts from an empty collection, so a missing work order, a missing manager or a null
        /// result all leave an empty list rather than null.
        /// </summary>
        private void LoadWorkOrderAssemblyData()
        {
            IsProcessing = true;

            _workOrderAssemblyCollection = new ObservableCollection<WorkOrderAssembly>();

            if (WorkOrder != null && _woAssemblyManager != null)
            {
                var workOrderAssemblyList = _woAssemblyManager.FindByWorkOrderId(WorkOrder.Id);

                if (workOrderAssemblyList != null)
                    _workOrderAssemblyCollection = new ObservableCollection<WorkOrderAssembly>(workOrderAssemblyList);
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the tree from scratch and clears the selected release. An order with no router
        /// or no releases leaves the tree empty. Otherwise the root holds the first release whose
        /// RouterFK equals the order's Router.Id, or null if none matches.
        /// </summary>
        private void LoadWorkOrderTreeData()
        {
            IsProcessing = true;

            ReleasesTreeView.Items.Clear();
            _workOrderRelease = null;

            if (WorkOrder.Router == null || WorkOrder.WorkOrderReleaseList == null || WorkOrder.WorkOrderReleaseList.Count == 0)
            {
                IsProcessing = false;
                return;
            }

            WorkOrderRelease workOrderHeadRelease = WorkOrder.WorkOrderReleaseList.Where(workOrderRelease1 => workOrderRelease1.RouterFK == WorkOrder.Router.Id).FirstOrDefault();

            // The root node uses the router template, so its header reads ChildRouter.RouterNumber
            // beside the home icon. Deeper nodes use the bill-of-material template instead.
            TreeViewItem workOrderHeaderTreeViewItem = new TreeViewItem();
            workOrderHeaderTreeViewItem.IsExpanded = true;
            workOrderHeaderTreeViewItem.HeaderTemplate = CreateRouterHeaderDataTemplate();
            workOrderHeaderTreeViewItem.Header = workOrderHeadRelease;
            ReleasesTreeView.Items.Add(workOrderHeaderTreeViewItem);

            IsProcessing = false;

            // Children are added collapsed (expand is false). Setting IsSelected last selects the
            // root after its subtree exists.
            LoadWorkOrderTreeItemData(workOrderHeaderTreeViewItem, workOrderHeadRelease, false);
            //the first relase in the tree should be set as the selected item.
            workOrderHeaderTreeViewItem.IsSelected = true;
        }

        /// <summary>
        /// Clears the node, then adds one child subtree for each release whose ParentRouterFK
        /// equals this release's RouterFK. A null release leaves the node empty.
        /// </summary>
        private void LoadWorkOrderTreeItemData(TreeViewItem workOrderTreeViewItem, WorkOrderRelease release, bool expand)
        {
            IsProcessing = true;

            workOrderTreeViewItem.Items.Clear();

            IsProcessing = false;

            if (release != null)
            {
                var workOrderReleaseList = WorkOrder.WorkOrderReleaseList.Where(workOrderRelease1 => workOrderRelease1.ParentRouterFK == release.RouterFK).ToList();

                for (int workOrderIndex = 0, workOrderCount = workOrderReleaseList.Count; workOrderIndex < workOrderCount; workOrderIndex++)
                {
                    WorkOrderRelease workOrderRelease =
                        workOrderReleaseList[workOrderIndex];

                    LoadBillOfMaterialItemData(workOrderTreeViewItem, workOrderRelease, expand);
                }
            }
        }

        /// <summary>
        /// Creates the node for one release and fills it recursively through
        /// LoadBillOfMaterialItemData1. For example, root RouterFK 10, release A with
        /// ParentRouterFK 10 and RouterFK 20, and release B with ParentRouterFK 20 give root → A →
        /// B.
        /// </summary>
        private void LoadBillOfMaterialItemData(TreeViewItem workOrderTreeViewItem, WorkOrderRelease release, bool expand)
        {
            IsProcessing = true;

            TreeViewItem workOrderReleaseParentItemTreeViewItem = new TreeViewItem();
            workOrderReleaseParentItemTreeViewItem.IsExpanded = expand;
            workOrderReleaseParentItemTreeViewItem.HeaderTemplate = CreateBillOfMaterialHeaderDataTemplate();
            workOrderReleaseParentItemTreeViewItem.Header = release;

            // Children are matched by router links rather than by release ids. The recursion goes
            // as deep as those links go, and stops at a release whose RouterFK no other release
            // names as its ParentRouterFK.
            var workOrderReleaseList = WorkOrder.WorkOrderReleaseList.Where(workOrderRelease1 => workOrderRelease1.ParentRouterFK == release.RouterFK).ToList();

            for (int workOrderIndex = 0, workOrderCount = workOrderReleaseList.Count; 
                workOrderIndex < workOrderCount; 
                workOrderIndex++)
            {
                WorkOrderRelease workOrderRelease =
                    workOrderReleaseList[workOrderIndex];
                workOrderReleaseParentItemTreeViewItem.Items.Add(LoadBillOfMaterialItemData1(workOrderTreeViewItem, workOrderRelease, expand));
            }

            workOrderTreeViewItem.Items.Add(workOrderReleaseParentItemTreeViewItem);

            IsProcessing = false;
        }

        /// <summary>
        /// Returns a finished node for one release, with all its descendants built by recursion.
        /// The caller attaches it, and the workOrderTreeViewItem argument is only passed down.
        /// </summary>
        private TreeViewItem LoadBillOfMaterialItemData1(TreeViewItem workOrderTreeViewItem, WorkOrderRelease release, bool expand)
        {
            IsProcessing = true;

            TreeViewItem workOrderReleaseParentItemTreeViewItem = new TreeViewItem();
            workOrderReleaseParentItemTreeViewItem.IsExpanded = expand;
            workOrderReleaseParentItemTreeViewItem.HeaderTemplate = CreateBillOfMaterialHeaderDataTemplate();
            workOrderReleaseParentItemTreeViewItem.Header = release;

            var workOrderReleaseList = WorkOrder.WorkOrderReleaseList.Where(workOrderRelease1 => workOrderRelease1.ParentRouterFK == release.RouterFK).ToList();

            for (int workOrderIndex = 0, workOrderCount = workOrderReleaseList.Count;
                workOrderIndex < workOrderCount;
                workOrderIndex++)
            {
                WorkOrderRelease workOrderRelease =
                    workOrderReleaseList[workOrderIndex];
                workOrderReleaseParentItemTreeViewItem.Items.Add(LoadBillOfMaterialItemData1(workOrderTreeViewItem, workOrderRelease, expand));
            }

            IsProcessing = false;

            return workOrderReleaseParentItemTreeViewItem;
        }

        /// <summary>
        /// Header format for release nodes: icon, Router1.RouterNumber, then Item1.PartNumber in
        /// square brackets.
        /// </summary>
        private DataTemplate CreateBillOfMaterialHeaderDataTemplate()
        {
            return CreateHeaderDataTemplate(_imageBillOfMaterialHeader, "Router1.RouterNumber");
        }

        /// <summary>
        /// OriginalSource is the TreeViewItem that became selected. A node whose header is not a
        /// release leaves _workOrderRelease null and returns before the picture or material fields
        /// change.
        /// </summary>
        private void ReleasesTreeView_Selected(object sender, System.Windows.RoutedEventArgs e)
        {
            _workOrderRelease = ((TreeViewItem)e.OriginalSource).Header as WorkOrderRelease;

            if (_workOrderRelease == null)
                return;

            SetMaterialInfo(_workOrderRelease);

            // The picture and CAD path come from the release's Item1, and fall back to a cleared
            // thumbnail and empty path.
            if (_workOrderRelease.Item1 != null && _workOrderRelease.Item1.PictureFK != null)
            {
                SetPicture(_workOrderRelease.Item1.PictureFK.Value);
                cadFilePathTextBox.Text = _workOrderRelease.Item1.CadFile;
            }
            else
            {
                SetPicture(-1);
                cadFilePathTextBox.Text = string.Empty;
            }

            // The analyzer opens the details of Item1, so it is enabled only when that item
            // exists.
            dfxAnalyzerButton.IsEnabled = (_workOrderRelease.Item1 != null);

        }

        /// <summary>
        /// Picks the first assembly row for this release that has no WorkCenterFK. If there is
        /// none, the DataContext becomes null and the bound boxes show nothing. The bindings are
        /// attached again on each call, and they read from the inherited DataContext.
        /// </summary>
        private void SetMaterialInfo(WorkOrderRelease woRelease)
        {
            WorkOrderAssembly woa = _workOrderAssemblyCollection
                .Where(woa1 => woa1.WorkOrderReleaseFK == woRelease.Id && woa1.WorkCenterFK == null)
                .FirstOrDefault();

            MaterialGrid.DataContext = woa;

            PartNumberTextBox.SetBinding(TextBox.TextProperty, "PartNumber");
            partWidthTextBox.SetBinding(TextBox.TextProperty, "PartWidth");
            partLengthTextBox.SetBinding(TextBox.TextProperty, "PartLength");
            blankLengthTextBox.SetBinding(TextBox.TextProperty, "BlankLength");
            blankWidthTextBox.SetBinding(TextBox.TextProperty, "BlankWidth");
            stockWidthTextBox.SetBinding(TextBox.TextProperty, "StockWidth");
            stockLengthTextBox.SetBinding(TextBox.TextProperty, "StockLength");
            issuedTextBox.SetBinding(TextBox.TextProperty, "QuantityIssued");
            requiredTextBox.SetBinding(TextBox.TextProperty, "QuantityRequired");
            totalRequiredTextBox.SetBinding(TextBox.TextProperty, "TotalQuantityRequired");
        }

        /// <summary>
        /// Depth-first collapse. Children that are not TreeViewItems turn into null through the as
        /// cast and are skipped by the null check.
        /// </summary>
        private void CollapseTreeViewItemAndChild(TreeViewItem parentTreeViewItem)
        {
            if (parentTreeViewItem != null)
            {
                if (parentTreeViewItem.IsExpanded)
                    parentTreeViewItem.IsExpanded = false;

                for (int treeViewItemIndex = 0, treeViewItemCount = (parentTreeViewItem.Items).Count;
                    treeViewItemIndex < treeViewItemCount; treeViewItemIndex++)
                {
                    TreeViewItem childTreeViewItem = (parentTreeViewItem.Items)[treeViewItemIndex] as TreeViewItem;

                    CollapseTreeViewItemAndChild(childTreeViewItem);
                }
            }
        }

        /// <summary>
        /// Expands every top-level node and all nodes beneath it.
        /// </summary>
        private void TreeViewExpandAll()
        {
            for (int treeViewItemIndex = 0, treeViewItemCount = ReleasesTreeView.Items.Count;
                    treeViewItemIndex < treeViewItemCount; treeViewItemIndex++)
            {
                TreeViewItem parentTreeViewItem = ReleasesTreeView.Items[treeViewItemIndex] as TreeViewItem;

                ExpandTreeViewItemAndChild(parentTreeViewItem);
            }
        }

        /// <summary>
        /// Collapses every top-level node and all nodes beneath it.
        /// </summary>
        private void CollapseAllTreeView()
        {
            for (int treeViewItemIndex = 0, treeViewItemCount = ReleasesTreeView.Items.Count;
                treeViewItemIndex < treeViewItemCount; treeViewItemIndex++)
            {
                TreeViewItem parentTreeViewItem = ReleasesTreeView.Items[treeViewItemIndex] as TreeViewItem;

                CollapseTreeViewItemAndChild(parentTreeViewItem);
            }
        }


        /// <summary>
        /// Depth-first expand, the mirror of CollapseTreeViewItemAndChild, with the same null skip
        /// for children that are not TreeViewItems.
        /// </summary>
        private void ExpandTreeViewItemAndChild(TreeViewItem parentTreeViewItem)
        {
            if (parentTreeViewItem != null)
            {
                if (!parentTreeViewItem.IsExpanded)
                    parentTreeViewItem.IsExpanded = true;

                for (int treeViewItemIndex = 0, treeViewItemCount = (parentTreeViewItem.Items).Count;
                    treeViewItemIndex < treeViewItemCount; treeViewItemIndex++)
                {
                    TreeViewItem childTreeViewItem = (parentTreeViewItem.Items)[treeViewItemIndex] as TreeViewItem;

                    ExpandTreeViewItemAndChild(childTreeViewItem);
                }
            }
        }

        private DataTemplate CreateRouterHeaderDataTemplate()
        {
            return CreateHeaderDataTemplate(_imageHome, "ChildRouter.RouterNumber");
        }

        /// <summary>
        /// Builds a horizontal header: image, bound text, "[", Item1.PartNumber, "] ". A node with
        /// RouterNumber R1 and part P7 would read "R1 [ P7 ] " next to its icon, all at font size
        /// 25 with a left margin of 2.
        /// </summary>
        private DataTemplate CreateHeaderDataTemplate(System.Windows.Media.Imaging.BitmapImage headerImage, string bindingFieldName)
        {
            DataTemplate headerDataTemplate = new DataTemplate();

            FrameworkElementFactory frameworkElementFactory = new FrameworkElementFactory(typeof(LorraniaStackPanel));
            frameworkElementFactory.Name = "splHeader";
            frameworkElementFactory.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            FrameworkElementFactory frameworkElementFactory1 = new FrameworkElementFactory(typeof(LorraniaImage));
            frameworkElementFactory1.Name = "imgHeader";
            // A binding with a Source and no Path yields the source object itself, so every header
            // built from this template shows the same BitmapImage.
            System.Windows.Data.Binding binding = new System.Windows.Data.Binding();
            binding.Source = headerImage;
            frameworkElementFactory1.SetValue(Image.SourceProperty, binding);
            frameworkElementFactory.AppendChild(frameworkElementFactory1);

            FrameworkElementFactory frameworkElementFactory2 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            frameworkElementFactory2.Name = "tbkHeader";
            binding = new System.Windows.Data.Binding(bindingFieldName);
            frameworkElementFactory2.SetBinding(TextBlock.TextProperty, binding);
            frameworkElementFactory2.SetValue(FrameworkElement.MarginProperty, new System.Windows.Thickness(2, 0, 0, 0));
            frameworkElementFactory2.SetValue(TextBlock.FontSizeProperty, 25.0);
            frameworkElementFactory.AppendChild(frameworkElementFactory2);

            frameworkElementFactory2 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            frameworkElementFactory2.Name = "tbkHeader1";
            frameworkElementFactory2.SetValue(TextBlock.TextProperty, "[");
            frameworkElementFactory2.SetValue(FrameworkElement.MarginProperty, new System.Windows.Thickness(2, 0, 0, 0));
            frameworkElementFactory2.SetValue(TextBlock.FontSizeProperty, 25.0);
            frameworkElementFactory.AppendChild(frameworkElementFactory2);

            frameworkElementFactory2 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            frameworkElementFactory2.Name = "tbkHeader2";
            binding = new System.Windows.Data.Binding("Item1.PartNumber");
            frameworkElementFactory2.SetBinding(TextBlock.TextProperty, binding);
            frameworkElementFactory2.SetValue(FrameworkElement.MarginProperty, new System.Windows.Thickness(2, 0, 0, 0));
            frameworkElementFactory2.SetValue(TextBlock.FontSizeProperty, 25.0);
            frameworkElementFactory.AppendChild(frameworkElementFactory2);

            frameworkElementFactory2 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            frameworkElementFactory2.Name = "tbkHeader3";
            frameworkElementFactory2.SetValue(TextBlock.TextProperty, "] ");
            frameworkElementFactory2.SetValue(FrameworkElement.MarginProperty, new System.Windows.Thickness(2, 0, 0, 0));
            frameworkElementFactory2.SetValue(TextBlock.FontSizeProperty, 25.0);
            frameworkElementFactory.AppendChild(frameworkElementFactory2);

            headerDataTemplate.VisualTree = frameworkElementFactory;

            return headerDataTemplate;
        }

        /// <summary>
        /// BitmapImage properties may be set only between BeginInit and EndInit. The relative URI
        /// resolves against the application's pack location.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage CreateBitmapImage(string fileName)
        {
            System.Windows.Media.Imaging.BitmapImage returnBitmapImage = new System.Windows.Media.Imaging.BitmapImage();
            returnBitmapImage.BeginInit();
            returnBitmapImage.UriSource = new Uri(fileName, UriKind.Relative);
            returnBitmapImage.EndInit();

            return returnBitmapImage;

        }

        /// <summary>
        /// The value -1 means no picture and clears the thumbnail without a lookup. An id that
        /// finds no record also clears it. Otherwise the stored Photo bytes are converted to an
        /// image source.
        /// </summary>
        private void SetPicture(int pictureID)
        {
            if (pictureID == -1)
            {
                thumbnailImage.Source = null;
                return;
            }
            _picture = _pictureManager.FindById(pictureID);

            if (_picture != null)
                thumbnailImage.Source = Util.GetImageFromBinary(_picture.Photo);
            else
                thumbnailImage.Source = null;
        }

        #endregion

        #region Events

        /// <summary>
        /// A null id makes FindWorkOrder prompt for the id itself.
        /// </summary>
        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            FindWorkOrder(null);
        }

        private void AdvanceSearchButton_Click(object sender, RoutedEventArgs e)
        {
            // Search finds a work order by its id; this finds it by its work order number.
            string workOrderNumber = UIManager.UIManager.ShowKeypad(LorraniaGUILanguage.GetGUIText("WorkOrderMainControl", "WorkOrderNumberSearchQuestion"));
            // A null keypad result ends the search with no change.
            if (workOrderNumber == null)
                return;

            WorkOrder workOrder = _woManager.FindByWorkOrderNumber(workOrderNumber);
            if (workOrder == null)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(
                    LorraniaGUILanguage.GetGUIText("WorkOrderMainControl", "CannotFindWorkOrderWarning"));
                return;
            }

            // The order is looked up again by its id, so that both searches go through the same
            // display and recently-viewed steps.
            FindWorkOrder(workOrder.Id);
        }

        /// <summary>
        /// Adjusts inventory for the selected release's MainItem, and warns first when no release
        /// is selected.
        /// </summary>
        private void AdjustInventoryButton_Click(object sender, RoutedEventArgs e)
        {
            if (_workOrderRelease == null)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(
                    LorraniaGUILanguage.GetGUIText("WorkOrderMainControl", "SelectAReleaseWarning"));
                return;
            }
            UIManager.UIManager.ShowKioskAdjustInventoryWindow(_workOrderRelease.MainItem);
        }

        /// <summary>
        /// Opens BOM issuing for the selected release, and warns when none is selected.
        /// </summary>
        private void IssueBOMButton_Click(object sender, RoutedEventArgs e)
        {
            if (_workOrderRelease == null)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(
                    LorraniaGUILanguage.GetGUIText("WorkOrderMainControl", "SelectAReleaseWarning"));
                return;
            }
            UIManager.UIManager.ShowIssueBOMMainControl(_workOrderRelease);                
        }

        /// <summary>
        /// Opens labor tracking for the selected release, and warns when none is selected.
        /// </summary>
        private void LaborClockInButton_Click(object sender, RoutedEventArgs e)
        {
            if (_workOrderRelease == null)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(
                    LorraniaGUILanguage.GetGUIText("WorkOrderMainControl", "SelectAReleaseWarning"));
                return;
            }
            UIManager.UIManager.ShowLaborTrackingMainControl(_workOrderRelease);         
        }

        /// <summary>
        /// Picks the cached document type with code "009", which is null if none matches, and opens
        /// the document picker keyed by the work order id as text.
        /// </summary>
        private void DocumentsButton_Click(object sender, RoutedEventArgs e)
        {
            if (WorkOrder == null)
                return;

            DocumentType documentType = Services.Cache.CachedData.DocumentTypeList.Where(documentType1 => documentType1.Code == "009").FirstOrDefault();
            
                UIManager.UIManager.ShowKioskPickDocumentWindow(WorkOrder.Id.ToString(), documentType);
        }

        private void DFXAnalyzerButton_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                // The window reports whether the item was changed. Any exception it throws is
                // shown as a warning instead of being raised.
                bool itemUpdated = UIManager.UIManager.ShowKioskMetamationItemDetailsWindow(_workOrderRelease.Item1);

                if (itemUpdated)
                {
                    // The selection is kept by position: if it was at index 2 and the reloaded
                    // list has at least 3 entries, the entry at index 2 becomes selected. A
                    // shorter list, or a release that was not found (-1), leaves the selection
                    // null.
                    int current = WorkOrder.WorkOrderReleaseList.IndexOf(_workOrderRelease);
                    LoadWorkOrderReleaseData(WorkOrder);
                    _workOrderRelease = (current >= 0 && current < WorkOrder.WorkOrderReleaseList.Count) ? WorkOrder.WorkOrderReleaseList[current] : null;
                }               
            }
            catch (Exception ex)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(ex.Message);
            }
        }

        #endregion


    }
}
