/*
 * Shows one work order program in a maintenance dialog and lets the user edit its fields and its
 * two child lists: the work orders placed on the program and the work order collections recorded
 * against it. Initialize fetches four managers from ManagerFactory. Data loading then fills the
 * status combo box for every program, and the machine combo box and both grids only when an
 * existing program is opened. The edit, add and delete handlers write child rows through their
 * managers as the user acts, then patch the shared ObservableCollections so the grids refresh in
 * place. The _editWOPWO flag links those handlers to StartClose, which hands the program back to
 * the caller when its work orders changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.WorkOrders.UIManager;
using Lorrania.Persistence;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interação lógica para WorkOrderProgramWindow.xaml
    /// </summary>
    public partial class WorkOrderProgramWindow : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Each manager stays null until Initialize runs; several methods below check for null and
        /// skip their save, delete or lookup when a manager is missing.
        /// </summary>
        private IItemManager _itemManager;
        private IWorkOrderProgramManager _workOrderProgramManager;
        private IWorkOrderProgramWorkOrderManager _workOrderProgramWorkOrderManager;
        private IWorkOrderCollectionManager _workOrderCollectionManager;
        /// <summary>
        /// Set whenever the program's work orders are edited, added or deleted; StartClose reads it
        /// to decide whether the program goes back as ReturnData.
        /// </summary>
        private bool _editWOPWO;

        /// <summary>
        /// Typed view over the base class's WorkingData. The as-cast yields null when WorkingData
        /// holds another type, which is why the grid loader tests for null.
        /// </summary>
        public WorkOrderProgram WorkOrderProgram
        {
            get
            {
                return WorkingData as WorkOrderProgram;
            }

            set
            {
                WorkingData = value;
            }
        }

        /// <summary>
        /// EditData is assigned before InitializeComponent, so the program to open is already in
        /// place when the XAML-created controls exist.
        /// </summary>
        public WorkOrderProgramWindow(WorkOrderProgram workOrderProgram)
        {
            EditData = workOrderProgram;

            InitializeComponent();
        }

        /// <summary>
        /// Leaves EditData unassigned; GetData then returns null unless the base supplies an
        /// entity, and only the code paths that test WorkOrderProgram for null are guarded against
        /// that.
        /// </summary>
        public WorkOrderProgramWindow()
        {
            InitializeComponent();
        }

        #region IDetailNew Members
        /// <summary>
        /// Managers are fetched before base.Initialize, so any base step that leads to the
        /// overridden load methods below finds them set.
        /// </summary>
        public override void Initialize()
        {
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _workOrderProgramManager = ManagerFactory.GetInstance().GetManager<IWorkOrderProgramManager>();
            _workOrderProgramWorkOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderProgramWorkOrderManager>();
            _workOrderCollectionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCollectionManager>();
            base.Initialize();
        }

        /// <summary>
        /// Each action compiles one named manager function: FindById on the program manager and
        /// FindByWorkOrderProgramId on the work-order and collection managers. These names match
        /// the lookups that GetData and the two grid loaders call later.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            return new List<Action> {
                new Action(() =>  _workOrderProgramManager.CompileFunction("FindById")),
                new Action(() =>  _workOrderProgramWorkOrderManager.CompileFunction("FindByWorkOrderProgramId")),
                new Action(() =>  _workOrderCollectionManager.CompileFunction("FindByWorkOrderProgramId"))
            };
        }

        /// <summary>
        /// Runs for every program, new or existing, so the status combo box is filled before any
        /// binding needs its items; the machine combo box and grids are left to
        /// LoadControlsDataForOpenExist.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadWorkOrderNestStatusComboBox();
            base.LoadControlsData();
        }

        /// <summary>
        /// Fills the machine combo box and rebuilds its columns while IsProcessing is set, so
        /// MachineComboBox_SelectionChanged ignores the selection changes that loading triggers.
        /// </summary>
        private void LoadMachineComboBoxData()
        {
            IsProcessing = true; // to prevent event SelectionChanged
            // When the program already has a machine, the list is narrowed to machines in that
            // machine's work center. For example, a current machine with WorkCenterFK 7 offers
            // only machines whose WorkCenterFK is 7; with no machine, every machine of the current
            // division is offered.
            if (WorkOrderProgram.Machine != null)
            {
                List<Machine> machineList = CachedData.MachineFromCurrentDivisionList
                                            .Where(machine1 => machine1.WorkCenterFK == WorkOrderProgram.Machine.WorkCenterFK)
                                            .ToList();
                GenericUtil<Machine>.LoadComboBoxCachedData(new System.Collections.ObjectModel.ObservableCollection<Machine>(machineList), machineComboBox);
            }
            else
            {
                GenericUtil<Machine>.LoadComboBoxCachedData(CachedData.MachineFromCurrentDivisionList, machineComboBox);
            }
            // Columns are built after the items are loaded and before IsProcessing is cleared,
            // both for a narrowed list and a full one.
            SetupMachineComboBoxData();
            IsProcessing = false;
        }

        /// <summary>
        /// Builds the drop-down grid of the machine combo box. The list is sorted by
        /// MachineDescription, the same text shown in the closed box. The columns are work center,
        /// machine number, description, type, status and site, in that order.
        /// </summary>
        private void SetupMachineComboBoxData()
        {
            machineComboBox.Items.SortDescriptions.Add(new SortDescription("MachineDescription", ListSortDirection.Ascending));
            machineComboBox.DisplayMemberPath = "MachineDescription";
            // Clearing first makes the rebuild start from an empty column set, so the inserts
            // below land at positions 0 through 5.
            machineComboBox.Columns.Clear();
            // i is the next insert position and goes up by one after each column, so the insert
            // order is the display order.
            int i = 0;
            LorraniaDataGridTextColumn workCenterDescriptionColumn = new LorraniaDataGridTextColumn();
            workCenterDescriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
            workCenterDescriptionColumn.ColumnMode = ColumnMode.SearchIgnore;
            workCenterDescriptionColumn.Binding = new System.Windows.Data.Binding("WorkCenter.Description");
            workCenterDescriptionColumn.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(i, workCenterDescriptionColumn);
            i++;
            LorraniaDataGridTextColumn machineNumberColumn = new LorraniaDataGridTextColumn();
            machineNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MachineNumberShort"));
            machineNumberColumn.ColumnMode = ColumnMode.SearchIgnore;
            machineNumberColumn.Binding = new System.Windows.Data.Binding("MachineNumber");
            machineNumberColumn.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(i, machineNumberColumn);
            i++;
            LorraniaDataGridTextColumn machineDescriptionColumn = new LorraniaDataGridTextColumn();
            machineDescriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            machineDescriptionColumn.ColumnMode = ColumnMode.SearchIgnore;
            machineDescriptionColumn.Binding = new System.Windows.Data.Binding("MachineDescription");
            machineDescriptionColumn.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(i, machineDescriptionColumn);
            i++;
            LorraniaDataGridTextColumn machineTypeDescriptionColumn = new LorraniaDataGridTextColumn();
            machineTypeDescriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Type"));
            machineTypeDescriptionColumn.ColumnMode = ColumnMode.SearchIgnore;
            machineTypeDescriptionColumn.Binding = new System.Windows.Data.Binding("MachineType.Description");
            machineTypeDescriptionColumn.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(i, machineTypeDescriptionColumn);
            i++;
            LorraniaDataGridTextColumn machineStatusDescriptionColumn = new LorraniaDataGridTextColumn();
            machineStatusDescriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            machineStatusDescriptionColumn.ColumnMode = ColumnMode.SearchIgnore;
            machineStatusDescriptionColumn.Binding = new System.Windows.Data.Binding("MachineStatus.Description");
            machineStatusDescriptionColumn.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(i, machineStatusDescriptionColumn);
            i++;
            LorraniaDataGridTextColumn siteDescriptionColumn = new LorraniaDataGridTextColumn();
            siteDescriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Site"));
            siteDescriptionColumn.ColumnMode = ColumnMode.SearchIgnore;
            siteDescriptionColumn.Binding = new System.Windows.Data.Binding("Site.Description");
            siteDescriptionColumn.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(i, siteDescriptionColumn);
            i++;
        }

        /// <summary>
        /// Loads the nest status choices from cached data into the inner ComboBox of the wrapper
        /// control, shows each item's Description and sorts by it.
        /// </summary>
        private void LoadWorkOrderNestStatusComboBox()
        {
            IsProcessing = true; // to prevent event SelectionChanged
            GenericUtil<WorkOrderNestStatus>.LoadComboBoxCachedData(
                CachedData.WorkOrderNestStatusList, workOrderNestStatusComboBox.ComboBox);
            workOrderNestStatusComboBox.DisplayMemberPath = "Description";
            workOrderNestStatusComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            IsProcessing = false;
        }

        /// <summary>
        /// Reloads the program's work orders from the manager and stores the new
        /// ObservableCollection both on WorkOrderProgram.WorkOrderProgramWorkOrderList and as the
        /// grid's ItemsSource. Because the program and the grid share one collection, removing or
        /// replacing an entry on the program updates the grid directly.
        /// </summary>
        private void LoadWorkOrderProgramWorkOrdersDataGrid()
        {
            IsProcessing = true; // to prevent event SelectionChanged
            // Detaching the old source first leaves the grid empty, not stale, when
            // WorkOrderProgram is null; it also makes the grid pick up the new collection on
            // reassignment.
            workOrderProgramWorkOrdersDataGrid.ItemsSource = null;
            if (WorkOrderProgram != null)
            {
                List<WorkOrderProgramWorkOrder> workOrderProgramWorkOrderList = _workOrderProgramWorkOrderManager.FindByWorkOrderProgramId(WorkOrderProgram.Id);
                // The program's previous list is replaced, not merged, so any unsaved entries held
                // only in memory are dropped on reload.
                WorkOrderProgram.WorkOrderProgramWorkOrderList = new System.Collections.ObjectModel.ObservableCollection<WorkOrderProgramWorkOrder>(workOrderProgramWorkOrderList);
                workOrderProgramWorkOrdersDataGrid.ItemsSource = WorkOrderProgram.WorkOrderProgramWorkOrderList;
            }
            SetupWorkOrderProgramWorkOrdersDataGrid();
            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the work-order grid columns in display order (work order number, part number,
        /// part quantity, estimated and actual hours, produced and scrap quantities, then material
        /// required, issued and scrapped), and after that restores the user's saved grid
        /// preferences.
        /// </summary>
        private void SetupWorkOrderProgramWorkOrdersDataGrid()
        {
            workOrderProgramWorkOrdersDataGrid.Columns.Clear();
            int i = 0;
            LorraniaDataGridTextColumn workOrderNumberColumn = new LorraniaDataGridTextColumn();
            workOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort"));
            workOrderNumberColumn.ColumnMode = ColumnMode.SearchIgnore;
            workOrderNumberColumn.Binding = new System.Windows.Data.Binding("WorkOrderNumber");
            workOrderNumberColumn.Width = DataGridLength.Auto;
            workOrderProgramWorkOrdersDataGrid.Columns.Insert(i, workOrderNumberColumn);
            i++;
            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
            partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberColumn.ColumnMode = ColumnMode.SearchIgnore;
            partNumberColumn.Binding = new System.Windows.Data.Binding("PartNumber");
            partNumberColumn.Width = DataGridLength.Auto;
            workOrderProgramWorkOrdersDataGrid.Columns.Insert(i, partNumberColumn);
            i++;
            LorraniaDataGridQuantityColumn partQuantityColumn = new LorraniaDataGridQuantityColumn();
            partQuantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderNestMain", "PartQuantityColumn"));
            partQuantityColumn.ColumnMode = ColumnMode.SearchIgnore;
            partQuantityColumn.Binding = new System.Windows.Data.Binding("PartQuantity");
            partQuantityColumn.Width = DataGridLength.Auto;
            workOrderProgramWorkOrdersDataGrid.Columns.Insert(i, partQuantityColumn);
            i++;
            LorraniaDataGridDecimalColumn estimatedHoursStatusColumn = new LorraniaDataGridDecimalColumn();
            estimatedHoursStatusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EstimatedHours"));
            estimatedHoursStatusColumn.ColumnMode = ColumnMode.SearchIgnore;
            estimatedHoursStatusColumn.Binding = new System.Windows.Data.Binding("EstimatedHours");
            estimatedHoursStatusColumn.Width = DataGridLength.Auto;
            workOrderProgramWorkOrdersDataGrid.Columns.Insert(i, estimatedHoursStatusColumn);
            i++;
            LorraniaDataGridDecimalColumn actualHoursStatusColumn = new LorraniaDataGridDecimalColumn();
            actualHoursStatusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActualHours"));
            actualHoursStatusColumn.ColumnMode = ColumnMode.SearchIgnore;
            actualHoursStatusColumn.Binding = new System.Windows.Data.Binding("ActualHours");
            actualHoursStatusColumn.Width = DataGridLength.Auto;
            workOrderProgramWorkOrdersDataGrid.Columns.Insert(i, actualHoursStatusColumn);
            i++;
            LorraniaDataGridQuantityColumn actualPartQuantityProducedColumn = new LorraniaDataGridQuantityColumn();
            actualPartQuantityProducedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderNestMain", "ActualPartQuantityProducedColumn"));
            actualPartQuantityProducedColumn.ColumnMode = ColumnMode.SearchIgnore;
            actualPartQuantityProducedColumn.Binding = new System.Windows.Data.Binding("ActualPartQuantityProduced");
            actualPartQuantityProducedColumn.Width = DataGridLength.Auto;
            workOrderProgramWorkOrdersDataGrid.Columns.Insert(i, actualPartQuantityProducedColumn);
            i++;
            LorraniaDataGridQuantityColumn actualPartQuantityScrapColumn = new LorraniaDataGridQuantityColumn();
            actualPartQuantityScrapColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderNestMain", "ActualPartQuantityScrapColumn"));
            actualPartQuantityScrapColumn.ColumnMode = ColumnMode.SearchIgnore;
            actualPartQuantityScrapColumn.Binding = new System.Windows.Data.Binding("ActualPartQuantityScrap");
            actualPartQuantityScrapColumn.Width = DataGridLength.Auto;
            workOrderProgramWorkOrdersDataGrid.Columns.Insert(i, actualPartQuantityScrapColumn);
            i++;
            LorraniaDataGridQuantityColumn materialQuantityRequiredColumn = new LorraniaDataGridQuantityColumn();
            materialQuantityRequiredColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderNestMain", "MaterialQuantityRequiredColumn"));
            materialQuantityRequiredColumn.ColumnMode = ColumnMode.SearchIgnore;
            materialQuantityRequiredColumn.Binding = new System.Windows.Data.Binding("MaterialQuantityRequired");
            materialQuantityRequiredColumn.Width = DataGridLength.Auto;
            workOrderProgramWorkOrdersDataGrid.Columns.Insert(i, materialQuantityRequiredColumn);
            i++;
            LorraniaDataGridQuantityColumn materialQuantityIssuedColumn = new LorraniaDataGridQuantityColumn();
            materialQuantityIssuedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderNestMain", "MaterialQuantityIssuedColumn"));
            materialQuantityIssuedColumn.ColumnMode = ColumnMode.SearchIgnore;
            materialQuantityIssuedColumn.Binding = new System.Windows.Data.Binding("MaterialQuantityIssued");
            materialQuantityIssuedColumn.Width = DataGridLength.Auto;
            workOrderProgramWorkOrdersDataGrid.Columns.Insert(i, materialQuantityIssuedColumn);
            i++;
            LorraniaDataGridQuantityColumn materialQuantityScrappedColumn = new LorraniaDataGridQuantityColumn();
            materialQuantityScrappedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderNestMain", "MaterialQuantityScrappedColumn"));
            materialQuantityScrappedColumn.ColumnMode = ColumnMode.SearchIgnore;
            materialQuantityScrappedColumn.Binding = new System.Windows.Data.Binding("MaterialQuantityScrapped");
            materialQuantityScrappedColumn.Width = DataGridLength.Auto;
            workOrderProgramWorkOrdersDataGrid.Columns.Insert(i, materialQuantityScrappedColumn);
            i++;
            // Buttons are set up and preferences loaded only after all columns exist, so saved
            // preferences can apply to the full column set.
            workOrderProgramWorkOrdersDataGrid.ShowButtons(true, true, true);
            workOrderProgramWorkOrdersDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Loads the collections for the program into a new ObservableCollection that is used only
        /// as the grid's ItemsSource; unlike the work-order list it is not stored on the program.
        /// EditWorkOrderCollection and DeleteWorkOrderCollection cast ItemsSource back to that
        /// collection.
        /// </summary>
        private void LoadWorkOrderCollectionsDataGridData()
        {
            IsProcessing = true; // to prevent event SelectionChanged
            workOrderCollectionsDataGrid.ItemsSource = null;
            // Needs both a program and a collection manager; otherwise the grid stays empty but
            // still gets its columns.
            if (WorkOrderProgram != null && _workOrderCollectionManager != null)
            {
                List<WorkOrderCollection> workOrderCollectionList = _workOrderCollectionManager.FindByWorkOrderProgramId(WorkOrderProgram.Id);
                // A null result from the lookup leaves ItemsSource null, not an empty collection.
                if (workOrderCollectionList != null)
                {
                    workOrderCollectionsDataGrid.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<WorkOrderCollection>(workOrderCollectionList);
                }
            }
            SetupWorkOrderCollectionsDataGrid();
            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the collections grid columns in display order: nest number, work order number,
        /// employee, part number, quantity to fabricate, estimated run time, multiple percent, time
        /// on, time off, quantity, scrapped and total hours.
        /// </summary>
        private void SetupWorkOrderCollectionsDataGrid()
        {
            workOrderCollectionsDataGrid.Columns.Clear();
            int i = 0;
            LorraniaDataGridTextColumn workOrderNestNumberColumn = new LorraniaDataGridTextColumn();
            workOrderNestNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNestNumberShort"));
            workOrderNestNumberColumn.ColumnMode = ColumnMode.SearchIgnore;
            workOrderNestNumberColumn.Binding = new System.Windows.Data.Binding("WorkOrderNestNumber");
            workOrderNestNumberColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(i, workOrderNestNumberColumn);
            i++;
            LorraniaDataGridTextColumn workOrderNumberColumn = new LorraniaDataGridTextColumn();
            workOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort"));
            workOrderNumberColumn.ColumnMode = ColumnMode.SearchIgnore;
            workOrderNumberColumn.Binding = new System.Windows.Data.Binding("WorkOrderNumber");
            workOrderNumberColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(i, workOrderNumberColumn);
            i++;
            LorraniaDataGridTextColumn userFullNameColumn = new LorraniaDataGridTextColumn();
            userFullNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Employee"));
            userFullNameColumn.ColumnMode = ColumnMode.SearchIgnore;
            userFullNameColumn.Binding = new System.Windows.Data.Binding("User.FullName");
            userFullNameColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(i, userFullNameColumn);
            i++;
            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
            partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberColumn.ColumnMode = ColumnMode.SearchIgnore;
            partNumberColumn.Binding = new System.Windows.Data.Binding("Item.PartNumber");
            partNumberColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(i, partNumberColumn);
            i++;
            LorraniaDataGridQuantityColumn quantityToFabricateColumn = new LorraniaDataGridQuantityColumn();
            quantityToFabricateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToFabricateShort"));
            quantityToFabricateColumn.ColumnMode = ColumnMode.SearchIgnore;
            quantityToFabricateColumn.Binding = new System.Windows.Data.Binding("QuantityToFabricate");
            quantityToFabricateColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(i, quantityToFabricateColumn);
            i++;
            LorraniaDataGridCommonDecimalColumn estimatedRunTimeColumn = new LorraniaDataGridCommonDecimalColumn();
            estimatedRunTimeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EstimatedHoursShort"));
            estimatedRunTimeColumn.ColumnMode = ColumnMode.SearchIgnore;
            estimatedRunTimeColumn.Binding = new System.Windows.Data.Binding("EstimatedRunTime");
            estimatedRunTimeColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(i, estimatedRunTimeColumn);
            i++;
            LorraniaDataGridPercentColumn multiplePercentColumn = new LorraniaDataGridPercentColumn();
            multiplePercentColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MultiplePercent"));
            multiplePercentColumn.ColumnMode = ColumnMode.SearchIgnore;
            multiplePercentColumn.Binding = new System.Windows.Data.Binding("MultiplePercent");
            multiplePercentColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(i, multiplePercentColumn);
            i++;
            LorraniaDataGridTextColumn timeOnColumn = new LorraniaDataGridTextColumn();
            timeOnColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TimeOn"));
            timeOnColumn.ColumnMode = ColumnMode.SearchIgnore;
            timeOnColumn.Binding = new System.Windows.Data.Binding("TimeOn");
            timeOnColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(i, timeOnColumn);
            i++;
            LorraniaDataGridTextColumn timeOffColumn = new LorraniaDataGridTextColumn();
            timeOffColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TimeOff"));
            timeOffColumn.ColumnMode = ColumnMode.SearchIgnore;
            timeOffColumn.Binding = new System.Windows.Data.Binding("TimeOff");
            timeOffColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(i, timeOffColumn);
            i++;
            LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.SearchIgnore;
            quantityColumn.Binding = new System.Windows.Data.Binding("Quantity");
            quantityColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(i, quantityColumn);
            i++;
            LorraniaDataGridDecimalColumn scrappedColumn = new LorraniaDataGridDecimalColumn();
            scrappedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Scrapped"));
            scrappedColumn.ColumnMode = ColumnMode.SearchIgnore;
            scrappedColumn.Binding = new System.Windows.Data.Binding("Scrapped");
            scrappedColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(i, scrappedColumn);
            i++;
            LorraniaDataGridDecimalColumn totalHoursColumn = new LorraniaDataGridDecimalColumn();
            totalHoursColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalHours"));
            totalHoursColumn.ColumnMode = ColumnMode.SearchIgnore;
            // OneWay binding: the grid shows TotalHours but never writes a value back to that
            // property.
            totalHoursColumn.Binding = new System.Windows.Data.Binding("TotalHours") { Mode = System.Windows.Data.BindingMode.OneWay };
            totalHoursColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(i, totalHoursColumn);
            i++;
            // The first flag is false here but true on the work-order grid, and this dialog has
            // handlers for edit and delete on collections but none for add.
            workOrderCollectionsDataGrid.ShowButtons(false, true, true);
            workOrderCollectionsDataGrid.LoadUserPreferences();
        }

        #endregion

        /// <summary>
        /// Loads the parts that need a stored program: the machine list filtered by its current
        /// machine, and the two child grids looked up by its Id.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            LoadMachineComboBoxData();
            LoadWorkOrderProgramWorkOrdersDataGrid();
            LoadWorkOrderCollectionsDataGridData();
            base.LoadControlsDataForOpenExist();
        }

        #region Control method
        /// <summary>
        /// Each path names a property of the program being edited; Item.PartNumber, Item.StockWidth
        /// and Item.StockLength reach through the program's Item. The machine and status combo
        /// boxes bind SelectedItem, so the chosen object itself, not a key, is written to Machine
        /// and WorkOrderNestStatus.
        /// </summary>
        protected override void SetBinding()
        {
            actualHoursTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ActualHours");
            commenetsTextBox.SetBinding(TextBox.TextProperty, "Comment");
            droppedCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Dropped");
            estimatedHoursTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "EstimatedHours");
            machineComboBox.SetBinding(LorraniaMultiColumnComboBox.SelectedItemProperty, "Machine");
            partNumberTextBox.SetBinding(TextBox.TextProperty, "Item.PartNumber");
            programNameTextBox.SetBinding(TextBox.TextProperty, "ProgramName");
            quantityIssuedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityIssued");
            quantityRequiredTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityRequired");
            repeatQtyTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "RepeatQty");
            sheetNameTextBox.SetBinding(TextBox.TextProperty, "SheetName");
            taskNameTextBox.SetBinding(TextBox.TextProperty, "TaskName");
            stockWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Item.StockWidth");
            stockLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Item.StockLength");
            // The binding goes on the wrapper's inner ComboBox, the same control
            // LoadWorkOrderNestStatusComboBox filled with items.
            workOrderNestStatusComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "WorkOrderNestStatus");
        }

        /// <summary>
        /// With a program manager available, the program is read again by Id, so the dialog works
        /// on the stored state rather than the caller's instance. Without a manager, EditData is
        /// returned as given. A null or non-program existData gives null.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase businessEntityBase = null;
            if (_workOrderProgramManager != null)
            {
                WorkOrderProgram workOrderProgram = existData as WorkOrderProgram;
                if (workOrderProgram != null)
                {
                    businessEntityBase = _workOrderProgramManager.FindById(workOrderProgram.Id);
                }
            }
            else
            {
                businessEntityBase = EditData;
            }
            return businessEntityBase;
        }

        /// <summary>
        /// A program whose Dropped is null is opened as false, so the check box bound to Dropped
        /// receives a definite value.
        /// </summary>
        protected override void CorrectOpenData()
        {
            if (!WorkOrderProgram.Dropped.HasValue)
            {
                WorkOrderProgram.Dropped = false;
            }
        }

        /// <summary>
        /// Only clears IsEdit and reports success. The child rows are already written by their own
        /// managers when the user edits or deletes them, so nothing more is persisted at this
        /// point.
        /// </summary>
        protected override bool SaveData()
        {
            IsEdit = false;
            return true;
        }

        /// <summary>
        /// Keeps MachineName in step with the selected machine: it gets the machine's
        /// MachineDescription, or an empty string when the selection is cleared. Loading code sets
        /// IsProcessing so that filling the list does not overwrite the stored name.
        /// </summary>
        private void MachineComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }
            Machine machine = machineComboBox.SelectedItem as Machine;
            if (machine != null)
            {
                WorkOrderProgram.MachineName = machine.MachineDescription;
            }
            else
            {
                WorkOrderProgram.MachineName = string.Empty;
            }
            // Runs for both a selected and a cleared machine, so clearing the choice also counts
            // as an edit.
            ChangeEditStatus();
        }

        #region DataGrid / DataGridControl methods

        /// <summary>
        /// Marking the routed event handled keeps it from travelling further up the element tree
        /// after this dialog has dealt with it.
        /// </summary>
        private void WorkOrderProgramWorkOrdersDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            EditWorkOrderProgramWorkOrder();
        }

        /// <summary>
        /// Opens the work-order editor on the selected row. If the editor returns an entity and the
        /// save succeeds, the saved copy replaces the original in the program's list, which is also
        /// the grid's source. With no row selected it returns before anything changes.
        /// </summary>
        private void EditWorkOrderProgramWorkOrder()
        {
            WorkOrderProgramWorkOrder selectedWorkOrderProgramWorkOrder = workOrderProgramWorkOrdersDataGrid.SelectedItem as WorkOrderProgramWorkOrder;
            if (selectedWorkOrderProgramWorkOrder == null)
            {
                return;
            }
            // The editor returns null when nothing should be saved, and that skips both the save
            // and the replace.
            WorkOrderProgramWorkOrder workOrderProgramWorkOrder = WorkOrders.UIManager.UIManager.ShowWorkOrderProgramWorkOrderWindow(selectedWorkOrderProgramWorkOrder);
            if (workOrderProgramWorkOrder != null && SaveWorkOrderProgramWorkOrder(ref workOrderProgramWorkOrder))
            {
                WorkOrderProgram.ReplaceWorkOrderProgramWorkOrder(selectedWorkOrderProgramWorkOrder, workOrderProgramWorkOrder);
            }
            // Set whenever a row was selected and the editor was opened, whatever the editor or
            // the save returned, so closing then returns the program.
            _editWOPWO = true;
        }

        /// <summary>
        /// Saves one work order and, through ref, swaps the caller's instance for the copy read
        /// back by Id, so the caller holds what was stored. Returns false without saving when the
        /// manager is missing, and false after showing the exception text when the save or reload
        /// throws.
        /// </summary>
        private bool SaveWorkOrderProgramWorkOrder(ref WorkOrderProgramWorkOrder programWorkOrder)
        {
            if (_workOrderProgramWorkOrderManager == null)
            {
                return false;
            }
            try
            {
                _workOrderProgramWorkOrderManager.Save(programWorkOrder);
                // The reload runs only if Save did not throw; a failure in either call takes the
                // catch branch.
                programWorkOrder = _workOrderProgramWorkOrderManager.FindById(programWorkOrder.Id);
            }
            catch (Exception exception)
            {
                Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { exception.ToString() }));
                return false;
            }
            return true;
        }

        private void WorkOrderProgramWorkOrdersDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            DeleteWorkOrderProgramWorkOrder();
        }

        /// <summary>
        /// Asks for confirmation, then deletes the selected work order inside a
        /// LorraniaTransaction. The row is removed from the program's list, and so from the grid,
        /// only after the delete succeeds.
        /// </summary>
        private void DeleteWorkOrderProgramWorkOrder()
        {
            if (_workOrderProgramWorkOrderManager == null)
            {
                return;
            }
            // A declined confirmation leaves the data and the list untouched.
            if (!Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage")))
            {
                return;
            }
            WorkOrderProgramWorkOrder workOrderProgramWorkOrder = workOrderProgramWorkOrdersDataGrid.SelectedItem as WorkOrderProgramWorkOrder;
            // The position is taken from the program's list before the delete, because the later
            // RemoveAt works by index on that same list.
            int workOrderProgramWorkOrderIndex = WorkOrderProgram.WorkOrderProgramWorkOrderList.IndexOf(workOrderProgramWorkOrder);
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    _workOrderProgramWorkOrderManager.Delete(workOrderProgramWorkOrder);
                    // Complete is reached only when Delete returns without throwing; an exception
                    // skips it and goes straight to the error message.
                    transaction.Complete();
                }
            }
            catch (Exception exception)
            {
                Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { exception.ToString() }));
                return;
            }
            // On a failed delete the method has already returned, so the flag and the list stay as
            // they were.
            _editWOPWO = true;
            WorkOrderProgram.WorkOrderProgramWorkOrderList.RemoveAt(workOrderProgramWorkOrderIndex);
        }

        private void WorkOrderProgramWorkOrdersDataGrid_Add(object sender, RoutedEventArgs e)
        {
            AddWorkOrderProgramWorkOrders();
        }

        /// <summary>
        /// Opens the add dialog with the program and its nest's DueDate, so the program must have a
        /// WorkOrderNest. A non-null result triggers a full reload from the manager rather than
        /// adding the returned rows to the list.
        /// </summary>
        private void AddWorkOrderProgramWorkOrders()
        {
            List<WorkOrderProgramWorkOrder> workOrderProgramWorkOrderList = WorkOrders.UIManager.UIManager.WorkOrderProgramWorkOrderAddDialogBox(WorkOrderProgram, WorkOrderProgram.WorkOrderNest.DueDate);
            if (workOrderProgramWorkOrderList != null)
            {
                // The reload replaces WorkOrderProgramWorkOrderList with a new collection read by
                // program Id, so whatever the add dialog stored appears in the grid.
                LoadWorkOrderProgramWorkOrdersDataGrid();
                _editWOPWO = true;
            }
        }

        /// <summary>
        /// When the work orders were changed during this session, the program goes back to the
        /// caller as ReturnData before the base closes the dialog; otherwise ReturnData is left to
        /// the base.
        /// </summary>
        protected override void StartClose()
        {
            if (_editWOPWO)
            {
                ReturnData = WorkOrderProgram;
            }
            base.StartClose();
        }

        /// <summary>
        /// Double-click editing is allowed only when ModifyPrivilege is true; a null privilege
        /// counts as no permission.
        /// </summary>
        private void WorkOrderCollectionsDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!MaintenancePermission.ModifyPrivilege.GetValueOrDefault() || !MaintenancePermission.ModifyPrivilege.HasValue)
            {
                return;
            }
            EditWorkOrderCollection();
        }

        /// <summary>
        /// Unlike the double-click path, this handler does not check ModifyPrivilege before opening
        /// the editor.
        /// </summary>
        private void WorkOrderCollectionsDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            EditWorkOrderCollection();
        }

        /// <summary>
        /// Opens the collection editor on the selected row and puts the result back at the same
        /// position. For an existing program the result is saved first and the main buttons are
        /// refreshed. For a new program nothing is saved yet and the dialog is marked as edited
        /// instead.
        /// </summary>
        private void EditWorkOrderCollection()
        {
            WorkOrderCollection selectedWorkOrderCollection = workOrderCollectionsDataGrid.SelectedItem as WorkOrderCollection;
            if (selectedWorkOrderCollection == null)
            {
                return;
            }
            // The three null arguments and FileMode.Edit are passed straight through to the editor
            // window.
            WorkOrderCollection workOrderCollection = WorkOrders.UIManager.UIManager.ShowWorkOrderCollectionWindow(selectedWorkOrderCollection, null, null, null, FileMode.Edit);
            if (workOrderCollection != null)
            {
                // Called before saving, and it receives the entity by ref.
                CorrectSaveWorkOrderCollectionData(ref workOrderCollection);
                // A failed save returns here, leaving the grid unchanged; the error has already
                // been shown.
                if (!WorkOrderProgram.IsNew && !SaveWorkOrderCollectionData(ref workOrderCollection))
                {
                    return;
                }
                // IsProcessing is held while the row is swapped and reselected, so
                // selection-change handling that checks the flag ignores these steps.
                IsProcessing = true;
                System.Collections.ObjectModel.ObservableCollection<WorkOrderCollection> workOrderCollectionList = workOrderCollectionsDataGrid.ItemsSource as System.Collections.ObjectModel.ObservableCollection<WorkOrderCollection>;
                // The index is read before Remove. For example, replacing the entry at index 2
                // removes it and inserts the edited one at 2, so the row keeps its place.
                int index = workOrderCollectionList.IndexOf(selectedWorkOrderCollection);
                workOrderCollectionList.Remove(selectedWorkOrderCollection);
                workOrderCollectionList.Insert(index, workOrderCollection);
                workOrderCollectionsDataGrid.SelectedItem = workOrderCollection;
                workOrderCollectionsDataGrid.CurrentItem = workOrderCollectionsDataGrid.SelectedItem;
                IsProcessing = false;
                // A new program has unsaved collection changes, so the dialog is marked dirty; an
                // existing one has already saved them, and only the button states are refreshed.
                if (WorkOrderProgram.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        private void CorrectSaveWorkOrderCollectionData(ref WorkOrderCollection workOrderCollection)
        {
        }

        /// <summary>
        /// Saves one collection and, through ref, replaces the caller's instance with the copy read
        /// back by Id. A null collection or missing manager skips the save and still returns true;
        /// an exception shows its text and returns false.
        /// </summary>
        private bool SaveWorkOrderCollectionData(ref WorkOrderCollection workOrderCollection)
        {
            if (workOrderCollection != null && _workOrderCollectionManager != null)
            {
                IsProcessing = true;
                try
                {
                    _workOrderCollectionManager.Save(workOrderCollection);
                    // Reading back by Id gives the caller the stored version, which
                    // EditWorkOrderCollection then puts into the grid.
                    workOrderCollection = _workOrderCollectionManager.FindById(workOrderCollection.Id);
                }
                catch (Exception exception)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { exception.ToString() }));
                    // IsProcessing is cleared on the failure path too, so later selection changes
                    // are not ignored after an error.
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Handles the event so it goes no further, then runs the delete.
        /// </summary>
        private void WorkOrderCollectionsDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            DeleteWorkOrderCollection();
        }

        /// <summary>
        /// Deletes the selected collection after confirmation and moves the selection to a nearby
        /// row. For an existing program the delete goes to the database first; for a new program
        /// only the grid's collection changes, and the dialog is marked as edited.
        /// </summary>
        private void DeleteWorkOrderCollection()
        {
            WorkOrderCollection workOrderCollection = workOrderCollectionsDataGrid.SelectedItem as WorkOrderCollection;
            if (workOrderCollection == null)
            {
                return;
            }
            if (ConfirmDeleteWorkOrderCollection() && ValidateDeleteWorkOrderCollectionData())
            {
                // The index is read from Items, the grid's view, because the new selection is set
                // through SelectedIndex on that same view.
                int index = workOrderCollectionsDataGrid.Items.IndexOf(workOrderCollection);
                System.Collections.ObjectModel.ObservableCollection<WorkOrderCollection> workOrderCollectionList = workOrderCollectionsDataGrid.ItemsSource as System.Collections.ObjectModel.ObservableCollection<WorkOrderCollection>;
                // A failed database delete returns before the row is removed, so the grid still
                // shows it.
                if (!WorkOrderProgram.IsNew && !DeleteWorkOrderCollectionData(workOrderCollection))
                {
                    return;
                }
                IsProcessing = true;
                workOrderCollectionList.Remove(workOrderCollection);
                // Picks the row above the deleted one. For example, deleting index 3 of 5 selects
                // index 2; deleting index 0 keeps 0, now the former second row; deleting the last
                // remaining row sets -1, meaning no selection.
                if (workOrderCollectionsDataGrid.Items.Count > 0)
                {
                    if (index > 0)
                    {
                        index--;
                    }
                }
                else
                {
                    index = -1;
                }
                workOrderCollectionsDataGrid.SelectedIndex = index;
                IsProcessing = false;
                if (WorkOrderProgram.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        /// <summary>
        /// Shows the shared delete confirmation message and returns the user's answer.
        /// </summary>
        private bool ConfirmDeleteWorkOrderCollection()
        {
            return Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        private bool ValidateDeleteWorkOrderCollectionData()
        {
            return true;
        }

        /// <summary>
        /// Deletes one collection through the manager, with IsProcessing held during the call. A
        /// null collection or missing manager skips the delete and returns true; an exception shows
        /// the delete-failure message with the exception text and returns false.
        /// </summary>
        private bool DeleteWorkOrderCollectionData(WorkOrderCollection workOrderCollection)
        {
            if (workOrderCollection != null && _workOrderCollectionManager != null)
            {
                IsProcessing = true;
                try
                {
                    _workOrderCollectionManager.Delete(workOrderCollection);
                }
                catch (Exception exception)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", new string[] { exception.ToString() }));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Starts the stock size search.
        /// </summary>
        private void SearchStockSizeButton_Click(object sender, RoutedEventArgs e)
        {
            SearchStockSize();
        }

        /// <summary>
        /// Searches stock sizes for the program's part number and, when the user picks one,
        /// replaces the program's Item with a fresh copy read by Id. That new Item also supplies
        /// the part number, stock width and stock length bound in SetBinding.
        /// </summary>
        private void SearchStockSize()
        {
            // Only an empty part number skips the search.
            if (WorkOrderProgram.Item.PartNumber == String.Empty)
            {
                return;
            }
            // The part number and five zero values are passed straight through to the search
            // dialog.
            Item selectedItem = Client.UIManager.UIManager.ShowStockSizeSearchDialog(WorkOrderProgram.Item.PartNumber, 0, 0, 0, 0, 0);
            if (selectedItem != null)
            {
                // The dialog's pick is used only for its Id; the Item is read again through
                // _itemManager and the dialog is marked as edited.
                WorkOrderProgram.Item = _itemManager.FindById(selectedItem.Id);
                ChangeEditStatus();
            }
        }

        #endregion
    }
}
