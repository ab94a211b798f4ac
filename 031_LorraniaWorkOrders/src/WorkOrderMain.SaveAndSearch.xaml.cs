/*
 * Builds the job-lines grid and the router release tree for an open work order, prepares the form
 * when an existing record is opened, saves it, and checks and fills in search criteria.
 * SetupControlsForOpenExist sets default certification types, tab visibility and the release
 * button text, then reloads the selected tab and resets the activity-log list that SaveData later
 * writes out. SaveData stores the work order in a transaction and then carries out the pending
 * completion, close, cancel, hold and unrelease actions flagged in fields, clearing those fields
 * afterwards. ValidateSearchData and CorrectSearchData share _criteria and branch on the same
 * groups of search types, so a new search type must be added to both switches.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using WorkOrderCompletionError = Lorrania.BusinessObjects.Enums.WorkOrderDictionary.WorkOrderCompletionError;
using WorkOrderSearchTypeEnum = Lorrania.BusinessObjects.Enums.WorkOrderDictionary.WorkOrderSearchTypeEnum;
using SearchAtEnumAdv = Lorrania.BusinessObjects.Enums.SearchDictionary.SearchAtEnumAdv;

namespace Lorrania.WorkOrders
{
	/// <summary>
	/// Interaction logic for WorkOrderMain.xaml
	/// </summary>
	public partial class WorkOrderMain : LorraniaMaintenanceWindowUserControl
	{
		#region Implementation

		/// <summary>
		/// Setup DataGrid columns for work order util
		/// </summary>
		private void SetupWorkOrderJobsDataGrid()
		{
			// Clearing first means repeated calls rebuild the grid instead of appending a second
			// set of columns.
			workOrderJobLinesDataGrid.Columns.Clear();

			// Each insert uses the running index, so the columns end up in code order: job number
			// at 0, due date at 1, quantity at 2, sales order at 3 and purchase order at 4.
			int columnIndex = 0;

			LorraniaDataGridTextColumn jobNumberColumn = new LorraniaDataGridTextColumn();
			jobNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "JobNumber"));
			jobNumberColumn.ColumnMode = ColumnMode.ReadOnly;
			// The binding paths are resolved against each row item, so job number and due date
			// come through nested objects while the last three are direct properties.
			jobNumberColumn.Binding = new Binding("SalesOrderLine.JobNumber");
			jobNumberColumn.Width = DataGridLength.Auto;
			workOrderJobLinesDataGrid.Columns.Insert(columnIndex, jobNumberColumn);
			columnIndex++;

			LorraniaDataGridDateColumn dueDateColumn = new LorraniaDataGridDateColumn();
			dueDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
			dueDateColumn.ColumnMode = ColumnMode.ReadOnly;
			dueDateColumn.Binding = new Binding("SalesOrderLineLot.DueDate");
			dueDateColumn.Width = DataGridLength.Auto;
			workOrderJobLinesDataGrid.Columns.Insert(columnIndex, dueDateColumn);
			columnIndex++;

			LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
			quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
			quantityColumn.ColumnMode = ColumnMode.ReadOnly;
			quantityColumn.Binding = new Binding("Quantity");
			quantityColumn.Width = DataGridLength.Auto;
			workOrderJobLinesDataGrid.Columns.Insert(columnIndex, quantityColumn);
			columnIndex++;

			LorraniaDataGridTextColumn salesOrderNumberColumn = new LorraniaDataGridTextColumn();
			salesOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SalesOrderNumber"));
			salesOrderNumberColumn.ColumnMode = ColumnMode.ReadOnly;
			salesOrderNumberColumn.Binding = new Binding("SalesOrderNumber");
			salesOrderNumberColumn.Width = DataGridLength.Auto;
			workOrderJobLinesDataGrid.Columns.Insert(columnIndex, salesOrderNumberColumn);
			columnIndex++;

			LorraniaDataGridTextColumn purchaseOrderNumberColumn = new LorraniaDataGridTextColumn();
			purchaseOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumber"));
			purchaseOrderNumberColumn.ColumnMode = ColumnMode.ReadOnly;
			purchaseOrderNumberColumn.Binding = new Binding("PurchaseOrderNumber");
			purchaseOrderNumberColumn.Width = DataGridLength.Auto;
			workOrderJobLinesDataGrid.Columns.Insert(columnIndex, purchaseOrderNumberColumn);
			columnIndex++;


			// The three ShowButtons flags are chosen by status code: code 004 sets all three
			// false, code 005 sets only the third true, and any other code defers to the released
			// date.
			switch (WorkOrder.WorkOrderStatus.Code)
			{
				case "004":
					workOrderJobLinesDataGrid.ShowButtons(false, false, false);
					break;
				case "005":
					workOrderJobLinesDataGrid.ShowButtons(false, false, true);
					break;

				default:
					// For any other status, a released work order gets all three flags false and
					// an unreleased one gets the first and third true.
					if (WorkOrder.ReleasedDate != null)
					{
						workOrderJobLinesDataGrid.ShowButtons(false, false, false);
					}
					else
					{
						workOrderJobLinesDataGrid.ShowButtons(true, false, true);
					}
					break;
			}

			// Called only after all five columns and the button flags are set.
			workOrderJobLinesDataGrid.LoadUserPreferences();
		}

		/// <summary>
		/// Sets up tree view for work order util
		/// </summary>
		private void LoadWorkOrderTreeData()
		{
			IsProcessing = true;

			// The tree is cleared before the guard, so a work order without a router or releases
			// shows an empty tree and a page count of 0.
			workOrderTreeListView.Items.Clear();

			if (WorkOrder.Router == null || WorkOrder.WorkOrderReleaseList == null || WorkOrder.WorkOrderReleaseList.Count == 0)
			{
				pagesTextBox.Value = 0;

				IsProcessing = false;
				return;
			}

			// The root is the first release whose RouterFK equals the work order's router Id. If
			// none matches, the tree stays empty but pagesTextBox still shows the full release
			// count.
			WorkOrderRelease workOrderRelease = WorkOrder.WorkOrderReleaseList.Where(workOrderRelease1 => (workOrderRelease1.RouterFK == WorkOrder.Router.Id)).FirstOrDefault();

			if (workOrderRelease != null)
			{
				TreeViewItem treeViewItem = new TreeViewItem();
				treeViewItem.IsExpanded = true;
				treeViewItem.HeaderTemplate = CreateWorkOrderTreeItemDataTemplate();
				treeViewItem.Header = workOrderRelease;
				workOrderTreeListView.Items.Add(treeViewItem);

				// Passing false means LoadWorkOrderTreeItemData resets this root, and every node
				// under it, to collapsed, overriding the IsExpanded = true set just above.
				LoadWorkOrderTreeItemData(treeViewItem, workOrderRelease, false);
			}

			// This counts every release in the list, not only those reachable from the root.
			pagesTextBox.Value = WorkOrder.WorkOrderReleaseList.Count;

			IsProcessing = false;
		}

		/// <summary>
		/// Create work order tree item data template
		/// </summary>
		/// <returns></returns>
		private DataTemplate CreateWorkOrderTreeItemDataTemplate()
		{
			// Each node's header shows the release's Router1.RouterNumber next to the
			// _imageBillOfMaterialHeader image.
			return CreateHeaderDataTemplate(_imageBillOfMaterialHeader, "Router1.RouterNumber");
		}

		/// <summary>
		/// Create header data template
		/// </summary>
		/// <param name="headerImage"></param>
		/// <param name="bindingFieldName"></param>
		/// <returns></returns>
		private DataTemplate CreateHeaderDataTemplate(BitmapImage headerImage, string bindingFieldName)
		{
			// Builds the template in code as a horizontal panel holding an image, the bound field,
			// a literal "[", Item1.PartNumber and a literal "] ". For example, router number R1
			// and part number P7 render as the image followed by R1 [ P7 ], each text block offset
			// by a left margin of 2.
			DataTemplate dataTemplate = new DataTemplate();
			FrameworkElementFactory frameworkElementFactoryStackPanel = new FrameworkElementFactory(typeof(LorraniaStackPanel));
			frameworkElementFactoryStackPanel.Name = "splHeader";
			frameworkElementFactoryStackPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

			FrameworkElementFactory frameworkElementFactoryImage = new FrameworkElementFactory(typeof(LorraniaImage));
			frameworkElementFactoryImage.Name = "imgHeader";
			// A binding with a Source and no path binds the image to the BitmapImage itself, so
			// every node built from this template shows the same picture.
			Binding image = new Binding();
			image.Source = headerImage;
			frameworkElementFactoryImage.SetValue(LorraniaImage.SourceProperty, image);
			frameworkElementFactoryStackPanel.AppendChild(frameworkElementFactoryImage);

			FrameworkElementFactory frameworkElementFactoryTextBlock = new FrameworkElementFactory(typeof(LorraniaTextBlock));
			frameworkElementFactoryTextBlock.Name = "tbkHeader";
			Binding binding = new Binding(bindingFieldName);
			frameworkElementFactoryTextBlock.SetBinding(LorraniaTextBlock.TextProperty, binding);
			frameworkElementFactoryTextBlock.SetValue(LorraniaTextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
			frameworkElementFactoryStackPanel.AppendChild(frameworkElementFactoryTextBlock);

			frameworkElementFactoryTextBlock = new FrameworkElementFactory(typeof(LorraniaTextBlock));
			frameworkElementFactoryTextBlock.Name = "tbkHeader1";
			frameworkElementFactoryTextBlock.SetValue(LorraniaTextBlock.TextProperty, "[");
			frameworkElementFactoryTextBlock.SetValue(LorraniaTextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
			frameworkElementFactoryStackPanel.AppendChild(frameworkElementFactoryTextBlock);

			frameworkElementFactoryTextBlock = new FrameworkElementFactory(typeof(LorraniaTextBlock));
			frameworkElementFactoryTextBlock.Name = "tbkHeader2";
			// The part-number path is fixed, whatever bindingFieldName the caller passes.
			binding = new Binding("Item1.PartNumber");
			frameworkElementFactoryTextBlock.SetBinding(LorraniaTextBlock.TextProperty, binding);
			frameworkElementFactoryTextBlock.SetValue(LorraniaTextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
			frameworkElementFactoryStackPanel.AppendChild(frameworkElementFactoryTextBlock);

			frameworkElementFactoryTextBlock = new FrameworkElementFactory(typeof(LorraniaTextBlock));
			frameworkElementFactoryTextBlock.Name = "tbkHeader3";
			frameworkElementFactoryTextBlock.SetValue(LorraniaTextBlock.TextProperty, "] ");
			frameworkElementFactoryTextBlock.SetValue(LorraniaTextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
			frameworkElementFactoryStackPanel.AppendChild(frameworkElementFactoryTextBlock);

			dataTemplate.VisualTree = frameworkElementFactoryStackPanel;
			return dataTemplate;
		}

		/// <summary>
		/// Load work order tree item data
		/// </summary>
		/// <param name="workOrderTreeViewItem"></param>
		/// <param name="workOrderRelease"></param>
		private void LoadWorkOrderTreeItemData(TreeViewItem workOrderTreeViewItem, WorkOrderRelease workOrderRelease, bool expand)
		{
			// IsProcessing is set back to false before the children are loaded, and each recursive
			// call sets and clears it again for its own node.
			IsProcessing = true;

			workOrderTreeViewItem.Items.Clear();

			workOrderTreeViewItem.IsExpanded = expand;
			workOrderTreeViewItem.HeaderTemplate = CreateWorkOrderTreeItemDataTemplate();
			workOrderTreeViewItem.Header = workOrderRelease;

			IsProcessing = false;

			// Children are the releases whose ParentRouterFK equals this release's RouterFK. The
			// recursion stops at releases that no other release names as its parent. The list is
			// not null-checked here and depends on LoadWorkOrderTreeData's guard.
			List<WorkOrderRelease> workOrderReleaseList = WorkOrder.WorkOrderReleaseList.Where(workOrderRelease1 => workOrderRelease1.ParentRouterFK == workOrderRelease.RouterFK).ToList();

			int count = workOrderReleaseList.Count;
			for (int i = 0; i < count; i++)
			{
				WorkOrderRelease workOrderRelease1 = workOrderReleaseList[i];

				TreeViewItem treeViewItem = new TreeViewItem();
				// This true is overwritten by the recursive call below, which sets IsExpanded to
				// expand and reassigns the header template and header.
				treeViewItem.IsExpanded = true;
				treeViewItem.HeaderTemplate = CreateWorkOrderTreeItemDataTemplate();
				treeViewItem.Header = workOrderRelease1;
				workOrderTreeViewItem.Items.Add(treeViewItem);

				LoadWorkOrderTreeItemData(treeViewItem, workOrderRelease1, expand);
			}
		}

		/// <summary>
		/// Setup controls for open/exist mode
		/// </summary>
		protected override void SetupControlsForOpenExist()
		{
			//Set default value for certification type comboboxes
			CertificationType certificationType = CachedData.CertificationTypeList.Where(certificationType1 => certificationType1.Code == "001").FirstOrDefault();

			// The defaults are set only on combo boxes that have no selection. If the cache has no
			// certification type with code 001, certificationType is null and those boxes stay
			// empty.
			IsProcessing = true;
			if (hardwareCertificationsComboBox.ComboBox.SelectedItem == null)
			{
				hardwareCertificationsComboBox.ComboBox.SelectedItem = certificationType;
			}

			if (materialCertificationsComboBox.ComboBox.SelectedItem == null)
			{
				materialCertificationsComboBox.ComboBox.SelectedItem = certificationType;
			}

			if (outsideProcessingCertificationComboBox.ComboBox.SelectedItem == null)
			{
				outsideProcessingCertificationComboBox.ComboBox.SelectedItem = certificationType;
			}
			IsProcessing = false;

			// All tabs are made visible first, and the tracking tab is then hidden again unless
			// the work order has an initial release date.
			SetupTabItems(Visibility.Visible);

			if (WorkOrder.InitialReleaseDate != null)
			{
				trackingTabItem.Visibility = Visibility.Visible;
			}
			else
			{
				trackingTabItem.Visibility = Visibility.Hidden;
			}

			// These two checks are exclusive, so the button reads either release or unrelease
			// depending on ReleasedDate.
			if (WorkOrder.ReleasedDate == null)
			{
				releaseWorkOrderButton.Content = LorraniaGUILanguage.GetGUIText("WorkOrderMain", "ReleaseWorkOrderButton");
			}

			if (WorkOrder.ReleasedDate != null)
			{
				releaseWorkOrderButton.Content = LorraniaGUILanguage.GetGUIText("WorkOrderMain", "UnreleaseWorkOrderButton");
			}

			// If the tab that was selected is now hidden, selection falls back to the first tab.
			// Otherwise, for the transaction, quality-control and tracking tabs, the loaded flag
			// is cleared and the GotFocus handler is called with null arguments so the tab reloads
			// for the opened record.
			LorraniaTabItem lorraniaTabItem = itemInformationTabControl.SelectedItem as LorraniaTabItem;

			if (lorraniaTabItem != null)
			{
				if (lorraniaTabItem.Visibility == Visibility.Hidden)
				{
					itemInformationTabControl.SelectedIndex = 0;
				}
				else
				{
					switch (lorraniaTabItem.Name)
					{
						case "transactionTabItem":
							_activityLogsTabLoaded = false;
							TransactionTabItem_GotFocus(null, null);
							break;
						case "qualityControlInformationTabItem":
							_qualityControlTabItemLoaded = false;
							QualityControlInformationTabItem_GotFocus(null, null);
							break;
						case "trackingTabItem":
							_trackingLoaded = false;
							TrackingTabItem_GotFocus(null, null);
							break;
					}
				}
			}

			// Keeps the QuantityFab value as it was when the record was opened.
			_originalQuantityFab = WorkOrder.QuantityFab;

			// A fresh list per opened record. SaveData writes its entries only when it is
			// non-empty.
			_activityLogs = new List<ActivityLog>();

			// The base setup runs last, after the tabs, buttons and defaults above are in place.
			base.SetupControlsForOpenExist();
		}

		/// <summary>
		/// Confirm save before execute save
		/// </summary>
		/// <returns></returns>
		protected override bool ConfirmSave()
		{
			// Returns the user's answer to the localized save confirmation prompt.
			return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "SaveConfirmationDialogMessage"));
		}

		/// <summary>
		/// Validate Data
		/// </summary>
		/// <returns></returns>
		protected override bool ValidateSaveData()
		{
			return true;
		}

		/// <summary>
		/// Correct save data
		/// </summary>
		protected override void CorrectSaveData()
		{
		}

		/// <summary>
		/// Execute save after validation and correct
		/// </summary>
		/// <returns></returns>
		protected override bool SaveData()
		{
			IsProcessing = true;

			try
			{
				// Complete is reached only if SaveWorkOrder returns without throwing, so an
				// exception skips it and goes to the catch, which returns false before any pending
				// action runs.
				using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
				{
					WorkOrderParameter.SaveWorkOrder(WorkOrder);

					lorraniaTransaction.Complete();
				}
			}
			catch (Exception ex)
			{
				// The full exception text, not just its message, is passed to the localized error
				// message.
				UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveWorkOrderErrorDialogMessage", ex.ToString()));

				return false;
			}


			//if the work order is being completed, run the completion
			if (_woCompletion != null)
			{
				// The completion result is looked up in WorkOrderCompletionErrorDictionary for its
				// message. A failed completion shows that message but does not stop the save,
				// which continues to the actions below and can still return true.
				var result = WorkOrderParameter.WorkOrderCompletion(_woCompletion, _autoCloseOnCompletion);

				if (result != WorkOrderCompletionError.NO_ERROR)
					UIManager.UIManager.ShowErrorMessageBox(WorkOrderCompletionErrorDictionary.WorkOrderCompletionErrorList[result]);
			}

			if (_closeWorkOrder)
			{
				try
				{
					// A released work order is unreleased before it is closed. Both calls use the
					// current user's Id, and a failure in either shows the exception message and
					// returns false.
					if (WorkOrder.ReleasedDate.HasValue)
						WorkOrderParameter.UnreleaseWorkOrder(UIManager.UIManager.CurrentUserContext.CurrentUser.Id, WorkOrder);

					WorkOrderParameter.CloseWorkOrder(UIManager.UIManager.CurrentUserContext.CurrentUser.Id, WorkOrder);
				}
				catch (Exception ex)
				{
					UIManager.UIManager.ShowErrorMessageBox(ex.Message);

					return false;
				}
			}

			// Pending actions run in a fixed order: completion, close, cancel, production hold,
			// then unrelease.
			if (_cancelWorkOrder)
			{
				try
				{
					WorkOrderParameter.CancelWorkOrder(UIManager.UIManager.CurrentUserContext.CurrentUser.Id, WorkOrder);
				}
				catch (Exception ex)
				{
					UIManager.UIManager.ShowErrorMessageBox(ex.Message);

					return false;
				}
			}

			if (_productionHoldWorkOrder)
			{
				try
				{
					WorkOrderParameter.ProductionHoldWorkOrder(UIManager.UIManager.CurrentUserContext.CurrentUser.Id, WorkOrder);
				}
				catch (Exception ex)
				{
					UIManager.UIManager.ShowErrorMessageBox(ex.Message);

					return false;
				}
			}

			// Unlike the close, cancel and hold actions, a failed unrelease shows the full
			// exception text but does not return false, so the save still finishes.
			if (_unreleaseWorkOrder)
			{
				try
				{
					WorkOrderParameter.UnreleaseWorkOrder(UIManager.UIManager.CurrentUserContext.CurrentUser.Id, WorkOrder);
				}
				catch (Exception ex)
				{
					UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveWorkOrderErrorDialogMessage", ex.ToString()));
				}
			}

			// The pending-action fields are cleared so the next save does not repeat these
			// actions.
			_productionHoldWorkOrder = false;
			_cancelWorkOrder = false;
			_unreleaseWorkOrder = false;
			_closeWorkOrder = false;
			_autoCloseOnCompletion = false;
			_woCompletion = null;
			_showAllLaborDetail = showAllLaborDetailCheckBox.IsChecked.Value;

			// Activity logs collected since the record was opened are written only when at least
			// one was queued.
			if (_activityLogs.Count > 0)
			{
				CreateLineActivityLogs(_activityLogs);
			}

			IsEdit = false;

			IsProcessing = false;

			return true;
		}

		/// <summary>
		/// Validate search data
		/// </summary>
		/// <returns></returns>
		protected override bool ValidateSearchData()
		{
			// Branches on _criteria.Search as last assigned, which CorrectSearchData takes from
			// the search type combo box.
			switch (_criteria.Search)
			{
				// Date-based searches require both ends of the date range. The search text is not
				// checked for these types.
				case WorkOrderSearchTypeEnum.JOB_NUMBER_START_WITH:
				case WorkOrderSearchTypeEnum.PART_NUMBER_START_WITH:
				case WorkOrderSearchTypeEnum.SALES_ORDER_NUMBER_START_WITH:
				case WorkOrderSearchTypeEnum.PURCHASE_ORDER_NUMBER_START_WITH:
				case WorkOrderSearchTypeEnum.ORIGINAL_SALES_ORDER_NUMBER_START_WITH:
				case WorkOrderSearchTypeEnum.ORIGINAL_PURCHASE_ORDER_NUMBER_START_WITH:
				case WorkOrderSearchTypeEnum.RELEASED_DATE:
				case WorkOrderSearchTypeEnum.COMPLETION_DATE:
				case WorkOrderSearchTypeEnum.BACKUP_QUANTITY_SHORTAGE_SEARCH:
					if (searchDateRangePicker.StartDate == null)
					{
						UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDataEnteredDialogMessage"));
						searchDateRangePicker.Focus();
						return false;
					}
					if (searchDateRangePicker.EndDate == null)
					{
						UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDataEnteredDialogMessage"));
						searchDateRangePicker.Focus();
						return false;
					}
					break;
				// Equipment and department searches need both dates and non-empty text that
				// Convert.ToInt32 accepts. For example, 42 passes, while 4A (format) or
				// 99999999999 (overflow) fails, and any such exception shows the numeric-only
				// message.
				case WorkOrderSearchTypeEnum.EQUIPMENT_NUMBER:
				case WorkOrderSearchTypeEnum.DEPARTMENT_CODE:
					if (searchDateRangePicker.StartDate == null)
					{
						UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDataEnteredDialogMessage"));
						searchDateRangePicker.Focus();
						return false;
					}
					if (searchDateRangePicker.EndDate == null)
					{
						UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDataEnteredDialogMessage"));
						searchDateRangePicker.Focus();
						return false;
					}
					if (searchValueTextBox.Text == string.Empty)
					{
						UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDataEnteredDialogMessage"));
						searchValueTextBox.Focus();
						return false;
					}
					try
					{
						Convert.ToInt32(searchValueTextBox.Text);
						_criteria.SeachValue = searchValueTextBox.Text;
					}
					catch
					{
						UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "NumericDataOnlyDialogMessage"));
						searchValueTextBox.Focus();
						return false;
					}
					break;
				// These searches need both dates and non-empty text, but the text may be anything.
				case WorkOrderSearchTypeEnum.OPERATIONREF:
				case WorkOrderSearchTypeEnum.PROBLEMDESCRIPTION:
					if (searchDateRangePicker.StartDate == null)
					{
						UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDataEnteredDialogMessage"));
						searchDateRangePicker.Focus();
						return false;
					}
					if (searchDateRangePicker.EndDate == null)
					{
						UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDataEnteredDialogMessage"));
						searchDateRangePicker.Focus();
						return false;
					}
					if (searchValueTextBox.Text == string.Empty)
					{
						UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDataEnteredDialogMessage"));
						searchValueTextBox.Focus();
						return false;
					}
					break;
				// Every other search type ignores the dates and needs non-empty text that parses
				// as a 32-bit integer. Whitespace-only text is non-empty but fails the parse.
				default:
					if (searchValueTextBox.Text == string.Empty)
					{
						UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDataEnteredDialogMessage"));
						searchValueTextBox.Focus();
						return false;
					}
					try
					{
						Convert.ToInt32(searchValueTextBox.Text);
						_criteria.SeachValue = searchValueTextBox.Text;
					}
					catch
					{
						UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "NumericDataOnlyDialogMessage"));
						searchValueTextBox.Focus();
						return false;
					}
					break;

			}
			return true;
		}

		/// <summary>
		/// Correct data
		/// </summary>
		protected override void CorrectSearchData()
		{
			// The as cast leaves WorkOrderStatus null when the selected item is not a
			// WorkOrderStatus.
			_criteria.WorkOrderStatus = workOrderSearchStatusComboBox.ComboBox.SelectedItem as WorkOrderStatus;
			_criteria.Search = (WorkOrderSearchTypeEnum)searchTypeComboBox.ComboBox.SelectedValue;
			// CancelledStatus is the cached status with code 005, or null if the cache has none.
			_criteria.CancelledStatus = CachedData.WorkOrderStatusList.Where(wos => wos.Code == "005").FirstOrDefault();

			// Count is overwritten only when the current division has a maximum result count.
			// Otherwise it keeps its earlier value.
			if (UserContext.CurrentDivision != null && UserContext.CurrentDivision.DivisionParameter != null && UserContext.CurrentDivision.DivisionParameter.WorkOrderMaximumResultCount != null)
			{
				_criteria.Count = (int)UserContext.CurrentDivision.DivisionParameter.WorkOrderMaximumResultCount;
			}

			switch (_criteria.Search)
			{
				case WorkOrderSearchTypeEnum.JOB_NUMBER_START_WITH:
				case WorkOrderSearchTypeEnum.PART_NUMBER_START_WITH:
				case WorkOrderSearchTypeEnum.SALES_ORDER_NUMBER_START_WITH:
				case WorkOrderSearchTypeEnum.PURCHASE_ORDER_NUMBER_START_WITH:
				case WorkOrderSearchTypeEnum.ORIGINAL_SALES_ORDER_NUMBER_START_WITH:
				case WorkOrderSearchTypeEnum.ORIGINAL_PURCHASE_ORDER_NUMBER_START_WITH:
				case WorkOrderSearchTypeEnum.RELEASED_DATE:
				case WorkOrderSearchTypeEnum.COMPLETION_DATE:
				case WorkOrderSearchTypeEnum.BACKUP_QUANTITY_SHORTAGE_SEARCH:

					// Date-only searches clear the search text so earlier text does not carry into
					// the criteria.
					_criteria.SeachValue = string.Empty;
					_criteria.DateRangeFrom = (DateTime)searchDateRangePicker.StartDate;
					// The casts need both picker dates set, which ValidateSearchData checks for
					// these same types. The end is moved one day later, so an end date D gives
					// DateRangeTo = D + 1 day at the same time of day.
					_criteria.DateRangeTo = ((DateTime)searchDateRangePicker.EndDate).AddDays(1);
					break;
				case WorkOrderSearchTypeEnum.EQUIPMENT_NUMBER:
				case WorkOrderSearchTypeEnum.DEPARTMENT_CODE:
					_criteria.SeachValue = searchValueTextBox.Text;
					_criteria.DateRangeFrom = (DateTime)searchDateRangePicker.StartDate;
					_criteria.DateRangeTo = ((DateTime)searchDateRangePicker.EndDate).AddDays(1);
					break;
				case WorkOrderSearchTypeEnum.OPERATIONREF:
				case WorkOrderSearchTypeEnum.PROBLEMDESCRIPTION:
					_criteria.SeachValue = searchValueTextBox.Text;
					_criteria.DateRangeFrom = (DateTime)searchDateRangePicker.StartDate;
					_criteria.DateRangeTo = ((DateTime)searchDateRangePicker.EndDate).AddDays(1);;
					// Only these two search types read the search-at combo box. Other types leave
					// SearchAt as it was.
					_criteria.SearchAt = (SearchAtEnumAdv)searchAtComboBox.ComboBox.SelectedValue;
					break;
				default:
					_criteria.SeachValue = searchValueTextBox.Text;
					// Both range ends are reset to DateTime.MinValue, so dates from an earlier
					// search do not carry over.
					_criteria.DateRangeFrom = DateTime.MinValue;
					_criteria.DateRangeTo = DateTime.MinValue;
					break;
			}
		}
		#endregion
	}
}
