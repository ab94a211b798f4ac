/*
 * Shows one work order's releases as a tree and its bill-of-material assemblies in a grid, loading
 * the data through managers resolved from ManagerFactory. Initialize creates the header images
 * first, because the tree header templates bind to those image fields when they are created. It
 * then loads the work order, its releases, assemblies and issuings before building the tree, which
 * reads the release list. Selecting a tree node replaces _workOrderRelease, which the grid filter
 * and release text boxes read. The check boxes, the work order status code and issued quantities
 * decide which assemblies the grid shows, and a confirmed issue reloads the data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.WorkOrders.Service;
using System.Linq;

namespace Lorrania.Kiosk.WorkOrderPages
{
	public partial class IssueBomMainControl
	{
		public static double Window_Height = 800d;
		public static double Window_Width = 1100d;

		protected WorkOrder WorkOrder { get; set; }
		private WorkOrderRelease _workOrderRelease;
		private BitmapImage _imageBillOfMaterialHeader;
		private BitmapImage _imageBillOfMaterialItem;
		private BitmapImage _imageHome;
		/// <summary>
		/// Each manager is resolved when the instance is created, before the constructor body runs,
		/// and is reused by every later load.
		/// </summary>
		private IWorkOrderManager _woManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
		private IWorkOrderReleaseManager _workOrderReleaseManager = ManagerFactory.GetInstance().GetManager<IWorkOrderReleaseManager>();
		private IWorkOrderAssemblyManager _workOrderAssemblyManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();
		private IWorkOrderIssuingManager _workOrderIssuingManager = ManagerFactory.GetInstance().GetManager<IWorkOrderIssuingManager>();
		private ObservableCollection<WorkOrderAssembly> _workOrderAssemblyCollection;
		private ObservableCollection<WorkOrderIssuing> _workOrderIssuingCollection;

		public IssueBomMainControl(WorkOrderRelease workOrderRelease)
		{
			InitializeComponent();
			_workOrderRelease = workOrderRelease;
			// This WorkOrder is only provisional: LoadWorkOrderData replaces it with the object
			// returned by FindById, and all later steps use that one.
			WorkOrder = _workOrderRelease.WorkOrder;
		}

		public override void Initialize()
		{
			base.Initialize();

			_imageBillOfMaterialHeader = this.CreateBitmapImage("/Lorrania.Resources;component/Images/billofmaterialheader.png");
			_imageBillOfMaterialItem = this.CreateBitmapImage("/Lorrania.Resources;component/Images/billofmaterialitem.png");
			_imageHome = this.CreateBitmapImage("/Lorrania.Resources;component/Images/home.png");

			// LoadWorkOrderData must run before LoadWorkOrderTreeData, since the tree reads
			// WorkOrder.Router and the WorkOrderReleaseList that LoadWorkOrderReleaseData fills.
			LoadWorkOrderData();
			LoadWorkOrderTreeData();
		}

		private void LoadWorkOrderData()
		{
			WorkOrder = _woManager.FindById((int)_workOrderRelease.WorkOrderFK);

			LoadWorkOrderReleaseData(WorkOrder);
			SetWorkOrderBinding();
			LoadTrackingData();
		}

		private void LoadWorkOrderReleaseData(WorkOrder workOrder)
		{
			// Releases are fetched only when the work order has an initial release date; otherwise
			// the list keeps whatever the fetched work order already held.
			if (workOrder.InitialReleaseDate != null)
			{
				var workOrderReleaseCollection = _workOrderReleaseManager.FindByWorkOrderId(workOrder.Id);
				if (workOrderReleaseCollection != null)
				{
					workOrder.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>(workOrderReleaseCollection);
				}
			}

			// After this the list is never null, so the tree code can call Count and Where without
			// a null check on the list.
			if (workOrder.WorkOrderReleaseList == null)
			{
				workOrder.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>();
			}
		}

		private void SetWorkOrderBinding()
		{
			// The three bindings below use paths relative to this DataContext, so swapping
			// WorkOrder later needs this method to run again.
			WorkOrderGrid.DataContext = WorkOrder;
			workOrderNumberTextBox.SetBinding(TextBox.TextProperty, "WorkOrderNumber");
			workOrderStatusTextBox.SetBinding(TextBox.TextProperty, "WorkOrderStatus.Description");
			customerTextBox.SetBinding(TextBox.TextProperty, "Party.Name");
		}

		private void SetWorkOrderReleaseBinding()
		{
			if (_workOrderRelease != null)
			{
				// Each field falls back to an empty string when its source is null; the completed
				// box shows QuantityShipped.
				partNumberTextBox.Text = _workOrderRelease.MainItem != null ? _workOrderRelease.MainItem.PartNumber : "";
				routerNumberTextBox.Text = _workOrderRelease.ChildRouter != null ? _workOrderRelease.ChildRouter.RouterNumber : "";
				quantityCompletedTextBox.Text = _workOrderRelease.QuantityShipped != null ? _workOrderRelease.QuantityShipped.ToString() : "";
				quantityRequiredTextBox.Text = _workOrderRelease.QuantityRequired != null ? _workOrderRelease.QuantityRequired.ToString() : "";
			}
		}

		private void LoadWorkOrderTreeData()
		{
			IsProcessing = true;

			ReleasesTreeView.Items.Clear();

			// With no router or no releases the tree is left empty and no node is built.
			if (WorkOrder.Router == null
				|| WorkOrder.WorkOrderReleaseList == null
				|| WorkOrder.WorkOrderReleaseList.Count == 0)
			{
				IsProcessing = false;
				return;
			}

			// The root is the first release whose RouterFK equals the work order's router Id; if
			// none matches, routerRelease is null, and LoadWorkOrderTreeItemData then adds no
			// children.
			var routerRelease = WorkOrder.WorkOrderReleaseList.Where(workOrderRelease1 => workOrderRelease1.RouterFK == WorkOrder.Router.Id).FirstOrDefault();

			var workOrderTreeViewItem = new TreeViewItem();
			workOrderTreeViewItem.IsExpanded = true;
			workOrderTreeViewItem.HeaderTemplate = CreateRouterHeaderDataTemplate();
			workOrderTreeViewItem.Header = routerRelease;
			ReleasesTreeView.Items.Add(workOrderTreeViewItem);
            
			// The flag is cleared before the children are built because each child-loading method
			// sets and clears it itself.
			IsProcessing = false;

			LoadWorkOrderTreeItemData(workOrderTreeViewItem, routerRelease, false);
            // Setting IsSelected to true raises the TreeViewItem Selected routed event for the
            // node that matches the current release.
            workOrderTreeViewItem.IsSelected = _workOrderRelease.Equals(routerRelease);
		}

		private void LoadWorkOrderTreeItemData(TreeViewItem workOrderTreeViewItem, WorkOrderRelease release, bool expand)
		{
			IsProcessing = true;

			workOrderTreeViewItem.Items.Clear();

			IsProcessing = false;
			if (release != null)
			{
				// Children are the releases whose ParentRouterFK equals this release's RouterFK;
				// for example, a root with RouterFK 10 gets every release with ParentRouterFK 10
				// as a first-level node.
				var workOrderReleaseCollection = WorkOrder.WorkOrderReleaseList.Where(workOrderRelease1 => workOrderRelease1.ParentRouterFK == release.RouterFK).ToList();

				for (int i = 0, loopTo = workOrderReleaseCollection.Count; i < loopTo; i++)
				{
					var workOrderRelease = workOrderReleaseCollection[i];
					LoadBillOfMaterialItemData(workOrderTreeViewItem, workOrderRelease, expand);
				}
			}
		}

		/// <summary>
		/// Builds one first-level node, fills it with its descendants through
		/// LoadBillOfMaterialItemData1, then attaches it to the parent node passed in.
		/// </summary>
		private void LoadBillOfMaterialItemData(TreeViewItem workOrderTreeViewItem, WorkOrderRelease release, bool expand)
		{
			IsProcessing = true;

			TreeViewItem treeViewItem = new TreeViewItem();
			treeViewItem.IsExpanded = expand;
			treeViewItem.HeaderTemplate = CreateBillOfMaterialHeaderDataTemplate();
			treeViewItem.Header = release;

			// The same parent-router match as the root is used here, so a release with RouterFK 20
			// receives every release whose ParentRouterFK is 20.
			var workOrderReleaseCollection = WorkOrder.WorkOrderReleaseList.Where(workOrderRelease1 => workOrderRelease1.ParentRouterFK == release.RouterFK).ToList();

			for (int i = 0, loopTo = workOrderReleaseCollection.Count; i < loopTo; i++)
			{
				var workOrderRelease = workOrderReleaseCollection[i];
				treeViewItem.Items.Add(LoadBillOfMaterialItemData1(workOrderTreeViewItem, workOrderRelease, expand));
			}

			workOrderTreeViewItem.Items.Add(treeViewItem);
            treeViewItem.IsSelected = _workOrderRelease.Equals(release);

            IsProcessing = false;
		}

		/// <summary>
		/// Recursively builds a node and its descendants and returns it for the caller to attach;
		/// depth is bounded only by the ParentRouterFK/RouterFK chain in the release list.
		/// </summary>
		private TreeViewItem LoadBillOfMaterialItemData1(TreeViewItem workOrderTreeViewItem, WorkOrderRelease release, bool expand)
		{
			IsProcessing = true;

			TreeViewItem treeViewItem = new TreeViewItem();
			treeViewItem.IsExpanded = expand;
			treeViewItem.HeaderTemplate = CreateBillOfMaterialHeaderDataTemplate();
			treeViewItem.Header = release;

			var workOrderReleaseCollection = WorkOrder.WorkOrderReleaseList.Where(workOrderRelease1 => workOrderRelease1.ParentRouterFK == release.RouterFK).ToList();

			for (int i = 0, loopTo = workOrderReleaseCollection.Count; i < loopTo; i++)
			{
				var workOrderRelease = workOrderReleaseCollection[i];
				treeViewItem.Items.Add(LoadBillOfMaterialItemData1(workOrderTreeViewItem, workOrderRelease, expand));
			}

			IsProcessing = false;
            treeViewItem.IsSelected = _workOrderRelease.Equals(release);
            return treeViewItem;
		}

		private DataTemplate CreateBillOfMaterialHeaderDataTemplate()
		{
			// Nested release nodes show the bill-of-material header image and the Router1 number,
			// while the root uses the home image and the ChildRouter number.
			return CreateHeaderDataTemplate(_imageBillOfMaterialHeader, "Router1.RouterNumber");
		}

		#region TreeView functionality

		private void CollapseTreeViewItemAndChild(TreeViewItem parentTreeViewItem)
		{
			if (parentTreeViewItem != null)
			{
				if (parentTreeViewItem.IsExpanded == true)
				{
					parentTreeViewItem.IsExpanded = false;
				}
				for (int i = 0, loopTo = parentTreeViewItem.Items.Count; i < loopTo; i++)
				{
					var childTreeViewItem = parentTreeViewItem.Items[i] as TreeViewItem;
					CollapseTreeViewItemAndChild(childTreeViewItem);
				}
			}
		}

		private void TreeViewExpandAll()
		{
			for (int i = 0, loopTo = ReleasesTreeView.Items.Count; i < loopTo; i++)
			{
				var childTreeViewItem = ReleasesTreeView.Items[i] as TreeViewItem;
				ExpandTreeViewItemAndChild(childTreeViewItem);
			}
		}

		private void CollapseAllTreeView()
		{
			for (int i = 0, loopTo = ReleasesTreeView.Items.Count; i < loopTo; i++)
			{
				var childTreeViewItem = ReleasesTreeView.Items[i] as TreeViewItem;
				CollapseTreeViewItemAndChild(childTreeViewItem);
			}
		}

		private void ExpandTreeViewItemAndChild(TreeViewItem parentTreeViewItem)
		{
			if (parentTreeViewItem != null)
			{
				if (parentTreeViewItem.IsExpanded == false)
				{
					parentTreeViewItem.IsExpanded = true;
				}
				for (int i = 0, loopTo = parentTreeViewItem.Items.Count; i < loopTo; i++)
				{
					var childTreeViewItem = parentTreeViewItem.Items[i] as TreeViewItem;
					ExpandTreeViewItemAndChild(childTreeViewItem);
				}
			}
		}

		#endregion

		private DataTemplate CreateRouterHeaderDataTemplate()
		{
			return CreateHeaderDataTemplate(_imageHome, "ChildRouter.RouterNumber");
		}

		/// <summary>
		/// A new template is built on each call; it lays out horizontally the image, the bound
		/// router number, "[", the bound Item1.PartNumber and "] ", each text at font size 25 with
		/// a 2-unit left margin, so router R1 with part P7 reads "R1 [ P7 ] ".
		/// </summary>
		private DataTemplate CreateHeaderDataTemplate(BitmapImage headerImage, string bindingFieldName)
		{
			DataTemplate dataTemplate = new DataTemplate();
			FrameworkElementFactory spl1 = new FrameworkElementFactory(typeof(Lorrania.Controls.LorraniaStackPanel));
			spl1.Name = "splHeader";
			spl1.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

			FrameworkElementFactory img1 = new FrameworkElementFactory(typeof(Lorrania.Controls.LorraniaImage));
			img1.Name = "imgHeader";
			// A Binding with no path and this Source yields the image object itself; the image is
			// captured now, so it must already be created by Initialize.
			var img1B = new Binding();
			img1B.Source = headerImage;
			img1.SetValue(Image.SourceProperty, img1B);
			spl1.AppendChild(img1);

			FrameworkElementFactory tbk2 = new FrameworkElementFactory(typeof(Lorrania.Controls.LorraniaTextBlock));
			tbk2.Name = "tbkHeader";
			// The path comes from the caller and is resolved against the node's Header, the
			// WorkOrderRelease.
			var tb2B = new Binding(bindingFieldName);
			tbk2.SetBinding(TextBlock.TextProperty, tb2B);
			tbk2.SetValue(Lorrania.Controls.LorraniaTextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
			tbk2.SetValue(TextBlock.FontSizeProperty, 25.0);
			spl1.AppendChild(tbk2);

			tbk2 = new FrameworkElementFactory(typeof(Lorrania.Controls.LorraniaTextBlock));
			tbk2.Name = "tbkHeader1";
			tbk2.SetValue(TextBlock.TextProperty, "[");
			tbk2.SetValue(Lorrania.Controls.LorraniaTextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
			tbk2.SetValue(TextBlock.FontSizeProperty, 25.0);
			spl1.AppendChild(tbk2);

			tbk2 = new FrameworkElementFactory(typeof(Lorrania.Controls.LorraniaTextBlock));
			tbk2.Name = "tbkHeader2";
			tb2B = new Binding("Item1.PartNumber");
			tbk2.SetBinding(TextBlock.TextProperty, tb2B);
			tbk2.SetValue(Lorrania.Controls.LorraniaTextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
			tbk2.SetValue(TextBlock.FontSizeProperty, 25.0);
			spl1.AppendChild(tbk2);

			tbk2 = new FrameworkElementFactory(typeof(Lorrania.Controls.LorraniaTextBlock));
			tbk2.Name = "tbkHeader3";
			tbk2.SetValue(TextBlock.TextProperty, "] ");
			tbk2.SetValue(Lorrania.Controls.LorraniaTextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
			tbk2.SetValue(TextBlock.FontSizeProperty, 25.0);
			spl1.AppendChild(tbk2);

			dataTemplate.VisualTree = spl1;
			return dataTemplate;
		}

		public BitmapImage CreateBitmapImage(string fileName)
		{
			BitmapImage bitmapImage = new BitmapImage();

			// UriSource can only be set between BeginInit and EndInit; the relative URI points
			// into the Lorrania.Resources assembly.
			bitmapImage.BeginInit();
			bitmapImage.UriSource = new Uri(fileName, UriKind.Relative);
			bitmapImage.EndInit();

			return bitmapImage;
		}

		private void ReleasesTreeView_Selected(object sender, RoutedEventArgs e)
		{
			// OriginalSource is the TreeViewItem that was actually selected; a node whose header
			// is not a WorkOrderRelease, such as a root with a null release, leaves the state
			// unchanged.
			var selectedRelease = ((TreeViewItem)e.OriginalSource).Header as WorkOrderRelease;
			if (selectedRelease == null)
			{
				return;
			}
			_workOrderRelease = selectedRelease;

			// The grid is reloaded because, with Show All unchecked, it filters assemblies by the
			// newly selected release's Id.
			LoadBomTrackingDataGrid();
			SetWorkOrderReleaseBinding();
		}

		private void LoadTrackingData()
		{
			// Assemblies and issuings must be loaded before the grid, which filters on both
			// collections.
			LoadWorkOrderAssemblyData();
			LoadWorkOrderIssuingData();
			LoadBomTrackingDataGrid();
		}

		private void LoadWorkOrderIssuingData()
		{
			IsProcessing = true;

			// The field is reset first, so a null result leaves it null, and the issued filter is
			// then skipped rather than using stale rows.
			_workOrderIssuingCollection = null;
			if (_workOrderIssuingManager != null)
			{
				var workOrderIssuingCollection = _workOrderIssuingManager.FindByWorkOrderId(WorkOrder.Id);
				if (workOrderIssuingCollection != null)
				{
					_workOrderIssuingCollection = new ObservableCollection<WorkOrderIssuing>(workOrderIssuingCollection);
				}
			}

			IsProcessing = false;
		}

		private void LoadWorkOrderAssemblyData()
		{
			IsProcessing = true;

			_workOrderAssemblyCollection = null;

			if (WorkOrder != null && _workOrderAssemblyManager != null)
			{
				var workOrderAssemblyCollection = _workOrderAssemblyManager.FindByWorkOrderId(WorkOrder.Id);
				if (workOrderAssemblyCollection != null)
				{
					_workOrderAssemblyCollection = new ObservableCollection<WorkOrderAssembly>(workOrderAssemblyCollection);
				}
			}

			IsProcessing = false;
		}

		private void LoadBomTrackingDataGrid()
		{
			IsProcessing = true;

			// The grid is cleared first, so it stays empty when no assemblies were loaded.
			bomTrackingDataGrid.ItemsSource = null;

			//select only bill of material assemblies
			if (WorkOrder != null && ! WorkOrder.WorkOrderStatus.Code.StartsWith("002"))
			{
				// For any status code not starting with "002", both boxes are forced on, so
				// neither filter below removes anything.
				ShowAllCheckBox.IsChecked = true;
				ShowIssuedCheckBox.IsChecked = true;
			}

			if (_workOrderAssemblyCollection != null)
			{
				// Only assemblies flagged IsBillOfMaterial are kept before the check box filters
				// apply.
				var woaCollection = _workOrderAssemblyCollection.Where(woa => woa.IsBillOfMaterial == true).ToList();

				//filtering based on check boxes state
				if (ShowAllCheckBox.IsChecked == false || ShowAllCheckBox.IsChecked == null)
				{
					// Show only records for selected workorderrelease
					woaCollection = woaCollection.Where(woa => woa.WorkOrderReleaseFK == _workOrderRelease.Id).ToList();
				}

				if ((ShowIssuedCheckBox.IsChecked == false || ShowIssuedCheckBox.IsChecked == null) && _workOrderIssuingCollection != null)
				{
					// Remove already issued bill of material assembly records.
					//   remove items from the end so that the index is still valid when removing
					for (var i = woaCollection.Count - 1; i >= 0; i--)
					{
						var woa = woaCollection[i];
						// Issuings are linked to an assembly by matching WorkOrderAssemblyNumber
						// to the assembly's WorkOrderAssemblyPK.
						List<WorkOrderIssuing> woiCollection = _workOrderIssuingCollection.Where(woi => woi.WorkOrderAssemblyNumber == woa.WorkOrderAssemblyPK).ToList();

						//check if we have any quantity issued
						decimal woqTotal = 0;
						// Null quantities are skipped; for example, issuings of 3, null and -1
						// total 2, so that assembly is removed, while 2 and -2 total 0 and it
						// stays.
						foreach (WorkOrderIssuing workOrderIssue in woiCollection)
						{
							if (workOrderIssue.Quantity != null)
							{
								woqTotal = woqTotal + (decimal)workOrderIssue.Quantity;
							}

						}

						if (woqTotal > 0)
						{
							woaCollection.RemoveAt(i);
						}
					}
				}

				// A new collection is bound on each reload, so the grid reflects only the filtered
				// snapshot.
				var assemblies = new ObservableCollection<WorkOrderAssembly>(woaCollection);
				bomTrackingDataGrid.ItemsSource = assemblies;

				//hide issue button when not on released status
				if (bomTrackingDataGrid.Columns != null 
					&& bomTrackingDataGrid.Columns.Count > 0 
					&& WorkOrder != null 
					&& ! WorkOrder.WorkOrderStatus.Code.StartsWith("002"))
				{
					// Column 0 holds the issue button; it is hidden when the status code does not
					// start with "002".
					bomTrackingDataGrid.Columns[0].Visibility = Visibility.Hidden;
					ShowAllCheckBox.IsChecked = true;
					ShowIssuedCheckBox.IsChecked = true;
				}
			}

			IsProcessing = false;
		}

		private void IssueButton_Click(object sender, RoutedEventArgs e)
		{
			//get workorderassembly
			Button button = sender as Button;
			// Each row's button carries its WorkOrderAssembly in Tag.
			var workOrderAssembly = button.Tag as WorkOrderAssembly;

			//call information control
			if (UIManager.UIManager.ShowIssueBomWindow(workOrderAssembly))
			{
				// Both collections are reloaded, not just the grid, so new issued quantities feed
				// the issued filter.
				LoadTrackingData();
			}
		}

		private void DataCheckBox_Clicked(object sender, RoutedEventArgs e)
		{
			// The filters read the check box states directly, so any click just rebuilds the grid
			// from the loaded collections.
			LoadBomTrackingDataGrid();
		}
	}
}
