/*
 * Drives the information tabs of the work order window: issued materials not tied to an assembly,
 * the activity log and shipped completions on the transaction tab, and quality control records.
 * Each list is filled by asking a manager for rows of the current WorkOrder, wrapping them in an
 * ObservableCollection and building a GridView of localized columns. Edits and additions go
 * through a dialog, after which the saved record is read back by Id and put into the bound
 * collection. The _activityLogsTabLoaded and _qualityControlTabItemLoaded flags record first
 * visits, and each selection set from code is wrapped in IsProcessing set true and then false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.WorkOrders.UIManager;
using Lorrania.WorkOrders.Util;
using Lorrania.Client.Setup;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Lógica de interacción para WorkOrderMain.xaml
    /// </summary>
    public partial class WorkOrderMain : LorraniaMaintenanceWindowUserControl
    {
        #region Disassociated Tracking

        /// <summary>
        /// Opens the selected disassociated issuing in its dialog. When the dialog returns a
        /// record, puts the reloaded copy into _workOrderIssuingCollection at the same position. It
        /// then refreshes the bill of material, assembly tracking, detail tracking and
        /// disassociated grids in that order, restoring each grid's selection.
        /// </summary>
        private void EditDisassociatedWorkOrderIssuing()
        {
            // Without the manager the saved record cannot be read back, so nothing is done.
            if (_workOrderIssuingManager == null) return;

            // Captured before any reload so the same assembly can be selected again after
            // LoadBomTrackingDataGrid refills the grid.
            var workOrderAssembly = bomTrackingDataGrid.SelectedItem as WorkOrderAssembly;

            var workOrderIssuing = disassociatedBillOfMaterialDataGrid.SelectedItem as WorkOrderIssuing;
            // Falls back to CurrentItem, the row with keyboard focus, when no row is selected;
            // with neither there is nothing to edit.
            if (workOrderIssuing == null)
            {
                workOrderIssuing = disassociatedBillOfMaterialDataGrid.CurrentItem as WorkOrderIssuing;
                if (workOrderIssuing == null) return;
            }

            // Position taken before the dialog so the reloaded record replaces the old one in
            // place instead of moving to the end.
            int index = _workOrderIssuingCollection.IndexOf(workOrderIssuing);
            var workOrderIssuingAux = UIManager.UIManager.ShowWorkOrderIssuingWindow(workOrderIssuing, WorkOrder, null, _workOrderAssemblyCollection, _trackingDetailFileMode);
            // A null result means nothing is kept from the dialog, and no grid is touched.
            if (workOrderIssuingAux != null)
            {
                // Reading back by Id shows the stored state rather than the dialog's working
                // object.
                workOrderIssuingAux = _workOrderIssuingManager.FindById(workOrderIssuingAux.Id);
                _workOrderIssuingCollection.RemoveAt(index);
                _workOrderIssuingCollection.Insert(index, workOrderIssuingAux);

                // Reloads the bill of material for _workOrderRelease and then the assembly
                // tracking grid so both reflect the edited issuing.
                LoadBillOfMaterialData(_workOrderRelease);
                LoadBomTrackingDataGrid();
                IsProcessing = true;
                int indexAssembly = -1;
                // If no assembly was selected, or it is not among the refilled grid's items, the
                // index is -1 and the grid ends with no selection.
                if (workOrderAssembly != null)
                    indexAssembly = bomTrackingDataGrid.Items.IndexOf(workOrderAssembly);
                bomTrackingDataGrid.SelectedIndex = indexAssembly;
                IsProcessing = false;
                // The detail tracking grid is refreshed only when the edited issuing carries an
                // assembly number; the check box decides which of the two loaders runs.
                if (workOrderIssuingAux.WorkOrderAssemblyNumber != null)
                {
                    if (showAllBomDetailCheckBox.IsChecked == true) LoadAllBomDetailTracking(); else LoadBomDetailTraking();
                    IsProcessing = true;
                    // IndexOf gives -1 when the reloaded record is not among the grid's items,
                    // which leaves that grid without a selection.
                    index = bomDetailTrackingDataGrid.Items.IndexOf(workOrderIssuingAux);
                    bomDetailTrackingDataGrid.SelectedIndex = index;
                    IsProcessing = false;
                }
                // The disassociated grid is rebuilt last and the edited row selected again;
                // ResetWorkOrderTotal runs only after every grid has been refreshed.
                LoadDissociatedBomDetailTrackingDataGrid();
                IsProcessing = true;
                index = disassociatedBillOfMaterialDataGrid.Items.IndexOf(workOrderIssuingAux);
                disassociatedBillOfMaterialDataGrid.SelectedIndex = index;
                IsProcessing = false;
                ResetWorkOrderTotal();
            }
        }

        private void DisassociatedBillOfMaterialDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click on a disassociated row opens it for editing.
            EditDisassociatedWorkOrderIssuing();
        }

        private void DisassociatedBillOfMaterialDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            DeleteDisassociatedBillOfMaterial();
            // Marking the event handled stops the routed event from going on to parent elements
            // once the delete has run.
            e.Handled = true;
        }

        /// <summary>
        /// Deletes the selected disassociated issuing after confirmation. When DropFlag is not
        /// true, an inventory transaction is first built from the issuing's item, location and
        /// quantity. That transaction is saved inside the same LorraniaTransaction as the delete.
        /// </summary>
        private void DeleteDisassociatedBillOfMaterial()
        {
            // Both managers are needed because the delete may also write an inventory transaction.
            if (_workOrderIssuingManager == null || _itemInventoryTransactionManager == null) return;

            var workOrderAssembly = bomTrackingDataGrid.SelectedItem as WorkOrderAssembly;

            var workOrderIssuing = disassociatedBillOfMaterialDataGrid.SelectedItem as WorkOrderIssuing;
            if (workOrderIssuing == null)
            {
                workOrderIssuing = disassociatedBillOfMaterialDataGrid.CurrentItem as WorkOrderIssuing;
                if (workOrderIssuing == null) return;
            }

            // Declining the confirmation leaves the data and the grid untouched.
            if (!Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "DeleteBillOfMaterialDetailDialogMessage"))) return;

            var item = bomDetailTrackingDataGrid.SelectedItem;
            var workOrderIssuingCollection = disassociatedBillOfMaterialDataGrid.ItemsSource as ObservableCollection<WorkOrderIssuing>;
            // Row position is recorded before removal so a neighbouring row can be selected
            // afterwards.
            int index = workOrderIssuingCollection.IndexOf(workOrderIssuing);
            try
            {
                ItemInventoryTransaction itemInventoryTransaction = null;
                // A null DropFlag is treated like false, so only records flagged true skip the
                // inventory transaction.
                if (workOrderIssuing.DropFlag == null || workOrderIssuing.DropFlag == false)
                {
                    var tmpItem = workOrderIssuing.Item;
                    var tmpItemInventoryLocation = workOrderIssuing.ItemInventoryLocation;
                    // Without both an item and a location, no inventory transaction is built and
                    // only the issuing is deleted.
                    if (tmpItem != null && tmpItemInventoryLocation != null)
                    {
                        var quantity = new decimal(0);
                        // A null Quantity becomes zero, so the transaction is still created, with
                        // a quantity of 0.
                        if (workOrderIssuing.Quantity != null)
                        {
                            quantity = (decimal)workOrderIssuing.Quantity;
                        }

                        itemInventoryTransaction = Client.Util.InventoryParameter.CreateWorkOrderIssuingItemInventoryTransaction(tmpItem, tmpItemInventoryLocation, WorkOrder, quantity);
                    }
                }
                
                // Complete is reached only after the optional save and the delete have both
                // returned. If either throws, Complete is skipped, the finally block still
                // disposes the transaction, and the exception reaches the outer catch.
                var LorraniaTransaction = new LorraniaTransaction();
                try
                {
                    if (itemInventoryTransaction != null)
                    {
                        _itemInventoryTransactionManager.Save(itemInventoryTransaction);
                    }
                    _workOrderIssuingManager.Delete(workOrderIssuing);
                    LorraniaTransaction.Complete();
                }
                finally
                {
                    if (LorraniaTransaction != null) LorraniaTransaction.Dispose();
                }
            }
            catch (Exception ex)
            {
                // A failure is shown with the full exception text. The method returns before the
                // collection or grid change, so the row stays listed.
                Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                return;
            }

            // The in-memory list is changed only after Complete has run; Remove does nothing when
            // the instance is not in the collection.
            _workOrderIssuingCollection.Remove(workOrderIssuing);
            LoadDissociatedBomDetailTrackingDataGrid();
            IsProcessing = true;
            // Selects the row above the deleted one. For example, deleting row 3 selects row 2,
            // while deleting row 0 keeps index 0, which now holds the row that followed it.
            if (index > 0) index--;
            disassociatedBillOfMaterialDataGrid.SelectedIndex = index;
            IsProcessing = false;
            ResetWorkOrderTotal();
        }

        #endregion

        #region Transaction Tab

        private void TransactionTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            // The first visit runs SearchActivityLog, which also sets or orders the date range;
            // later visits only requery with the range already in the picker. The shipped list is
            // reloaded on every visit.
            if (!_activityLogsTabLoaded)
            {
                SearchActivityLog();
                _activityLogsTabLoaded = true;
            }
            else
            {
                LoadActivityLogsListView();
            }

            LoadOrdersLineShippedListView();  
        }

        #region ActivityLog

        /// <summary>
        /// Makes the date range usable before loading: a missing start date gets the default
        /// one-month range, and a reversed range is swapped.
        /// </summary>
        private void SearchActivityLog()
        {
            if (activityDateRangePicker.StartDate == null)
            {
                SetSearchActivityDefaultDateRange();
            }
            else
            {
                // If only the end date is missing, nothing changes here, and
                // LoadActivityLogsListView leaves the list empty.
                if (activityDateRangePicker.StartDate != null && activityDateRangePicker.EndDate != null)
                {
                    var startDate = (DateTime)activityDateRangePicker.StartDate;
                    var endDate = (DateTime)activityDateRangePicker.EndDate;

                    // Example: a start on day 10 and an end on day 3 become start day 3 and end
                    // day 10. Both values were copied into locals first, so the second assignment
                    // does not read the overwritten picker.
                    if (endDate < startDate)
                    {
                        activityDateRangePicker.StartDate = endDate;
                        activityDateRangePicker.EndDate = startDate;
                    }
                }
            }

            LoadActivityLogsListView();  
        }

        private void SetSearchActivityDefaultDateRange()
        {
            // The range runs from one month before today up to today; AddMonths clamps to the
            // target month's last day, so going back from a 31st into a 30-day month gives the
            // 30th.
            activityDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
            activityDateRangePicker.EndDate = DateTime.Today.Date;
        }

        /// <summary>
        /// Gets the activity log manager on first use and clears the list. It then queries entries
        /// for the current WorkOrder within the picker's range and rebuilds the columns. The list
        /// stays empty when there is no WorkOrder, no end date or a null result.
        /// </summary>
        private void LoadActivityLogsListView()
        {
            if (_activityLogManager == null)
                _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();

            // Covers callers that come here directly instead of through SearchActivityLog, such as
            // later visits to the transaction tab.
            if (activityDateRangePicker.StartDate == null)
            { 
                SetSearchActivityDefaultDateRange();
            }

            IsProcessing = true;
            // Cleared first so a skipped query does not leave entries from an earlier work order
            // or range on screen.
            activityLogListView.ItemsSource = null;
            if (WorkOrder != null)
            {
                if (activityDateRangePicker.StartDate != null && activityDateRangePicker.EndDate != null)
                {
                    var startDate = (DateTime)activityDateRangePicker.StartDate;
                    // One day is added so the whole end date is covered. A range ending on day 10
                    // passes day 11 at midnight as its upper bound, since the default end is Today
                    // at midnight.
                    var endDate = ((DateTime)activityDateRangePicker.EndDate).AddDays(1);

                    List<ActivityLog> activityLogs = null;
                    activityLogs = _activityLogManager.FindByDatesAndWorkOrderId(WorkOrder.Id, startDate, endDate);
                    if (activityLogs != null)
                    {
                        var activityLogCollection = new ObservableCollection<ActivityLog>(activityLogs);
                        activityLogListView.ItemsSource = activityLogCollection;
                    }
                }
            }

            SetupActivityLogsListView();
            IsProcessing = false;
        }

        /// <summary>
        /// Builds a new GridView on each call. Columns are inserted at a running counter, so their
        /// order on screen is the order of the calls below. The rows are then sorted by DateStamp
        /// ascending.
        /// </summary>
        private void SetupActivityLogsListView()
        {
            var gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            int colCount = 0;

            var col = Setup.AddListViewTextColumn(ColumnMode.Left, LorraniaGUILanguage.GetGUIText("Common", "FirstName"), TextAlignment.Center, "User.FirstName", TextAlignment.Left, null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewTextColumn(ColumnMode.Left, LorraniaGUILanguage.GetGUIText("Common", "LastName"), TextAlignment.Center, "User.LastName", TextAlignment.Left, null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewDateColumn(ColumnMode.Left, LorraniaGUILanguage.GetGUIText("Common", "Date"), TextAlignment.Center, "DateStamp", TextAlignment.Center, null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewTextColumn(ColumnMode.Left, LorraniaGUILanguage.GetGUIText("Common", "ActivityType"), TextAlignment.Center, "ActivityLogType.Description", TextAlignment.Left, null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewTextColumn(ColumnMode.Left, LorraniaGUILanguage.GetGUIText("Common", "NewValue"), TextAlignment.Center, "NewVal", TextAlignment.Left, null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewTextColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "OldValue"), (TextAlignment.Center), "OldVal", (TextAlignment.Left), (null));
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewTextColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "Comment"), (TextAlignment.Center), "Comment", (TextAlignment.Left), (null));
            gridView.Columns.Insert(colCount, col);
            colCount++;

            activityLogListView.View = gridView;
            activityLogListView.Sort("DateStamp", ListSortDirection.Ascending);
        }

        private void SearchActivityButton_Click(object sender, RoutedEventArgs e)
        {
            // Without a WorkOrder there is nothing to filter by, so the button does nothing.
            if (WorkOrder != null)
            {
                SearchActivityLog();
            }
        }

        /// <summary>
        /// Saves the given entry and, through the ref parameter, hands the caller the copy read
        /// back by Id. It returns false only when saving or reading back throws, and true
        /// otherwise, including when there is no entry or no manager.
        /// </summary>
        private bool SaveActivityLogData(ref ActivityLog activityLog)
        {
            if (activityLog != null && _activityLogManager != null)
            {
                IsProcessing = true;
                try
                {
                    _activityLogManager.Save(activityLog);
                    activityLog = _activityLogManager.FindById(activityLog.Id);
                }
                catch (Exception ex)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogErrorDialogMessage", ex.ToString()));
                    // IsProcessing is cleared before the early return so it is not left set after
                    // a failed save.
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        #endregion

        #region OrdersLineShipped

        /// <summary>
        /// Gets the completion manager on first use and shows the completions recorded for the
        /// current WorkOrder. With no WorkOrder or a null result the list stays empty, but the
        /// columns are still rebuilt.
        /// </summary>
        private void LoadOrdersLineShippedListView()
        {
            if (_workOrderCompletionManager == null)
                _workOrderCompletionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCompletionManager>();

            IsProcessing = true;
            ordersLineShippedListView.ItemsSource = null;
            var workOrderCompletions = WorkOrder != null ? _workOrderCompletionManager.FindByWorkOrder(WorkOrder.Id) : null;
            if (workOrderCompletions != null)
            {
                ordersLineShippedListView.ItemsSource = new ObservableCollection<WorkOrderCompletion>(workOrderCompletions);
            }
            IsProcessing = false;

            SetupOrdersLineShippedListView();
        }

        /// <summary>
        /// Same column pattern as the activity log list: order follows the insert counter, and rows
        /// are sorted by DateStamp ascending. Quantity and Cost both use the quantity column
        /// helper.
        /// </summary>
        private void SetupOrdersLineShippedListView()
        {
            var gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            int colCount = 0;

            var col = Setup.AddListViewDateColumn(ColumnMode.Left, LorraniaGUILanguage.GetGUIText("Common", "Date"), TextAlignment.Center, "DateStamp", TextAlignment.Center, null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewTextColumn(ColumnMode.Left, LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort"), TextAlignment.Center, "WorkOrder.WorkOrderNumber", TextAlignment.Left, null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewTextColumn(ColumnMode.Left, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"), TextAlignment.Center, "Item.PartNumber", TextAlignment.Left, null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewTextColumn(ColumnMode.Left, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "User.FullName", TextAlignment.Left, null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewQuantityColumn(ColumnMode.Left, LorraniaGUILanguage.GetGUIText("Common", "Quantity"), TextAlignment.Center, "Quantity", TextAlignment.Left, null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewQuantityColumn(ColumnMode.Left, LorraniaGUILanguage.GetGUIText("Common", "Cost"), TextAlignment.Center, "Cost", TextAlignment.Left, null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewTextColumn(ColumnMode.Left, LorraniaGUILanguage.GetGUIText("Common", "Location"), TextAlignment.Center, "Location", TextAlignment.Left, null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            ordersLineShippedListView.View = gridView;
            ordersLineShippedListView.Sort("DateStamp", ListSortDirection.Ascending);
        }

        #endregion

        #endregion

        #region Quality Control

        /// <summary>
        /// Loads quality control records into WorkOrder.QualityControlList and binds the list to
        /// it. After this step the list is never null while WorkOrder is set, which the Count check
        /// below depends on.
        /// </summary>
        private void LoadQualityControlListViewData()
        {
            IsProcessing = true;
            qualityControlListView.ItemsSource = null;
            if (WorkOrder != null)
            {
                List<QualityControl> qualityControls = _qualityControlManager.FindByWorkOrderId(WorkOrder.Id);
                // A null result keeps whatever list the work order already held instead of
                // clearing it.
                if (qualityControls != null)
                {
                    WorkOrder.QualityControlList = new ObservableCollection<QualityControl>(qualityControls);
                }
                if (WorkOrder.QualityControlList == null)
                {
                    WorkOrder.QualityControlList = new ObservableCollection<QualityControl>();
                }
                qualityControlListView.ItemsSource = WorkOrder.QualityControlList;
            }
            // Selects the first record and caches it in _qualityControl so the edit action has a
            // target without a click. An empty list leaves the earlier _qualityControl value in
            // place.
            if (WorkOrder != null && WorkOrder.QualityControlList.Count > 0)
            {
                qualityControlListView.SelectedIndex = 0;
                _qualityControl = qualityControlListView.SelectedItem as QualityControl;
            }
            SetupQualityControlListView();
            IsProcessing = false;
        }

        /// <summary>
        /// Builds the quality control columns in the order of the calls below. Unlike the
        /// transaction lists, no sort is applied, so rows keep the order returned by
        /// FindByWorkOrderId.
        /// </summary>
        private void SetupQualityControlListView()
        {
            var gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            int colCount = 0;

            var col = Setup.AddListViewTextColumn(ColumnMode.Left, LorraniaGUILanguage.GetGUIText("Common", "Status"), (TextAlignment.Center), "QualityControlStatus.Description", (TextAlignment.Left), (null));
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewTextColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "RouterNumberShort"), (TextAlignment.Center), "Router.RouterNumber", (TextAlignment.Left), (null));
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewQuantityColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "QuantityReturned"), (TextAlignment.Center), "QuantityReturned", (TextAlignment.Left), null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewQuantityColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "QuantityReceived"), (TextAlignment.Center), "QuantityReceived", (TextAlignment.Left), null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewQuantityColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "QuantityRework"), (TextAlignment.Center), "QuantityRework", (TextAlignment.Left), null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewQuantityColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "QuantityScrap"), (TextAlignment.Center), "QuantityScrap", (TextAlignment.Left), null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewStandardCurrencyColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "ReworkCostLabor"), (TextAlignment.Center), "ReworkCostLabor", (TextAlignment.Left), null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewStandardCurrencyColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "ReworkCostMiscellaneous"), (TextAlignment.Center), "ReworkCostMiscellaneous", (TextAlignment.Left), null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewStandardCurrencyColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "ReworkCostMaterial"), (TextAlignment.Center), "ReworkCostMaterial", (TextAlignment.Left), null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewStandardCurrencyColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "ReworkCostScrap"), (TextAlignment.Center), "ReworkCostScrap", (TextAlignment.Left), (null));
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewBooleanColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "CorrectiveActionRequired"), (TextAlignment.Center), "CorrectiveActionRequired", null, null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewBooleanColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "CorrectiveActionTaken"), (TextAlignment.Center), "CorrectiveActionTaken", null, null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewDateColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "ApprovedDate"), (TextAlignment.Center), "ApprovedDate", (TextAlignment.Left), null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewDateColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "Completed"), (TextAlignment.Center), "CompletedDate", (TextAlignment.Left), null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewTextColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "InspectedBy"), (TextAlignment.Center), "User2.FullName", (TextAlignment.Left), null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewDateColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "InspectionDate"), (TextAlignment.Center), "InspectionDate", (TextAlignment.Left), null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewTextColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "ResponsibleParty"), (TextAlignment.Center), "Party1.Name", (TextAlignment.Left), null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            col = Setup.AddListViewTextColumn((ColumnMode.Left), LorraniaGUILanguage.GetGUIText("Common", "Causes"), (TextAlignment.Center), "Cause", (TextAlignment.Left), null);
            gridView.Columns.Insert(colCount, col);
            colCount++;

            qualityControlListView.View = gridView;
        }

        private void QualityControlInformationTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            // Loads the list only on the first visit; later visits keep the in-memory list, which
            // AddQualityControl extends directly.
            if (!_qualityControlTabItemLoaded)
            {
                LoadQualityControlListViewData();
                _qualityControlTabItemLoaded = true;
            }
        }

        private void QualityControlListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Caches the selection for the edit action; with no selection, _qualityControl becomes
            // null and _index becomes -1.
            _qualityControl = qualityControlListView.SelectedItem as QualityControl;
            _index = qualityControlListView.SelectedIndex;
        }

        private void QualityControlListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditQualityControl();
        }

        private void AddQualityControlButton_Click(object sender, RoutedEventArgs e)
        {
            AddQualityControl();
        }

        /// <summary>
        /// Opens the quality control window for the current WorkOrder, passing its division or,
        /// when it has none, the user's current division. A returned record is read back by Id,
        /// added to the bound collection and selected.
        /// </summary>
        private void AddQualityControl()
        {
            var division = WorkOrder.Division != null ? WorkOrder.Division : UserContext.CurrentDivision;
            var qualityControl = Client.UIManager.UIManager.ShowQualityControlWindow(WorkOrder,division );
            if (qualityControl != null)
            {
                IsProcessing = true;
                qualityControl = _qualityControlManager.FindById(qualityControl.Id);
                var qualityControlCollection = qualityControlListView.ItemsSource as ObservableCollection<QualityControl>;
                // When no ObservableCollection is bound yet, a new one holding only the new record
                // is created and bound.
                if (qualityControlCollection == null)
                {
                    qualityControlCollection = new ObservableCollection<QualityControl>();
                    qualityControlCollection.Add(qualityControl);
                    qualityControlListView.ItemsSource = qualityControlCollection;
                }
                else
                {
                    qualityControlCollection.Add(qualityControl);
                }
                qualityControlListView.SelectedItem = qualityControl;
                _qualityControl = qualityControl;
                IsProcessing = false;
                // SetMainButtonsStatus runs once IsProcessing is cleared and the new record is
                // selected and cached.
                SetMainButtonsStatus();
            }
        }

        private void EditQualityControlButton_Click(object sender, RoutedEventArgs e)
        {
            // The edit button takes the same path as a double-click on a row.
            EditQualityControl();
        }

        #endregion
    }
}
