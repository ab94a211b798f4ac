/*
 * Drives the data side of the work order window: it loads the searched order list, reloads a
 * chosen order with its job and release lines, builds the list columns and sets which actions are
 * available. GetData re-fetches the order by id and attaches its jobs and releases. It then logs
 * the view. LoadControlsDataForOpenExist makes sure that order is in the list, binds the job grid
 * and tree, and picks the release matching the order's router. SetMainButtonsStatus reads that
 * release to enable printing and sets the other buttons from permissions and the order's status
 * code. IsProcessing is raised around each ItemsSource swap and check box change, and CreateNew
 * returns at once while it is set.
 */
#region NameSpace[Using]

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using ViewLog = Lorrania.Client.Log.ViewLog;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.WorkOrders.UIManager;

#endregion NameSpace[Using]

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderMain.xaml
    /// </summary>
    public partial class WorkOrderMain
    {
        #region Main Window/Controls Initialize

        #region Button Change

        /// <summary>
        /// Set buttons status
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            #region Report/Print Buttons

            // The document button has no condition and is enabled even when no work order is
            // loaded.
            documentButton.IsEnabled = true;
            notificationsButton.IsEnabled = WorkOrder != null;
            // Printing needs both a loaded order and the release picked in
            // LoadControlsDataForOpenExist. If no release matches the order's router,
            // _workOrderRelease is null and printing stays off.
            printButton.IsEnabled = WorkOrder != null && _workOrderRelease != null;

            #endregion Report/Print Buttons

            #region Main Action Buttons

            // Reset and Save are off in any non-edit state, whatever the permission. In edit state
            // they follow the modify privilege read through .Value, while the status branches
            // below compare with == true.
            resetButton.IsEnabled = IsEdit ? MaintenancePermission.ModifyPrivilege.Value : false;
            saveButton.IsEnabled = IsEdit ? MaintenancePermission.ModifyPrivilege.Value : false;

            #endregion Main Action Buttons

            #region New Buttons

            // New depends only on the create permission, not on whether an order is loaded or on
            // its status.
            newButton.IsEnabled = _workOrderPermissions.CreateWorkOrder.AccessPrivilege.Value;

            #endregion New Buttons

            #region Quality Control Buttons

            // For a new record all three quality control buttons stay off regardless of
            // permission. Otherwise they share the single maintenance access privilege.
            addQualityControlButton.IsEnabled = !IsNew ? _qualityControlPermissions.QualityControlMaintenance.AccessPrivilege.Value : false;
            editQualityControlButton.IsEnabled = !IsNew ? _qualityControlPermissions.QualityControlMaintenance.AccessPrivilege.Value : false;
            deleteQualityControlButton.IsEnabled = !IsNew ? _qualityControlPermissions.QualityControlMaintenance.AccessPrivilege.Value : false;

            #endregion Quality Control Buttons

            #region Job Lines Buttons

            // Both move buttons turn on as soon as the labor grid holds any row, even just one.
            moveDownLaborButton.IsEnabled = laborDataGrid.Items.Count > 0;
            moveUpLaborButton.IsEnabled = laborDataGrid.Items.Count > 0;

            #endregion Job Lines Buttons

            // The router buttons are forced off first. Only status "002" with no ReleasedDate
            // turns them back on, so every other status and every released order leaves them
            // disabled.
            if (WorkOrder != null)
            {
                #region Search/Add Router Button

                searchRouterButton.IsEnabled = false;
                addRouterButton.IsEnabled = false;

                #endregion Search/Add Router Button

                // The status code is matched as a string. Any code other than the four listed
                // falls through to the default branch.
                switch (WorkOrder.WorkOrderStatus.Code)
                {
                    case "002":

                        // The router and customer search buttons open only while ReleasedDate is
                        // null. Once it is set, searchCustomerButton is not assigned in this
                        // branch and keeps whatever state it had before.
                        if (WorkOrder.ReleasedDate == null)
                        {
                            searchRouterButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true ? true : false;
                            addRouterButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true ? true : false;
                            searchCustomerButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true ? true : false;
                        }

                        workOrderCommentsTextBoxEditButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true ? true : false;

                        // In this status completions and cancel follow CompleteWorkOrderShipments,
                        // release follows ReleaseWorkOrder, and production and close follow
                        // ChangeWorkOrderStatus. Reopen is always off.
                        completionsButton.IsEnabled = _workOrderPermissions.CompleteWorkOrderShipments.AccessPrivilege == true ? true : false;
                        adjustInventoryButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true ? true : false;
                        releaseWorkOrderButton.IsEnabled = _workOrderPermissions.ReleaseWorkOrder.AccessPrivilege == true ? true : false;
                        recalculateButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true ? true : false;
                        productionButton.IsEnabled = _workOrderPermissions.ChangeWorkOrderStatus.AccessPrivilege == true ? true : false;
                        closeWorkOrderButton.IsEnabled = _workOrderPermissions.ChangeWorkOrderStatus.AccessPrivilege == true ? true : false;
                        reopenButton.IsEnabled = false;
                        cancelButton.IsEnabled = _workOrderPermissions.CompleteWorkOrderShipments.AccessPrivilege == true ? true : false;
                        break;

                    // Status "003" still allows customer search and comment editing with modify
                    // rights. Only close, reopen and cancel remain permission-driven; the rest are
                    // switched off.
                    case "003":
                        searchCustomerButton.IsEnabled = MaintenancePermission.ModifyPrivilege.Value;
                        workOrderCommentsTextBoxEditButton.IsEnabled = MaintenancePermission.ModifyPrivilege.Value;
                        completionsButton.IsEnabled = false;
                        adjustInventoryButton.IsEnabled = false;
                        releaseWorkOrderButton.IsEnabled = false;
                        recalculateButton.IsEnabled = false;
                        productionButton.IsEnabled = false;
                        closeWorkOrderButton.IsEnabled = _workOrderPermissions.ChangeWorkOrderStatus.AccessPrivilege == true ? true : false;
                        reopenButton.IsEnabled = _workOrderPermissions.ChangeWorkOrderStatus.AccessPrivilege == true ? true : false;
                        cancelButton.IsEnabled = _workOrderPermissions.CompleteWorkOrderShipments.AccessPrivilege == true ? true : false;
                        break;

                    // Status "004" locks customer search and comments. Completions, adjust
                    // inventory, recalculate, reopen and cancel stay available by permission,
                    // while release, production and close are off.
                    case "004":
                        searchCustomerButton.IsEnabled = false;
                        workOrderCommentsTextBoxEditButton.IsEnabled = false;
                        completionsButton.IsEnabled = _workOrderPermissions.CompleteWorkOrderShipments.AccessPrivilege == true ? true : false;
                        adjustInventoryButton.IsEnabled = MaintenancePermission.ModifyPrivilege.Value;
                        releaseWorkOrderButton.IsEnabled = false;
                        recalculateButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true ? true : false;
                        productionButton.IsEnabled = false;
                        closeWorkOrderButton.IsEnabled = false;
                        reopenButton.IsEnabled = _workOrderPermissions.ChangeWorkOrderStatus.AccessPrivilege == true ? true : false;
                        cancelButton.IsEnabled = _workOrderPermissions.CompleteWorkOrderShipments.AccessPrivilege == true ? true : false;
                        break;

                    // Status "005" turns off every action except reopen, which needs
                    // ChangeWorkOrderStatus.
                    case "005":
                        searchCustomerButton.IsEnabled = false;
                        workOrderCommentsTextBoxEditButton.IsEnabled = false;
                        completionsButton.IsEnabled = false;
                        adjustInventoryButton.IsEnabled = false;
                        releaseWorkOrderButton.IsEnabled = false;
                        recalculateButton.IsEnabled = false;
                        productionButton.IsEnabled = false;
                        closeWorkOrderButton.IsEnabled = false;
                        reopenButton.IsEnabled = _workOrderPermissions.ChangeWorkOrderStatus.AccessPrivilege == true ? true : false;
                        cancelButton.IsEnabled = false;
                        break;

                    // The default branch enables the most. Release and cancel are keyed here to
                    // ChangeWorkOrderStatus, whereas status "002" keys them to ReleaseWorkOrder
                    // and CompleteWorkOrderShipments.
                    default:

                        searchCustomerButton.IsEnabled = MaintenancePermission.ModifyPrivilege.Value;
                        workOrderCommentsTextBoxEditButton.IsEnabled = MaintenancePermission.ModifyPrivilege.Value;

                        completionsButton.IsEnabled = _workOrderPermissions.CompleteWorkOrderShipments.AccessPrivilege == true ? true : false;
                        adjustInventoryButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true ? true : false;
                        releaseWorkOrderButton.IsEnabled = _workOrderPermissions.ChangeWorkOrderStatus.AccessPrivilege == true ? true : false;
                        recalculateButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true ? true : false;
                        productionButton.IsEnabled = _workOrderPermissions.ChangeWorkOrderStatus.AccessPrivilege == true ? true : false;
                        closeWorkOrderButton.IsEnabled = _workOrderPermissions.ChangeWorkOrderStatus.AccessPrivilege == true ? true : false;
                        reopenButton.IsEnabled = _workOrderPermissions.ChangeWorkOrderStatus.AccessPrivilege == true ? true : false;
                        cancelButton.IsEnabled = _workOrderPermissions.ChangeWorkOrderStatus.AccessPrivilege == true ? true : false;
                        break;
                }
            }
            else
            {
                // With no order loaded, every status-driven button is switched off, including the
                // router buttons.
                searchRouterButton.IsEnabled = false;
                addRouterButton.IsEnabled = false;
                searchCustomerButton.IsEnabled = false;
                workOrderCommentsTextBoxEditButton.IsEnabled = false;
                completionsButton.IsEnabled = false;
                adjustInventoryButton.IsEnabled = false;
                releaseWorkOrderButton.IsEnabled = false;
                recalculateButton.IsEnabled = false;
                productionButton.IsEnabled = false;
                closeWorkOrderButton.IsEnabled = false;
                reopenButton.IsEnabled = false;
                cancelButton.IsEnabled = false;
            }
        }

        #endregion Button Change

        #region New Action

        /// <summary>
        /// Open The NEW WorkOrder Window
        /// </summary>
        protected override void CreateNew()
        {
            // Creating is refused while a list or control load is in progress, which is marked by
            // IsProcessing.
            if (IsProcessing)
            {
                return;
            }

            // The dialog returns the orders it created. A null or empty result leaves the list and
            // the current order untouched.
            List<WorkOrder> workOrderList = Lorrania.Client.UIManager.UIManager.ShowWorkOrderNewAdd(null, null);
            if ((workOrderList != null) && (workOrderList.Count > 0))
            {
                // The list's existing collection is reused so the new rows appear in place. If the
                // source is null or not an ObservableCollection, a fresh collection replaces it.
                ObservableCollection<WorkOrder> workOrders = workOrderListView.ItemsSource as ObservableCollection<WorkOrder>;
                if (workOrders == null)
                {
                    workOrders = new ObservableCollection<WorkOrder>();
                    workOrderListView.ItemsSource = workOrders;
                }

                int count = workOrderList.Count;
                for (int i = 0; i < count; i++)
                {
                    WorkOrder firstWorkOrder = workOrderList[i];
                    // Each created order is fetched again by id, so the list holds the stored
                    // record rather than the dialog's object.
                    WorkOrder workOrder = _workOrderManager.FindById(firstWorkOrder.Id);
                    // Only the first fetched order becomes current. For example, if the dialog
                    // returns three orders, all three are appended and the first one is opened.
                    if (i == 0)
                    {
                        WorkOrder = workOrder;
                    }

                    workOrders.Add(workOrder);
                }

                // OpenExist then loads the detail controls for the order made current above.
                if (WorkOrder != null)
                {
                    OpenExist(WorkOrder);
                }
            }
        }

        #endregion New Action

        #region Load Data

        /// <summary>
        /// Returns a freshly loaded copy of existData with its jobs and releases attached. It
        /// returns null when existData is not a WorkOrder, when the manager is missing, or when the
        /// id is not found.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase newWorkOrder = null;

            WorkOrder currentWorkOrder = existData as WorkOrder;

            if (currentWorkOrder != null && _workOrderManager != null)
            {
                //Reload Data From Database
                WorkOrder workOrder = _workOrderManager.FindById(currentWorkOrder.Id);

                if (workOrder != null)
                {
                    // Jobs and releases are attached before returning, so the later control
                    // loading finds non-null collections on the order.
                    LoadWorkOrderJobData(workOrder);
                    LoadWorkOrderReleaseData(workOrder);
                }

                newWorkOrder = workOrder;
            }

            if (newWorkOrder == null)
            {
                return null;
            }

            // Labor detail display is reset only when moving to a different order (or from none).
            // Reloading the same id keeps the flag, which LoadControlsDataForOpenExist copies back
            // into its check box.
            if (WorkOrder == null || WorkOrder.Id != newWorkOrder.Id)
            {
                _showAllLaborDetail = false;
            }

            // customerCode stays empty when the order has no Customer. Otherwise it is filled from
            // PartNumber.
            string workOrderPK = (newWorkOrder as WorkOrder).Id.ToString();
            string customerCode = string.Empty;
            if ((newWorkOrder as WorkOrder).Customer != null)
            {
                customerCode = (newWorkOrder as WorkOrder).PartNumber;
            }

            // A view log entry is written with the current user, the fixed code "501", the order
            // id and customerCode. The recent view window is then shown.
            ViewLog.CreateViewLog(UserContext.CurrentUser, "501", workOrderPK, customerCode);

            UIManager.UIManager.ShowWorkOrderRecentViewWindow();

            return newWorkOrder;
        }

        /// <summary>
        /// Load WorkOrderJob Data
        /// </summary>
        /// <param name="workOrder">workOrder</param>
        private void LoadWorkOrderJobData(WorkOrder workOrder)
        {
            // The job list is replaced only when the manager returns a list. A null result keeps
            // the order's existing list, and if that is null too, an empty collection is set, so
            // WorkOrderJobList is never null afterwards.
            List<WorkOrderJob> workOrderJobList = _workOrderJobManager.FindByWorkOrderId(workOrder.Id);
            if (workOrderJobList != null)
            {
                workOrder.WorkOrderJobList = new ObservableCollection<WorkOrderJob>(workOrderJobList);
            }

            if (workOrder.WorkOrderJobList == null)
            {
                workOrder.WorkOrderJobList = new ObservableCollection<WorkOrderJob>();
            }
        }

        /// <summary>
        /// Load WorkOrderRelease Data
        /// </summary>
        /// <param name="workOrder">workOrder</param>
        private void LoadWorkOrderReleaseData(WorkOrder workOrder)
        {
            // Releases are queried only once InitialReleaseDate is set. Otherwise the order keeps
            // what it came with, and a null list becomes empty, so the Where in
            // LoadControlsDataForOpenExist never meets a null list.
            if (workOrder.InitialReleaseDate != null)
            {
                List<WorkOrderRelease> workOrderReleaseList = _workOrderReleaseManager.FindByWorkOrderId(workOrder.Id);
                if (workOrderReleaseList != null)
                {
                    workOrder.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>(workOrderReleaseList);
                }
            }

            if (workOrder.WorkOrderReleaseList == null)
            {
                workOrder.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>();
            }
        }

        protected override void LoadMainListControlData()
        {
            // IsProcessing is held across clearing and refilling the list, so CreateNew and other
            // code checking the flag stay idle during the swap.
            IsProcessing = true;
            workOrderListView.ItemsSource = null;
            // The list stays empty when there are no criteria, no manager or no result. The search
            // is limited to the current user's division.
            if (_criteria != null && _workOrderManager != null)
            {
                List<WorkOrder> workOrderList = _workOrderManager.FindByCriteria(_criteria, UserContext.CurrentDivision.Id);
                if (workOrderList != null)
                {
                    workOrderListView.ItemsSource = new ObservableCollection<WorkOrder>(workOrderList);
                }
            }

            IsProcessing = false;

            base.LoadMainListControlData();
        }

        /// <summary>
        /// Builds a fresh GridView on every call with four fixed columns: work order, part number,
        /// due date and status. At most one extra column is added after them, chosen by the search
        /// type.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView newMainListView = new GridView();
            newMainListView.AllowsColumnReorder = true;
            newMainListView.Columns.Clear();

            int index = 0;
            GridViewColumn titleWorkOrderNoColumn = Setup.AddListViewTextColumn(
                ColumnMode.Normal,
                LorraniaGUILanguage.GetGUIText("Common", "WorkOrder"),
                TextAlignment.Center,
                "WorkOrderPK");

            newMainListView.Columns.Insert(index, titleWorkOrderNoColumn);
            ++index;

            GridViewColumn titlePartNoColumn = Setup.AddListViewTextColumn(
                ColumnMode.Normal,
                LorraniaGUILanguage.GetGUIText("Common", "PartNumber"), TextAlignment.Center,
                "PartNumber");

            newMainListView.Columns.Insert(index, titlePartNoColumn);
            ++index;

            GridViewColumn titleDueDateColumn = Setup.AddListViewDateColumn(
                ColumnMode.Normal,
                LorraniaGUILanguage.GetGUIText("Common", "DueDate"),
                TextAlignment.Center,
                "DueDate",
                TextAlignment.Center);

            newMainListView.Columns.Insert(index, titleDueDateColumn);
            ++index;

            GridViewColumn titleStatusColumn = Setup.AddListViewTextColumn(
                ColumnMode.Normal,
                LorraniaGUILanguage.GetGUIText("Common", "Status"),
                TextAlignment.Center,
                "WorkOrderStatus.Description");

            newMainListView.Columns.Insert(index, titleStatusColumn);
            ++index;

            // The extra column shows the field the search was based on. Search types not listed
            // here add nothing, leaving four columns.
            switch (_criteria.Search)
            {
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.ClosedDate:
                    //ClosedDate
                    GridViewColumn titleClosedDateColumn = Setup.AddListViewDateColumn(
                        ColumnMode.Normal,
                        LorraniaGUILanguage.GetGUIText("Common", "ClosedDate"),
                        TextAlignment.Center,
                        "ClosedDate");

                    newMainListView.Columns.Insert(index, titleClosedDateColumn);
                    ++index;
                    break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.ConfirmedDate:
                    //ConfirmedDate
                    GridViewColumn titleConfirmedDateColumn = Setup.AddListViewDateColumn(
                        ColumnMode.Normal,
                        LorraniaGUILanguage.GetGUIText("Common", "ConfirmedDate"),
                        TextAlignment.Center,
                        "ConfirmedDate");

                    newMainListView.Columns.Insert(index, titleConfirmedDateColumn);
                    ++index;
                    break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.CreatedDate:
                    //CreateDate
                    GridViewColumn titleCreateDateColumn = Setup.AddListViewDateColumn(
                        ColumnMode.Normal,
                        LorraniaGUILanguage.GetGUIText("Common", "CreateDate"),
                        TextAlignment.Center,
                        "CreateDate");

                    newMainListView.Columns.Insert(index, titleCreateDateColumn);
                    ++index;
                    break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.ExpeditorNumber:
                    //Expediter#
                    GridViewColumn titleExpeditorColumn = Setup.AddListViewTextColumn(
                        ColumnMode.Normal,
                        LorraniaGUILanguage.GetGUIText("Common", "Expeditor"),
                        TextAlignment.Center,
                        "ExpediterNumber");

                    newMainListView.Columns.Insert(index, titleExpeditorColumn);
                    ++index;
                    break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.InitialReleaseDate:
                    //InitialReleaseDate
                    GridViewColumn titleInitialReleaseDateColumn = Setup.AddListViewDateColumn(
                        ColumnMode.Normal,
                        LorraniaGUILanguage.GetGUIText("Common", "InitialReleaseDate"),
                        TextAlignment.Center,
                        "InitialReleaseDate");

                    newMainListView.Columns.Insert(index, titleInitialReleaseDateColumn);
                    ++index;
                    break;

                // This column binds to a nested path, so it shows blank for orders whose
                // WorkOrderTotal is null.
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.LastWorkedDate:
                    //LastWorkedDate
                    GridViewColumn titleLastWorkedDateColumn = Setup.AddListViewDateColumn(
                        ColumnMode.Normal,
                        LorraniaGUILanguage.GetGUIText("Common", "LastWorkedDate"),
                        TextAlignment.Center,
                        "WorkOrderTotal.LastWorkedDate");

                    newMainListView.Columns.Insert(index, titleLastWorkedDateColumn);
                    ++index;
                    break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.PartDescription:
                    //Description
                    GridViewColumn titlePartDescriptionColumn = Setup.AddListViewTextColumn(
                        ColumnMode.Normal,
                        LorraniaGUILanguage.GetGUIText("Common", "PartDescription"), TextAlignment.Center,
                        "Item.Description");

                    newMainListView.Columns.Insert(index, titlePartDescriptionColumn);
                    ++index;
                    break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.PlannedStartDate:
                    //PlannedStartDate
                    GridViewColumn titlePlannedStartDateColumn = Setup.AddListViewTextColumn(
                        ColumnMode.Normal,
                        LorraniaGUILanguage.GetGUIText("Common", "PlannedStartDate"), TextAlignment.Center,
                        "PlannedStartDate");

                    newMainListView.Columns.Insert(index, titlePlannedStartDateColumn);
                    ++index;
                    break;

                case WorkOrderDictionary.WorkOrderSearchTypeEnum.ReleaseDate:
                    GridViewColumn titleReleaseDateColumn = Setup.AddListViewTextColumn(
                        ColumnMode.Normal,
                        LorraniaGUILanguage.GetGUIText("Common", "ReleaseDate"), TextAlignment.Center,
                        "ReleasedDate");

                    newMainListView.Columns.Insert(index, titleReleaseDateColumn);
                    ++index;
                    break;

                case WorkOrderDictionary.WorkOrderSearchTypeEnum.ReleaseToMaufacturingDate:
                    GridViewColumn titleReleaseToMaufacturingDateColumn = Setup.AddListViewTextColumn(
                        ColumnMode.Normal,
                        LorraniaGUILanguage.GetGUIText("Common", "ReleaseToMaufacturingDate"),
                        TextAlignment.Center,
                        "ReleasedToManufacturingDate");

                    newMainListView.Columns.Insert(index, titleReleaseToMaufacturingDateColumn);
                    ++index;
                    break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.RouterNumber:
                    //Router#
                    GridViewColumn titleRouterColumn = Setup.AddListViewTextColumn(
                        ColumnMode.Normal,
                        LorraniaGUILanguage.GetGUIText("Common", "RouterNumber"), TextAlignment.Center,
                        "RouterFK");

                    newMainListView.Columns.Insert(index, titleRouterColumn);
                    ++index;
                    break;
            }

            // Assigning the new view replaces all columns at once instead of editing the old view
            // in place.
            workOrderListView.View = newMainListView;
        }

        /// <summary>
        /// Prepares every detail control for the current order. The list view is built lazily the
        /// first time it is needed.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            if (workOrderListView.View == null)
            {
                SetupMainListControl();
            }

            // If the current order is not among the list items, it is appended and the whole
            // source rebuilt. For example, a list of five orders without it becomes six, with it
            // last.
            var index = workOrderListView.Items.IndexOf(WorkOrder);
            if (index == -1)
            {
                ObservableCollection<WorkOrder> workOrders = workOrderListView.ItemsSource as ObservableCollection<WorkOrder>;
                var workOrderList = new List<WorkOrder>();

                if (workOrders != null)
                {
                    workOrderList = workOrders.ToList();
                }

                workOrderList.Add(WorkOrder);

                IsProcessing = true;

                // The source is cleared before the new collection is assigned, and IsProcessing is
                // held during both steps.
                workOrderListView.ItemsSource = null;
                workOrderListView.ItemsSource = new ObservableCollection<WorkOrder>(workOrderList);
                IsProcessing = false;
            }

            LoadWorkOrderJobDataGridData();

            LoadWorkOrderTreeData();

            // Picks the first release whose RouterFK equals the order's router id, or null when
            // none matches. This value drives the print button.
            _workOrderRelease = WorkOrder.WorkOrderReleaseList.Where(workOrderRelease1 => (workOrderRelease1.RouterFK == WorkOrder.Router.Id)).FirstOrDefault();

            // The check boxes are set under IsProcessing. Labor detail is restored from
            // _showAllLaborDetail, while BOM detail always starts unchecked.
            IsProcessing = true;
            showAllLaborDetailCheckBox.IsChecked = _showAllLaborDetail;

            showAllBomDetailCheckBox.IsChecked = false;
            IsProcessing = false;

            // The base load runs last, after the list, grids, tree and release are in place.
            base.LoadControlsDataForOpenExist();
        }

        /// <summary>
        /// Load JobLineDataGrid Data
        /// </summary>
        private void LoadWorkOrderJobDataGridData()
        {
            // The grid is given the order's own job collection, not a copy, and is left empty when
            // no order is loaded. The grid columns are set up after the source is assigned.
            IsProcessing = true;
            workOrderJobLinesDataGrid.ItemsSource = null;
            if (WorkOrder != null)
            {
                workOrderJobLinesDataGrid.ItemsSource = (WorkOrder.WorkOrderJobList);
            }

            SetupWorkOrderJobsDataGrid();
            IsProcessing = false;
        }
        #endregion Load Data

        #endregion Main Window/Controls Initialize
    }
}
