/*
 * Drives a dialog for releasing a work order. It reloads the order by id, attaches its release
 * rows (the stored rows, or newly generated rows when none are stored), shows them in an editable
 * grid, and on save writes the rows and releases the order. Initialize must run first because it
 * fetches the managers that GetData and SaveData use. The grid edits and the toolbar actions all
 * work on WorkOrder.WorkOrderReleaseList, and each action replaces that collection and rebuilds
 * the grid. The shared IsProcessing flag tells the cell-change handler to ignore changes the code
 * makes itself, and a snapshot of the loaded rows is kept to refill blank due dates and fabricate
 * quantities.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.Util;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Controls;
using System.Collections.Generic;
using Lorrania.Client.UIManager;

#endregion

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for ReleaseWorkOrder.xaml
    /// </summary>
    public partial class ReleaseWorkOrder : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Resolved in Initialize along with the other managers; SaveData returns false without
        /// saving while the activity log, release, assembly or work order manager is null.
        /// </summary>
        private IActivityLogManager _activityLogManager;

        private IItemManager _itemManager;
        private IRouterWorkCenterManager _routerWorkCenterManager;

        private IWorkOrderAssemblyManager _workOrderAssemblyManager;
        private IWorkOrderManager _workOrderManager;
        private IWorkOrderReleaseManager _workOrderReleaseManager;
        #region Private properties

        /// <summary>
        /// Typed view of the base class's WorkingData; reads yield null when the working data is
        /// not a WorkOrder, and the grid and save steps all go through this property.
        /// </summary>
        private WorkOrder WorkOrder
        {
            get { return WorkingData as WorkOrder; }

            set { WorkingData = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// With this constructor EditData stays null, so Initialize passes false to the base
        /// initialization.
        /// </summary>
        public ReleaseWorkOrder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// EditData is set here, so Initialize later passes true to the base initialization.
        /// </summary>
        public ReleaseWorkOrder(WorkOrder workOrder)
        {
            EditData = workOrder;

            InitializeComponent();
        }

        #endregion

        #region LorraniaMaintenanceContentControl Members

        /// <summary>
        /// Fetches each manager from the shared ManagerFactory before calling the base; GetData
        /// skips reloading when the work order manager is missing, and SaveData refuses to run when
        /// the managers it needs are missing.
        /// </summary>
        public override void Initialize()
        {
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();
            _workOrderAssemblyManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();
            _workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
            _workOrderReleaseManager = ManagerFactory.GetInstance().GetManager<IWorkOrderReleaseManager>();
            base.Initialize(EditData != null);
        }

        #endregion

        #region Basic actions define in LorraniaMaintenanceContentControl

        /// <summary>
        /// Method to get and set up working data.
        /// </summary>
        /// <param name="existData">exist object to get config from</param>
        /// <returns>The reloaded object when existData is not null, otherwise null</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Stays null when existData is not a WorkOrder, when the work order manager is
            // missing, or when FindById finds nothing for that Id; otherwise the result is
            // whatever FindById returns, not existData itself.
            BusinessEntityBase workingData = null;
           

            var existManufacturingType = existData as WorkOrder;
            if (existManufacturingType != null && _workOrderManager != null)
            {
                var newWorkOrder = _workOrderManager.FindById(existManufacturingType.Id);
                if (newWorkOrder != null)
                {
                    // Release rows are attached only to a found order;
                    // LoadWorkOrderReleasesDataGridData later binds the grid to the list built
                    // here.
                    CreateWorkOrderReleaseData(newWorkOrder);
                }
                workingData = newWorkOrder;
            }
            return workingData;
        }

        /// <summary>
        /// Fills workOrder.WorkOrderReleaseList and, as a side effect, replaces the snapshot in
        /// _originalWorkOrderReleaseList that CheckDateAndFab reads later.
        /// </summary>
        protected void CreateWorkOrderReleaseData( WorkOrder workOrder)
        {
            List<WorkOrderRelease> workOrderReleaseList = null;

            workOrderReleaseList = _workOrderReleaseManager.FindByWorkOrderId(workOrder.Id);
            // Stored rows take priority; only when none are stored (null or empty) are rows
            // generated from the work order and the current UserContext, and generated rows are
            // written only when SaveData runs.
            if (workOrderReleaseList == null || workOrderReleaseList.Count == 0)
            {
                workOrderReleaseList = WorkOrderParameter.CreateWorkOrderRelease( workOrder, UserContext);
            }
            // When generation also yields null, the order gets an empty collection and the method
            // returns before the snapshot is rebuilt, so any earlier snapshot stays in place.
            if (workOrderReleaseList == null)
            {
                workOrder.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>();
                return;
            }

            // Each snapshot entry is a separate WorkOrderRelease instance filled with CopyFrom, so
            // assigning new values to the live rows through the grid does not reassign these
            // entries.
            _originalWorkOrderReleaseList = new List<WorkOrderRelease>();
            int workOrderReleaseListCount = workOrderReleaseList.Count;
            for (int i = 0; i < workOrderReleaseListCount; i++)
            {
                var workOrderRelease = workOrderReleaseList[i];
                var originalWorkOrderRelease = new WorkOrderRelease();
                originalWorkOrderRelease.CopyFrom(workOrderRelease);
                _originalWorkOrderReleaseList.Add(originalWorkOrderRelease);
            }
                
            // An ObservableCollection lets the grid bound to it follow rows added to or removed
            // from the collection.
            workOrder.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>(workOrderReleaseList);
        }
        #region Open exist data actions

        /// <summary>
        /// Binds and builds the release grid, then lets the base class load its own controls.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            LoadWorkOrderReleasesDataGridData();
            base.LoadControlsDataForOpenExist();
        }

        #region WorkOrderReleasesDataGrid

        private void LoadWorkOrderReleasesDataGridData()
        {
            // IsProcessing stays true while the grid is rebound, so cell-change events raised
            // during loading are ignored by WorkOrderLorraniaDataGrid_CellValueChanged. Callers
            // that set the flag themselves clear it first, because this method clears it on exit.
            IsProcessing = true;

            // Clearing ItemsSource first makes the grid reset even when the same collection
            // instance is assigned again.
            workOrderReleasesDataGrid.ItemsSource = null;

            // Binds whatever collection is current; each button action replaces it with a new
            // ObservableCollection before calling this method.
            workOrderReleasesDataGrid.ItemsSource = WorkOrder.WorkOrderReleaseList;

            SetupWorkOrderReleasesDataGrid();

            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds every column from scratch on each load. Columns are inserted at a running
        /// index, so the order of the blocks below is the order on screen. Header texts also serve
        /// as column identifiers: the cell-change handler matches a column by comparing its header
        /// to the localized QuantityToFabricateShort and QuantityToPullShort texts, so changing
        /// those keys changes which edits trigger that logic.
        /// </summary>
        private void SetupWorkOrderReleasesDataGrid()
        {
            workOrderReleasesDataGrid.Columns.Clear();
            int columnIndex = 0;

            // 2
            var routernumberTextColumn = new LorraniaDataGridTextColumn
                                             {
                                                 Header =
                                                     new LorraniaDataGridColumnHeader(
                                                     LorraniaGUILanguage.GetGUIText("Common", "RouterNumberShort1")),
                                                 ColumnMode = ColumnMode.ReadOnly,
                                                 Binding = new Binding("Router1.RouterNumber"),
                                                 Width = DataGridLength.Auto
                                             };
            // This column reads RouterNumber through Router1, while the next column reads the same
            // field through Router under the parent router heading.
            workOrderReleasesDataGrid.Columns.Insert(columnIndex, routernumberTextColumn);
            columnIndex++;

            // 3
            var parentRouternumberTextColumn = new LorraniaDataGridTextColumn
                                             {
                                                 Header =
                                                     new LorraniaDataGridColumnHeader(
                                                     LorraniaGUILanguage.GetGUIText("Common", "ParentRouterNumberShort1")),
                                                 ColumnMode = ColumnMode.ReadOnly,
                                                 Binding = new Binding("Router.RouterNumber"),
                                                 Width = DataGridLength.Auto
                                             };
            workOrderReleasesDataGrid.Columns.Insert(columnIndex, parentRouternumberTextColumn);
            columnIndex++;

            //4
            var partNumberToFabricateTextColumn = new LorraniaDataGridTextColumn
                                                      {
                                                          Header =
                                                              new LorraniaDataGridColumnHeader(
                                                              LorraniaGUILanguage.GetGUIText("Common", "PartNumber")),
                                                          ColumnMode = ColumnMode.ReadOnly,
                                                          Binding = new Binding("Router1.PartNumber"),
                                                          Width = DataGridLength.Auto
                                                      };
            // Part number, and revision in the next block, also come from Router1, the same router
            // as the first column.
            workOrderReleasesDataGrid.Columns.Insert(columnIndex, partNumberToFabricateTextColumn);
            columnIndex++;

            // 5
            var revisionTextColumn = new LorraniaDataGridTextColumn
                                         {
                                             Header =
                                                 new LorraniaDataGridColumnHeader(
                                                 LorraniaGUILanguage.GetGUIText("Common", "Revision")),
                                             ColumnMode = ColumnMode.ReadOnly,
                                             Binding = new Binding("Router1.Revision"),
                                             Width = DataGridLength.Auto
                                         };
            workOrderReleasesDataGrid.Columns.Insert(columnIndex, revisionTextColumn);
            columnIndex++;

            //8
            var dueDateTextColumn = new LorraniaDataGridDateColumn
            {
                Header =
                    new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "DueDate")),
                ColumnMode = ColumnMode.Editable,
                Binding = new Binding("DueDate"),
                Width = DataGridLength.Auto
            };
            // Due date is editable in place; CheckDateAndFab refills a blanked value from the
            // snapshot before due dates are recalculated.
            workOrderReleasesDataGrid.Columns.Insert(columnIndex, dueDateTextColumn);
            columnIndex++;

            //9
            var qtyRequiredTextColumn = new LorraniaDataGridQuantityColumn
            {
                Header =
                    new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "QuantityRequiredShort")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("QuantityRequired"),
                Width = DataGridLength.Auto
            }; 
            // Quantity required is read-only and is the base from which the cell-change handler
            // derives suggested pull or fabricate quantities.
            workOrderReleasesDataGrid.Columns.Insert(columnIndex, qtyRequiredTextColumn);
            columnIndex++;

            //10
            var qtyToFabricateTextColumn = new LorraniaDataGridQuantityColumn
                                               {
                                                   Header =
                                                       new LorraniaDataGridColumnHeader(
                                                       LorraniaGUILanguage.GetGUIText("Common",
                                                                                 "QuantityToFabricateShort")),
                                                   ColumnMode = ColumnMode.Editable,
                                                   Binding = new Binding("QuantityToFabricate"),
                                                   Width = DataGridLength.Auto
                                               };
            // Editing this column makes the cell-change handler copy the value into hardware,
            // material and outside processing, and may set a suggested pull quantity.
            workOrderReleasesDataGrid.Columns.Insert(columnIndex, qtyToFabricateTextColumn);
            columnIndex++;

            //11
            var qtyToPullTextColumn = new LorraniaDataGridQuantityColumn
                                          {
                                              Header =
                                                  new LorraniaDataGridColumnHeader(
                                                  LorraniaGUILanguage.GetGUIText("Common", "QuantityToPullShort")),
                                              ColumnMode = ColumnMode.Editable,
                                              Binding = new Binding("QuantityToPull"),
                                              Width = DataGridLength.Auto
                                          };
            // Editing this column may make the cell-change handler set a suggested fabricate
            // quantity when none is set yet.
            workOrderReleasesDataGrid.Columns.Insert(columnIndex, qtyToPullTextColumn);
            columnIndex++;

            //12
            var qtyOnHandTextColumn = new LorraniaDataGridQuantityColumn
            {
                Header =
                    new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "QuantityOnHandShort")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("Item1.ItemInventory.QuantityOnHand"),
                Width = DataGridLength.Auto
            }; 
            // On-hand, demand and work-in-process values are read through Item1.ItemInventory and
            // are read-only.
            workOrderReleasesDataGrid.Columns.Insert(columnIndex, qtyOnHandTextColumn);
            columnIndex++;

            //13
            var qtyHardwareTextColumn = new LorraniaDataGridQuantityColumn
                                            {
                                                Header =
                                                    new LorraniaDataGridColumnHeader(
                                                    LorraniaGUILanguage.GetGUIText("Common", "QuantityHardware")),
                                                ColumnMode = ColumnMode.Editable,
                                                Binding = new Binding("QuantityHardware"),
                                                Width = DataGridLength.Auto
                                            };
            // Hardware, material and outside processing stay editable, so a user can change the
            // values the handler copies from the fabricate quantity.
            workOrderReleasesDataGrid.Columns.Insert(columnIndex, qtyHardwareTextColumn);
            columnIndex++;

            //14
            var qtyMaterialTextColumn = new LorraniaDataGridQuantityColumn
                                            {
                                                Header =
                                                    new LorraniaDataGridColumnHeader(
                                                    LorraniaGUILanguage.GetGUIText("Common", "QuantityMaterial")),
                                                ColumnMode = ColumnMode.Editable,
                                                Binding = new Binding("QuantityMaterial"),
                                                Width = DataGridLength.Auto
                                            };
            workOrderReleasesDataGrid.Columns.Insert(columnIndex, qtyMaterialTextColumn);
            columnIndex++;

            //15
            var qtyOutsideProcessingTextColumn = new LorraniaDataGridQuantityColumn
                                                     {
                                                         Header =
                                                             new LorraniaDataGridColumnHeader(
                                                             LorraniaGUILanguage.GetGUIText("Common",
                                                                                       "QuantityOutsideProcessing")),
                                                         ColumnMode = ColumnMode.Editable,
                                                         Binding = new Binding("QuantityOutsideProcessing"),
                                                         Width = DataGridLength.Auto
                                                     };
            workOrderReleasesDataGrid.Columns.Insert(columnIndex, qtyOutsideProcessingTextColumn);
            columnIndex++;

            //16
            var qtyDemandTextColumn = new LorraniaDataGridQuantityColumn
                                          {
                                              Header =
                                                  new LorraniaDataGridColumnHeader(
                                                  LorraniaGUILanguage.GetGUIText("Common", "QuantityDemandShort")),
                                              ColumnMode = ColumnMode.ReadOnly,
                                              Binding = new Binding("Item1.ItemInventory.QuantityDemand"),
                                              Width = DataGridLength.Auto
                                          };
            workOrderReleasesDataGrid.Columns.Insert(columnIndex, qtyDemandTextColumn);
            columnIndex++;

            //17
            var qtyWipTextColumn = new LorraniaDataGridQuantityColumn
                                       {
                                           Header =
                                               new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WIP")),
                                           ColumnMode = ColumnMode.ReadOnly,
                                           Binding = new Binding("Item1.ItemInventory.QuantityWorkInProcess"),
                                           Width = DataGridLength.Auto
                                       };
            workOrderReleasesDataGrid.Columns.Insert(columnIndex, qtyWipTextColumn);
            columnIndex++;

            //18
            var qtyComplatedTextColumn = new LorraniaDataGridQuantityColumn
                                         {
                                             Header =
                                                 new LorraniaDataGridColumnHeader(
                                                 LorraniaGUILanguage.GetGUIText("Common", "QuantityCompletedShort")),
                                             ColumnMode = ColumnMode.ReadOnly,
                                             Binding = new Binding("QuantityShipped"),
                                             Width = DataGridLength.Auto
                                         };
            // This column uses the completed-quantity header text and is bound to QuantityShipped.
            workOrderReleasesDataGrid.Columns.Insert(columnIndex, qtyComplatedTextColumn);
            columnIndex++;

            // Runs after all columns exist, so the stored user preferences are applied to the
            // columns just built.
            workOrderReleasesDataGrid.LoadUserPreferences();
        }

        #endregion

        #endregion

        #region Save data actions

        /// <summary>
        /// Stamps release times before saving. InitialReleaseDate is set only when it has no value
        /// and is kept afterwards, while ReleasedDate is overwritten with the local time on every
        /// save. IsChanged is then forced true regardless of what was edited.
        /// </summary>
        protected override void CorrectSaveData()
        {
            if (!WorkOrder.InitialReleaseDate.HasValue)
            {
                WorkOrder.InitialReleaseDate = DateTime.Now;
            }
            WorkOrder.ReleasedDate = DateTime.Now;
            // set up is changed
            WorkOrder.IsChanged = true;
        }
        /// <summary>
        /// Rows that pruning removed and that have a nonzero Id; SaveData deletes them inside its
        /// transaction and sets this field to null before and after the save.
        /// </summary>
        private List<WorkOrderRelease> _oldWorkOrderReleaseList; 
        /// <summary>
        /// Snapshot of the rows as first loaded by CreateWorkOrderReleaseData, read by
        /// CheckDateAndFab.
        /// </summary>
        private List<WorkOrderRelease> _originalWorkOrderReleaseList; 
        
        /// <summary>
        /// Returns false when a required manager is missing. Subtrees that fabricate nothing are
        /// pruned from a copy of the list before the transaction. Inside the transaction every
        /// remaining row is saved and pruned rows with a nonzero Id are deleted, and tran.Complete
        /// is reached only when all of these calls succeed. The collection is replaced and
        /// ReleaseWorkOrder is called only after that. The activity log is written in a separate
        /// try, so a failure there returns false even though the release data was already written.
        /// </summary>
        protected override bool SaveData()
        {
            if (_workOrderManager == null || _workOrderReleaseManager == null || _workOrderAssemblyManager == null || _activityLogManager == null)
            {
                return false;
            }

            try
            {
                _oldWorkOrderReleaseList = null;
                // ToList copies the row references into a new list, so pruning removes rows from
                // this list and leaves the bound collection as it was until the save succeeds.
                var workOrderReleaseList = WorkOrder.WorkOrderReleaseList.ToList();
                DeletePullWorkOrderAssembly(workOrderReleaseList);
                using (LorraniaTransaction tran = new LorraniaTransaction())
                {
                    var workOrderReleaseCount = workOrderReleaseList.Count;
                    for (int i = 0; i < workOrderReleaseCount ; i++)
                    {
                        var workOrderRelease = workOrderReleaseList[i];
                        // Every remaining row is flagged as changed and saved, whether or not it
                        // was edited.
                        workOrderRelease.IsChanged = true;
                        _workOrderReleaseManager.Save(workOrderRelease);
                    }
                    if (_oldWorkOrderReleaseList != null)
                    {
                        workOrderReleaseCount = _oldWorkOrderReleaseList.Count;
                        for (int i = 0; i < workOrderReleaseCount; i++)
                        {
                            var workOrderRelease = _oldWorkOrderReleaseList[i];
                            _workOrderReleaseManager.Delete(workOrderRelease);
                        }
                    }


                    tran.Complete();
                }
                // After the transaction the work order's collection holds only the rows that
                // survived pruning.
                WorkOrder.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>(workOrderReleaseList);
                _oldWorkOrderReleaseList = null;
                // Runs after the transaction block has been left, not inside it.
                _workOrderManager.ReleaseWorkOrder(WorkOrder.Id);
            }
            catch (Exception ex)
            {
                // On failure the exception text is shown, the busy state is cleared, the status
                // dialog is closed, and false is returned.
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                        "UnableSaveDataErrorDialogMessage",
                                                                        ex.ToString()));
                IsProcessing = false;
                StatusMessageBox.CloseDialog();
                return false;
            }

            try
            {
                // The activity log entry is created by LogActivity with a fixed code and empty
                // text fields, then linked to this work order by Id.
                var activityLog = LogActivity.CreatedBasicLog("041", string.Empty, string.Empty, string.Empty);
                activityLog.WorkOrderFK = WorkOrder.Id;
                _activityLogManager.Save(activityLog);
            }
            catch(Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                        "UnableSaveActivityLogErrorDialogMessage",
                                                                        ex.ToString()));
                IsProcessing = false;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Pruning starts from the base row, the first row with no ParentRouterFK; without such a
        /// row nothing is pruned. The base row's RouterFK must have a value, because .Value on a
        /// null Nullable throws. A null fabricate quantity on the base row counts as zero, which
        /// makes every row beneath it removable.
        /// </summary>
        private void DeletePullWorkOrderAssembly(List<WorkOrderRelease> workOrderReleaseList)
        {
            var baseWorkOrderRelease = workOrderReleaseList.Where(workOrderRelease1 => !workOrderRelease1.ParentRouterFK.HasValue).FirstOrDefault();
            if (baseWorkOrderRelease == null)
            {
                return;
            }
            int parentId = baseWorkOrderRelease.RouterFK.Value;
            decimal parentQuanittyToFabricate = new decimal(0);
            if (baseWorkOrderRelease.QuantityToFabricate != null)
            {
                parentQuanittyToFabricate = baseWorkOrderRelease.QuantityToFabricate.Value;
            }
            DeleteChildPullWorkOrderAssembly(parentId, parentQuanittyToFabricate, workOrderReleaseList);
        }

        /// <summary>
        /// Recursively walks the rows whose ParentRouterFK equals parentId. A child's own fabricate
        /// quantity is passed down only when its parent fabricates a nonzero amount, and otherwise
        /// zero is passed, so once a parent fabricates nothing its whole subtree is removed.
        /// Example: base 10, child A 0, and A's child B 5: B is removed because A passes 0, and A
        /// is kept. With base 0, A receives 0, so both B and A are removed.
        /// </summary>
        private void DeleteChildPullWorkOrderAssembly(int parentId, decimal parentQuanittyToFabricate, List<WorkOrderRelease> workOrderReleaseList)
        {
            // The children are cached with ToList before the loop because rows are removed from
            // workOrderReleaseList during the recursion.
            var listToCache = workOrderReleaseList.Where(
                    workOrderRelease1 =>
                    workOrderRelease1.ParentRouterFK == parentId && workOrderRelease1.ParentRouterFK != null).ToList();
            int listToCacheCount = listToCache.Count;

            // Walks the cached children from last to first; each child's subtree is handled by the
            // recursive call before the child itself is considered for removal.
            while (--listToCacheCount >= 0)
            {
                var workOrderRelease = listToCache[listToCacheCount];
                // The child's RouterFK becomes the parentId for its own children, so every child
                // row must have a RouterFK value.
                int itemId = workOrderRelease.RouterFK.Value;
                decimal quanittyToFabricate = new decimal(0);
                if (parentQuanittyToFabricate != new decimal(0))
                {
                    if (workOrderRelease.QuantityToFabricate != null)
                    {
                        quanittyToFabricate = workOrderRelease.QuantityToFabricate.Value;
                    }
                }
                DeleteChildPullWorkOrderAssembly(itemId, quanittyToFabricate, workOrderReleaseList);
                if (parentQuanittyToFabricate == new decimal(0))
                {
                    workOrderReleaseList.Remove(workOrderRelease);
                    // Rows with Id 0 are only dropped from the list; rows with a nonzero Id are
                    // also queued so SaveData deletes them.
                    if (workOrderRelease.Id != 0)
                    {
                        if (_oldWorkOrderReleaseList == null)
                        {
                            _oldWorkOrderReleaseList = new List<WorkOrderRelease>();
                        }
                        _oldWorkOrderReleaseList.Add(workOrderRelease);
                    }
                }
            }
        }
        #endregion

        #endregion

        #region Default event handlers

        /// <summary>
        /// Keeps a row's related quantities in step after the user edits the fabricate or pull
        /// cell. It returns at once while IsProcessing is set, which suppresses events raised by
        /// grid reloads, and any change events raised by the property writes below while the flag
        /// is set are ignored.
        /// </summary>
        private void WorkOrderLorraniaDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            //update cell value
            if (IsProcessing)
            {
                return;
            }

            var currentCell = workOrderReleasesDataGrid.CurrentCell;

            if (currentCell.Column == null || workOrderReleasesDataGrid.CurrentCell.Column.Header == null)
            {
                return;
            }

            // The edited row is taken from SelectedItem; if the selection is not a
            // WorkOrderRelease the handler ends without changes.
            var workOrderRelease = workOrderReleasesDataGrid.SelectedItem as WorkOrderRelease;
            if (workOrderRelease == null)
            {
                return;
            }

            //processing data
            IsProcessing = true;

            #region update neccessary data

            // The changed column arrives as the event's OriginalSource and is identified by
            // comparing its header text with the localized strings used in
            // SetupWorkOrderReleasesDataGrid.
            var changedColumn = e.OriginalSource as LorraniaDataGridBoundColumn;
            if (changedColumn != null)
            {
                var headerControl = changedColumn.Header as LorraniaDataGridColumnHeader;
                if (headerControl != null)
                {
                    if (headerControl.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "QuantityToFabricateShort"))
                    {
                        // Fabricate edit: when pull is still zero or null, the shortfall
                        // QuantityRequired minus QuantityToFabricate, clamped at zero, becomes the
                        // pull quantity. Example: required 10, fabricate 4 and pull 0 give pull 6;
                        // fabricate 12 gives -2, clamped to 0, and pull is left unchanged. A
                        // nonzero pull is never overwritten.
                        if (workOrderRelease.QuantityToFabricate != null)
                        {
                            var quantityToFabricate = workOrderRelease.QuantityToFabricate.Value;
                            if (workOrderRelease.QuantityRequired != null)
                            {
                                    decimal quantityToPull = new decimal(0);
                                    if (workOrderRelease.QuantityToPull != null)
                                    {
                                        quantityToPull = workOrderRelease.QuantityToPull.Value;
                                    }
                                    if (quantityToPull == new decimal(0))
                                    {

                                        decimal quantityToPulSugorrgestedll = workOrderRelease.QuantityRequired.Value - quantityToFabricate;
                                        if (quantityToPulSugorrgestedll < new decimal(0))
                                        {
                                            quantityToPulSugorrgestedll = new decimal(0);
                                        }
                                        if (quantityToPulSugorrgestedll != new decimal(0))
                                        {
                                            workOrderRelease.QuantityToPull = quantityToPulSugorrgestedll;
                                        }
                                    }
                            }
                            // Hardware, material and outside processing follow the fabricate
                            // quantity on every fabricate edit, even when QuantityRequired is
                            // null.
                            workOrderRelease.QuantityHardware = quantityToFabricate;
                            workOrderRelease.QuantityMaterial = quantityToFabricate;
                            workOrderRelease.QuantityOutsideProcessing = quantityToFabricate;
                            workOrderRelease.IsChanged = true;
                        }
                    }
                    else if(headerControl.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "QuantityToPullShort"))
                    {
                        // Pull edit mirrors the fabricate case: when fabricate is zero or null,
                        // QuantityRequired minus QuantityToPull, clamped at zero, becomes the
                        // fabricate quantity. Example: required 10 and pull 3 give fabricate 7,
                        // and hardware, material and outside processing become 7 too. Unlike the
                        // fabricate branch, those three are set only when a nonzero suggestion is
                        // written.
                        if (workOrderRelease.QuantityToPull != null)
                        {
                            var quantityToPull = workOrderRelease.QuantityToPull.Value;
                            if (workOrderRelease.QuantityRequired != null)
                            {
                                decimal quantityToFabricate = new decimal(0);
                                if (workOrderRelease.QuantityToFabricate != null)
                                {
                                    quantityToFabricate = workOrderRelease.QuantityToFabricate.Value;
                                }
                                if (quantityToFabricate == new decimal(0))
                                {
                                    decimal quantityToFabricateSugorrgested = workOrderRelease.QuantityRequired.Value - quantityToPull;
                                    if (quantityToFabricateSugorrgested < new decimal(0))
                                    {
                                        quantityToFabricateSugorrgested = new decimal(0);
                                    }
                                    if (quantityToFabricateSugorrgested != new decimal(0))
                                    {
                                        workOrderRelease.QuantityToFabricate = quantityToFabricateSugorrgested;
                                        workOrderRelease.QuantityHardware = quantityToFabricateSugorrgested;
                                        workOrderRelease.QuantityMaterial = quantityToFabricateSugorrgested;
                                        workOrderRelease.QuantityOutsideProcessing = quantityToFabricateSugorrgested;
                                    }
                                }
                            }
                            // The row is marked as changed whenever a pull value is present, even
                            // when no suggestion was applied.
                            workOrderRelease.IsChanged = true;
                        }
                    }
                }
            }

            #endregion

            IsProcessing = false;
        }

        /// <summary>
        /// CheckDateAndFab first refills blank due dates and fabricate quantities from the
        /// snapshot, so the recalculation receives those values. This and each button action below
        /// work on a list copy, replace the bound collection with a new ObservableCollection, and
        /// then rebind the grid.
        /// </summary>
        private void RecalculateSubcomponentDueDatesButton_Click(object sender, RoutedEventArgs e)
        {
            CheckDateAndFab();
            IsProcessing = true;
            var workOrderReleaseList = WorkOrder.WorkOrderReleaseList.ToList();
            WorkOrderParameter.RecalculateWorkOrderReleaseDueDates(workOrderReleaseList, WorkOrder, UserContext);
            WorkOrder.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>(workOrderReleaseList);

            // The flag is cleared before the reload because LoadWorkOrderReleasesDataGridData sets
            // and clears it itself.
            IsProcessing = false;

            LoadWorkOrderReleasesDataGridData();

            // The first row, or no row when the grid is empty, is selected while IsProcessing is
            // set, so the cell-change handler ignores any events this raises.
            IsProcessing = true;

            int selectedIndex = -1;
            if (workOrderReleasesDataGrid.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            workOrderReleasesDataGrid.SelectedIndex = selectedIndex;

            IsProcessing = false;
        }

        private void ManageFabQuantitiesForCommonPartsButton_Click(object sender, RoutedEventArgs e)
        {
            ManageFabQuantitiesForCommonParts();
        }

        /// <summary>
        /// Asks for confirmation first, and cancelling leaves the rows untouched. A cell still in
        /// edit mode is committed so the helper sees the typed value.
        /// </summary>
        private void ManageFabQuantitiesForCommonParts()
        {
            if (!UIManager.UIManager.ShowConfirmationMessageBox(
                    LorraniaGUILanguage.GetGUIText("ReleaseWorkOrder",
                                          "ManageFabQuantitiesForCommonPartsConfirmationDialogMessage")))
            {
                return;
            }

            IsProcessing = true;
            if (workOrderReleasesDataGrid.IsEditing)
            {
                workOrderReleasesDataGrid.CommitEdit();
            }
            // The list is built from the collection after the commit, so it includes the committed
            // edit.
            var workOrderReleaseList = WorkOrder.WorkOrderReleaseList.ToList();
            Util.WorkOrderReleaseUtil.ManageFabQuantitiesForCommonParts(workOrderReleaseList);
            WorkOrder.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>(workOrderReleaseList);

            IsProcessing = false;

            LoadWorkOrderReleasesDataGridData();

            IsProcessing = true;
            workOrderReleasesDataGrid.SelectedIndex = workOrderReleasesDataGrid.Items.Count > 0 ? 0 : -1;
            IsProcessing = false;
        }

        private void RecalculateQuantityToFabAndPullButton_Click(object sender, RoutedEventArgs e)
        {
            RecalculateQuantityToFabAndPull();
        }

        /// <summary>
        /// Follows the same confirm, commit, recompute and rebind sequence as
        /// ManageFabQuantitiesForCommonParts, with WorkOrderParameter recomputing the quantities
        /// over the full list.
        /// </summary>
        private void RecalculateQuantityToFabAndPull()
        {
           
            if (!UIManager.UIManager.ShowConfirmationMessageBox(
                    LorraniaGUILanguage.GetGUIText("ReleaseWorkOrder",
                                          "RecalculateQuantityToFabAndPullConfirmationDialogMessage")))
            {
                return;
            }

            IsProcessing = true;
            if (workOrderReleasesDataGrid.IsEditing)
            {
                workOrderReleasesDataGrid.CommitEdit();
            }
            var workOrderReleaseList = WorkOrder.WorkOrderReleaseList.ToList();
            WorkOrderParameter.RecalculateWorkOrderReleaseQuantityToFabAndPull(workOrderReleaseList);
            WorkOrder.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>(workOrderReleaseList);

            IsProcessing = false;

            LoadWorkOrderReleasesDataGridData();

            IsProcessing = true;

            int selectedIndex = -1;
            if (workOrderReleasesDataGrid.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            workOrderReleasesDataGrid.SelectedIndex = selectedIndex;

            IsProcessing = false;
        }

        private void ResetFabQuantitiesButton_Click(object sender, RoutedEventArgs e)
        {
            ResetFabQuantities();
        }

        /// <summary>
        /// Unlike the other actions, this builds a new release list from the work order, reconciles
        /// it with the current rows, resets its fabricate quantities and binds that new list, so
        /// the current row objects are replaced. No pending cell edit is committed first.
        /// </summary>
        private void ResetFabQuantities()
        {
            if (!UIManager.UIManager.ShowConfirmationMessageBox(
                    LorraniaGUILanguage.GetGUIText("ReleaseWorkOrder",
                                          "ResetFabQuantitiesConfirmationDialogMessage")))
            {
                return;
            }

            IsProcessing = true;

            var workOrderReleaseList = WorkOrder.WorkOrderReleaseList.ToList();
            var newworkOrderReleaseList = WorkOrderParameter.CreateWorkOrderRelease(WorkOrder, UserContext);
            WorkOrderParameter.ReconcileWorkReleaseList(newworkOrderReleaseList,
                                                        workOrderReleaseList);
            WorkOrderParameter.ResetWorkOrderReleaseFabQuantities(newworkOrderReleaseList,WorkOrder, UserContext);
            WorkOrder.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>(newworkOrderReleaseList);

            IsProcessing = false;

            LoadWorkOrderReleasesDataGridData();

            IsProcessing = true;

            int selectedIndex = -1;
            if (workOrderReleasesDataGrid.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            workOrderReleasesDataGrid.SelectedIndex = selectedIndex;

            IsProcessing = false;
        }

        private void PullAllButton_Click(object sender, RoutedEventArgs e)
        {
            PullAll();
        }

        /// <summary>
        /// Confirms, then hands the full row list to WorkOrderParameter.PullAllWorkOrderRelease and
        /// rebinds the grid with the result; no pending cell edit is committed first.
        /// </summary>
        private void PullAll()
        {
            if (!UIManager.UIManager.ShowConfirmationMessageBox(
                    LorraniaGUILanguage.GetGUIText("ReleaseWorkOrder",
                                          "PullAllConfirmationDialogMessage")))
            {
                return;
            }

            IsProcessing = true;

            var workOrderReleaseList = WorkOrder.WorkOrderReleaseList.ToList();
            WorkOrderParameter.PullAllWorkOrderRelease(workOrderReleaseList);
            WorkOrder.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>(workOrderReleaseList);

            IsProcessing = false;

            LoadWorkOrderReleasesDataGridData();

            IsProcessing = true;

            int selectedIndex = -1;
            if (workOrderReleasesDataGrid.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            workOrderReleasesDataGrid.SelectedIndex = selectedIndex;

            IsProcessing = false;
        }

        /// <summary>
        /// Restores a blank DueDate or QuantityToFabricate on each current row from the matching
        /// snapshot row and leaves values that are set untouched.
        /// </summary>
        private void CheckDateAndFab()
        {
            IsProcessing = true;
            int count = WorkOrder.WorkOrderReleaseList.Count;

            for (int i = 0; i < count; i++)
            {
                var workOrderRelease = WorkOrder.WorkOrderReleaseList[i];
                int index = -1;

                // The snapshot position is found with List.IndexOf, so the match depends on how
                // WorkOrderRelease defines equality, because the snapshot entries are separate
                // instances created with CopyFrom.
                index = _originalWorkOrderReleaseList.IndexOf(workOrderRelease);
                if (!workOrderRelease.DueDate.HasValue)
                {
                    workOrderRelease.DueDate = _originalWorkOrderReleaseList[index].DueDate;
                
                }
                if (!workOrderRelease.QuantityToFabricate.HasValue)
                {

                    workOrderRelease.QuantityToFabricate = _originalWorkOrderReleaseList[index].QuantityToFabricate;
                }
            }
            IsProcessing = false;
        }
        #endregion
    }
}
