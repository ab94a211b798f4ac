/*
 * Shows one work order on a kiosk: its header fields, a tree of its releases, and a grid of
 * released assemblies that the current user can clock into. The constructor only stores the
 * release, and Initialize must run before anything is shown. Initialize gets the managers and
 * images, reloads the work order and its releases, binds the header, fills the grid and then
 * builds the tree. Choosing a tree node replaces _workOrderRelease and refills the grid. A
 * clock-in or a click on the show-completed checkbox also refills the grid, which leaves out
 * assemblies the user is already clocked into, as held in _runningWOC.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using Lorrania.Client.Dictionary;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.WorkOrders;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Kiosk.WorkOrderPages
{
    public partial class LaborTrackingMainControl : LorraniaWindowUserControl
    {
        public static double Window_Height = 800;
        public static double Window_Width = 1100;

        #region Managers
        /// <summary>
        /// These stay null until Initialize runs, so no load method may be called before it.
        /// </summary>
        private IWorkOrderManager _workOrderManager;
        private IWorkOrderReleaseManager _workOrderReleaseManager;
        private IWorkOrderAssemblyManager _workOrderAssemblyManager;
        private IWorkOrderCollectionManager _workOrderCollectionManager;
        #endregion

        #region Images
        /// <summary>
        /// Created in Initialize before the tree is built, because each header template fixes its
        /// image Binding Source to the image that exists when the template is created.
        /// </summary>
        private BitmapImage _imageBillOfMaterialHeader;
        private BitmapImage _imageBillOfMaterialItem;
        private BitmapImage _imageHome;
        #endregion

        #region Variables
        /// <summary>
        /// The release whose assemblies fill the grid. It starts as the constructor argument and is
        /// replaced by tree selection. Tree nodes compare against it with Equals to decide which
        /// node starts selected.
        /// </summary>
        private WorkOrderRelease _workOrderRelease;
        /// <summary>
        /// Rebuilt by LoadWorkOrderAssemblyData on each tracking reload, and left null when the
        /// lookup returns nothing.
        /// </summary>
        private ObservableCollection<WorkOrderAssembly> _workOrderAssemblyCollection;
        #endregion

        #region Properties                
        /// <summary>
        /// First taken from the constructor's release, then replaced by a freshly fetched copy in
        /// LoadWorkOrderData. The tree and the header bindings read this copy.
        /// </summary>
        protected WorkOrder WorkOrder
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// The current user's running clock-ins, refetched by LoadLaborDataGrid before each grid
        /// fill and used to hide assemblies already clocked into.
        /// </summary>
        private List<WorkOrderCollection> _runningWOC = new List<WorkOrderCollection>();
        
        #region Constructors

        /// <summary>
        /// Only stores state. No manager or control is loaded until Initialize, and a null release
        /// fails here when WorkOrder is read from it.
        /// </summary>
        public LaborTrackingMainControl(WorkOrderRelease workOrderRelease)
        {
            InitializeComponent();

            _workOrderRelease = workOrderRelease;
            WorkOrder = _workOrderRelease.WorkOrder;

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Order matters here: managers before any fetch, images before the tree templates, and
        /// LoadWorkOrderData before LoadWorkOrderTreeData, which reads the release list that it
        /// fills.
        /// </summary>
        public override void Initialize()
        {
            // Get Managers
            _workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
            _workOrderReleaseManager = ManagerFactory.GetInstance().GetManager<IWorkOrderReleaseManager>();
            _workOrderAssemblyManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();
            _workOrderCollectionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCollectionManager>();

            // Initialize Base
            base.Initialize();

            // Initialize Images
            _imageBillOfMaterialHeader = CreateBitmapImage("/Lorrania.Resources;component/Images/billofmaterialheader.png");
            _imageBillOfMaterialItem = CreateBitmapImage("/Lorrania.Resources;component/Images/billofmaterialitem.png");
            _imageHome = CreateBitmapImage("/Lorrania.Resources;component/Images/home.png");

            LoadWorkOrderData();
            LoadWorkOrderTreeData();
        }

        #endregion

        #region LorraniaWindowUserControl Overrides

        /// <summary>
        /// Returns an empty list, so this control registers no actions.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            List<Action> actionList = new List<Action>();

            return actionList;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Later steps dereference WorkOrder without a check, so FindById must return a work order
        /// here. A status code that does not start with "002" pre-checks the checkbox, which
        /// switches the grid query to LaborStatusFilter.Published.
        /// </summary>
        private void LoadWorkOrderData()
        {
            WorkOrder = _workOrderManager.FindById(_workOrderRelease.WorkOrderFK.Value);
            if (WorkOrder != null && !WorkOrder.WorkOrderStatus.Code.StartsWith("002"))
            {
                this.ShowCompletedCheckBox.IsChecked = true;
            }
            LoadWorkOrderReleaseData(WorkOrder);
            
            SetupWorkOrderBinding();

            LoadTrackingData();
        }

        /// <summary>
        /// Releases are fetched only when InitialReleaseDate is set. In every case the list ends up
        /// non-null, possibly empty, which the tree code relies on.
        /// </summary>
        private void LoadWorkOrderReleaseData(WorkOrder workOrder)
        {
            if (workOrder.InitialReleaseDate != null)
            {
                List<WorkOrderRelease> workOrderReleaseList = _workOrderReleaseManager.FindByWorkOrderId(workOrder.Id);

                if (workOrderReleaseList != null)
                {
                    workOrder.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>(workOrderReleaseList);
                }
            }

            // Also covers a release lookup that returned null while no list had been set before.
            if (workOrder.WorkOrderReleaseList == null)
            {
                workOrder.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>();
            }
        }

        /// <summary>
        /// The paths below are relative, so they resolve against WorkOrder through the grid's
        /// DataContext. A null link in a nested path such as Party.Name leaves that box blank
        /// instead of throwing.
        /// </summary>
        private void SetupWorkOrderBinding()
        {
            this.WorkOrderGrid.DataContext = WorkOrder;

            this.workOrderNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "WorkOrderNumber");
            this.workOrderStatusTextBox.SetBinding(LorraniaTextBox.TextProperty, "WorkOrderStatus.Description");
            this.routerNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "Router.RouterNumber");
            this.customerTextBox.SetBinding(LorraniaTextBox.TextProperty, "Party.Name");
            this.partNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "PartNumber");
            this.quantityRequiredTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityRequired");
            this.quantityFabTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityFab");
            this.quantityCompletedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "WorkOrderTotal.QuantityCompleted");
        }

        /// <summary>
        /// Clock-in is refused up front if the manager reports any errors for this user and
        /// division. Otherwise the labor assembly is loaded by its key, and the grid is refreshed
        /// only when the clock-in window returns true.
        /// </summary>
        private void ClockInToWO(ReleasedWorkOrderAssemblyData releasedWOA)
        {
            
            //Check User Clock In Errors
            List<WOCClockInError> errors = _workOrderCollectionManager.CanUserClockIntoJob(Lorrania.Client.UIManager.UIManager.CurrentUserContext.CurrentUser.Id, Lorrania.Client.UIManager.UIManager.CurrentUserContext.CurrentDivision);

            if (errors.Count > 0)
            {
                // With two errors, the message is "Errors: " followed by each error's dictionary
                // text on its own new line.
                string message = "Errors: ";

                foreach (WOCClockInError error in errors)
                {
                    message += Environment.NewLine;
                    message += WorkOrderCollectionDictionary.WOCClockInErrorMessageList[error];
                }

                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(message);
                return;
            }

            // A null lookup result skips the window, and the grid is left as it was.
            WorkOrderAssembly roughPartWOA = _workOrderAssemblyManager.FindLaborByIdFast(releasedWOA.WorkOrderAssembly_WorkOrderAssemblyPK);
            if (roughPartWOA != null && Lorrania.Kiosk.UIManager.UIManager.ShowWorkOrderClockInWindow(roughPartWOA) == true)
            {
                LoadLaborDataGrid();
            }
        }
        #region TreeView

        /// <summary>
        /// Builds one root node for the release whose RouterFK equals the work order's router id.
        /// It exits early with an empty tree when there is no router or no release. If no release
        /// matches, the root header is null and no children are added.
        /// </summary>
        private void LoadWorkOrderTreeData()
        {
            IsProcessing = true;
            ReleasesTreeView.Items.Clear();
            if(WorkOrder.Router == null || WorkOrder.WorkOrderReleaseList == null || WorkOrder.WorkOrderReleaseList.Count == 0)
            {
                IsProcessing = false;
                return;
            }

            WorkOrderRelease workOrderRelease = WorkOrder.WorkOrderReleaseList.Where(workOrderRelease1 => workOrderRelease1.RouterFK == WorkOrder.Router.Id).FirstOrDefault();

            TreeViewItem workOrderTreeViewItem = new TreeViewItem();
            workOrderTreeViewItem.IsExpanded = true;
            workOrderTreeViewItem.HeaderTemplate = CreateRouterHeaderDataTemplate();
            workOrderTreeViewItem.Header = workOrderRelease;
            ReleasesTreeView.Items.Add(workOrderTreeViewItem);
            IsProcessing = false;
            // Children start collapsed because expand is false. The root is selected only when it
            // equals the release passed to the constructor.
            LoadWorkOrderTreeItemData(workOrderTreeViewItem, workOrderRelease, false);
            workOrderTreeViewItem.IsSelected = _workOrderRelease.Equals(workOrderRelease);
        }

        /// <summary>
        /// Adds one branch for each release whose ParentRouterFK equals this release's RouterFK.
        /// Items are cleared first, so calling it again rebuilds the branch instead of duplicating
        /// it.
        /// </summary>
        private void LoadWorkOrderTreeItemData(TreeViewItem workOrderTreeViewItem, WorkOrderRelease release, bool expand)
        {
            IsProcessing = true;

            workOrderTreeViewItem.Items.Clear();
            IsProcessing = false;

            if (release != null)
            {
                List<WorkOrderRelease> workOrderReleaseList = WorkOrder.WorkOrderReleaseList.Where(workOrderRelease1 => workOrderRelease1.ParentRouterFK == release.RouterFK).ToList();

                for (int i = 0, count = workOrderReleaseList.Count; i < count; i++)
                {
                    WorkOrderRelease workOrderRelease = workOrderReleaseList[i];

                    LoadBillOfMaterialItemData(workOrderTreeViewItem, workOrderRelease, expand);
                }
            }
        }

        /// <summary>
        /// Builds a node for the release and recurses through LoadBillOfMaterialItemData1 into
        /// releases parented by its RouterFK. For example, a root with RouterFK 1, release A
        /// (parent 1, router 2) and release B (parent 2, router 3) gives root, then A, then B. The
        /// parent links must not loop back, or the recursion never ends.
        /// </summary>
        private void LoadBillOfMaterialItemData(TreeViewItem workOrderTreeViewItem, WorkOrderRelease release, bool expand)
        {
            IsProcessing = true;

            TreeViewItem workOrderTreeViewItem1 = new TreeViewItem();
            workOrderTreeViewItem1.IsExpanded = expand;
            workOrderTreeViewItem1.HeaderTemplate = CreateBillOfMaterialHeaderDataTemplate();
            workOrderTreeViewItem1.Header = release;          

            List<WorkOrderRelease> workOrderReleaseList = WorkOrder.WorkOrderReleaseList.Where(workOrderRelease1 => workOrderRelease1.ParentRouterFK == release.RouterFK).ToList();
            for (int i = 0, count = workOrderReleaseList.Count; i < count; i++)
            {
                WorkOrderRelease workOrderRelease1 = workOrderReleaseList[i];
                workOrderTreeViewItem1.Items.Add(LoadBillOfMaterialItemData1(workOrderTreeViewItem, workOrderRelease1, expand));
            }

            workOrderTreeViewItem.Items.Add(workOrderTreeViewItem1);
            workOrderTreeViewItem1.IsSelected = _workOrderRelease.Equals(release);
            IsProcessing = false;
        }

        /// <summary>
        /// Same build as LoadBillOfMaterialItemData, but it returns the node so the caller attaches
        /// it. The node is marked selected after its children are added.
        /// </summary>
        private TreeViewItem LoadBillOfMaterialItemData1(TreeViewItem workOrderTreeViewItem, WorkOrderRelease release, bool expand)
        {
            IsProcessing = true;

            TreeViewItem workOrderTreeViewItem1 = new TreeViewItem();
            workOrderTreeViewItem1.IsExpanded = expand;
            workOrderTreeViewItem1.HeaderTemplate = CreateBillOfMaterialHeaderDataTemplate();
            workOrderTreeViewItem1.Header = release;

            List<WorkOrderRelease> workOrderReleaseList = WorkOrder.WorkOrderReleaseList.Where(workOrderRelease1 => workOrderRelease1.ParentRouterFK == release.RouterFK).ToList();
            for (int i = 0, count = workOrderReleaseList.Count; i < count; i++)
            {
                WorkOrderRelease workOrderRelease1 = workOrderReleaseList[i];
                workOrderTreeViewItem1.Items.Add(LoadBillOfMaterialItemData1(workOrderTreeViewItem, workOrderRelease1, expand));
            }

            IsProcessing = false;
            workOrderTreeViewItem1.IsSelected = _workOrderRelease.Equals(release);
            return workOrderTreeViewItem1;
        }

        /// <summary>
        /// Nested release nodes show Router1.RouterNumber, while the root shows
        /// ChildRouter.RouterNumber. A new template is built for each node.
        /// </summary>
        private DataTemplate CreateBillOfMaterialHeaderDataTemplate()
        {
            return CreateHeaderDataTemplate(_imageBillOfMaterialHeader, "Router1.RouterNumber");
        }

        /// <summary>
        /// Collapses the node and all its descendants depth-first. Children that are not
        /// TreeViewItems become null through the as-cast and are skipped by the null check.
        /// </summary>
        private void CollapseTreeViewItemAndChild(TreeViewItem parentTreeViewItem)
        {
            if (parentTreeViewItem != null)
            {
                if (parentTreeViewItem.IsExpanded)
                {
                    parentTreeViewItem.IsExpanded = false;
                }

                for (int i = 0, count = parentTreeViewItem.Items.Count; i < count; i++)
                {
                    TreeViewItem workOrderTreeViewItem = parentTreeViewItem.Items[i] as TreeViewItem;

                    CollapseTreeViewItemAndChild(workOrderTreeViewItem);
                }
            }
        }

        /// <summary>
        /// Applies ExpandTreeViewItemAndChild to each top-level node, so every level below opens
        /// too.
        /// </summary>
        private void TreeViewExpandAll()
        {
            for (int i = 0, count = this.ReleasesTreeView.Items.Count; i < count; i++)
            {
                TreeViewItem treeViewItem = this.ReleasesTreeView.Items[i] as TreeViewItem;

                ExpandTreeViewItemAndChild(treeViewItem);
            }
        }

        private void CollapseAllTreeView()
        {
            for (int i = 0, count = this.ReleasesTreeView.Items.Count; i < count; i++)
            {
                TreeViewItem treeViewItem = this.ReleasesTreeView.Items[i] as TreeViewItem;

                CollapseTreeViewItemAndChild(treeViewItem);
            }
        }

        private void ExpandTreeViewItemAndChild(TreeViewItem parentTreeViewItem)
        {
            if (parentTreeViewItem != null)
            {
                if (!parentTreeViewItem.IsExpanded)
                {
                    parentTreeViewItem.IsExpanded = true;
                }

                for (int i = 0, count = parentTreeViewItem.Items.Count; i < count; i++)
                {
                    TreeViewItem workOrderTreeViewItem = parentTreeViewItem.Items[i] as TreeViewItem;

                    ExpandTreeViewItemAndChild(workOrderTreeViewItem);
                }
            }
        }

        private DataTemplate CreateRouterHeaderDataTemplate()
        {
            return CreateHeaderDataTemplate(_imageHome, "ChildRouter.RouterNumber");
        }

        /// <summary>
        /// The header reads as image, router number, "[", part number, "]", all in 25-point text
        /// with a 2-unit left margin. Both text bindings are relative to the node's Header, which
        /// is the WorkOrderRelease.
        /// </summary>
        private DataTemplate CreateHeaderDataTemplate(BitmapImage headerImage, string bindingFieldName)
        {
            DataTemplate dataTemplate = new DataTemplate();
            FrameworkElementFactory stackPanel = new FrameworkElementFactory(typeof(LorraniaStackPanel));
            stackPanel.Name = "splHeader";
            stackPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            // Image
            FrameworkElementFactory image = new FrameworkElementFactory(typeof(LorraniaImage));
            image.Name = "imgHeader";
            Binding br = new Binding();
            br.Source = headerImage;
            image.SetValue(LorraniaImage.SourceProperty, br);
            stackPanel.AppendChild(image);

            // Text 1
            FrameworkElementFactory text1 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            text1.Name = "tbkHeader";
            br = new Binding(bindingFieldName);
            text1.SetBinding(LorraniaTextBlock.TextProperty, br);
            text1.SetValue(LorraniaTextBlock.MarginProperty, new Thickness(2, 0, 0, 0));

            text1.SetValue(LorraniaTextBlock.FontSizeProperty, Convert.ToDouble(25));
            stackPanel.AppendChild(text1);

            FrameworkElementFactory text2 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            text2.Name = "tbkHeader1";
            text2.SetValue(LorraniaTextBlock.TextProperty, "[");
            text2.SetValue(LorraniaTextBlock.MarginProperty, new Thickness(2, 0, 0, 0));

            text2.SetValue(LorraniaTextBlock.FontSizeProperty, Convert.ToDouble(25));
            stackPanel.AppendChild(text2);

            // Text 2
            FrameworkElementFactory text3 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            text3.Name = "tbkHeader2";
            br = new Binding("Item1.PartNumber");
            text3.SetBinding(LorraniaTextBlock.TextProperty, br);
            text3.SetValue(LorraniaTextBlock.MarginProperty, new Thickness(2, 0, 0, 0));

            text3.SetValue(LorraniaTextBlock.FontSizeProperty, Convert.ToDouble(25));
            stackPanel.AppendChild(text3);

            FrameworkElementFactory text5 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            text5.Name = "tbkHeader3";
            text5.SetValue(LorraniaTextBlock.TextProperty, "] ");
            text5.SetValue(LorraniaTextBlock.MarginProperty, new Thickness(2, 0, 0, 0));

            text5.SetValue(LorraniaTextBlock.FontSizeProperty, Convert.ToDouble(25));
            stackPanel.AppendChild(text5);

            dataTemplate.VisualTree = stackPanel;

            return dataTemplate;
        }

        /// <summary>
        /// Setting UriSource between BeginInit and EndInit is how BitmapImage accepts its source.
        /// The path is relative, so it resolves against the application's resource location.
        /// </summary>
        public BitmapImage CreateBitmapImage(string fileName)
        {
            BitmapImage br = new BitmapImage();
            br.BeginInit();
            br.UriSource = new Uri(fileName, UriKind.Relative);
            br.EndInit();
            return br;
        }

        /// <summary>
        /// Selected bubbles up, so OriginalSource is the node that was actually selected. A node
        /// with a null header, such as an unmatched root, is ignored and leaves the grid unchanged.
        /// </summary>
        private void ReleasesTreeView_Selected(object sender, RoutedEventArgs e)
        {
            WorkOrderRelease selectedRelease = (e.OriginalSource as TreeViewItem).Header as WorkOrderRelease;

            if (selectedRelease == null)
            {
                return;
            }

            _workOrderRelease = selectedRelease;

            LoadWorkOrderAssemblyControlsData();
        }
      
        #endregion

        #region Labor

        private void LoadTrackingData()
        {
            LoadWorkOrderAssemblyData();
            LoadWorkOrderAssemblyControlsData();
        }

        /// <summary>
        /// Resets the collection to null first, so a missing manager or an empty lookup leaves null
        /// instead of stale data.
        /// </summary>
        private void LoadWorkOrderAssemblyData()
        {
            IsProcessing = true;
            _workOrderAssemblyCollection = null;

            if (WorkOrder != null && _workOrderAssemblyManager != null)
            {
                List<WorkOrderAssembly> workOrderAssemblyList = _workOrderAssemblyManager.FindByWorkOrderId(WorkOrder.Id);

                if (workOrderAssemblyList != null)
                {
                    _workOrderAssemblyCollection = new ObservableCollection<WorkOrderAssembly>(workOrderAssemblyList);
                }
            }

            IsProcessing = false;
        }

        private void LoadWorkOrderAssemblyControlsData()
        {           
            LoadLaborDataGrid();
        }

        /// <summary>
        /// Refreshes the user's running clock-ins before the fill, so an assembly just clocked into
        /// drops out of the list.
        /// </summary>
        private void LoadLaborDataGrid()
        {  
            //Remove Previous Bindings...
            AvailableDataGrid.ItemsSource = null;
            
            _runningWOC = _workOrderCollectionManager.FindClockInByUserId(Lorrania.Client.UIManager.UIManager.CurrentUserContext.CurrentUser.Id);

            LoadAvailableDataGridsData(_workOrderRelease);                
        }

        private void LoadAvailableDataGridsData(WorkOrderRelease woRelease)
        {
            // A null (indeterminate) checkbox counts as unchecked and selects Open.
            LaborStatusFilter status = ShowCompletedCheckBox.IsChecked == true ? LaborStatusFilter.Published : LaborStatusFilter.Open;
            List<ReleasedWorkOrderAssemblyData> WOAssemblies = _workOrderAssemblyManager.FindForWorkOrderCollection(woRelease.Id, status);

            if(_runningWOC != null && _runningWOC.Count > 0)
            {
                // Drops each assembly whose key matches any running clock-in's
                // WorkOrderAssemblyNumber. With running clock-in 42 and assemblies 41 and 42, only
                // 41 is shown.
                WOAssemblies = WOAssemblies.Where(woa => _runningWOC.Exists(woCollection => woCollection.WorkOrderAssemblyNumber == woa.WorkOrderAssembly_WorkOrderAssemblyPK) == false).ToList();
            }
            
            AvailableDataGrid.ItemsSource = WOAssemblies;
                       
            // Hides the first column under the same status rule that pre-checks the checkbox.
            // Nothing here sets it back to Visible.
            if (AvailableDataGrid.Columns != null && AvailableDataGrid.Columns.Count > 0 && WorkOrder != null && !WorkOrder.WorkOrderStatus.Code.StartsWith("002"))
            {
                AvailableDataGrid.Columns[0].Visibility = Visibility.Hidden;
            }
        }
        #endregion

        #endregion
              
        /// <summary>
        /// The button's Tag must hold the WorkOrderAssembly. A true result from the issue window
        /// reloads both the assembly data and the grid.
        /// </summary>
        private void IssueButton_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            WorkOrderAssembly wOA = button.Tag as WorkOrderAssembly;

            if (Lorrania.Kiosk.UIManager.UIManager.ShowIssueBomWindow(wOA))
            {
                LoadTrackingData();
            }
        }

        private void ClockInButton_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            // A direct cast, so a Tag of another type throws InvalidCastException.
            ReleasedWorkOrderAssemblyData releasedWOA = (ReleasedWorkOrderAssemblyData)button.Tag;
            ClockInToWO(releasedWOA);
        }

        /// <summary>
        /// Toggling the checkbox switches between the Open and Published filters and re-queries the
        /// grid.
        /// </summary>
        private void ShowCompletedCheckBox_Click(object sender, RoutedEventArgs e)
        {
            LoadLaborDataGrid();
        }

    }
}
