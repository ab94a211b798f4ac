/*
 * Lets the user build a work-order program from work-order assemblies at a chosen work center,
 * then save it into a new nest, into an existing nest, or as extra work-order links on an existing
 * program. The constructor used decides the mode: a null nest id starts a new nest, a nest id adds
 * a program to that nest, and passing a program only links further assemblies to it. Choosing a
 * division reloads the work-center list, choosing a work center runs a search and reloads that
 * center's machines, and the search fills the assembly grid where rows are checked for inclusion.
 * On save, ValidateSaveData copies the checked rows into _workOrderAssemblyResults, which
 * CorrectSaveData and CreateWorkOrderProgramWorkOrder then read, so validation has to run first.
 * The IsProcessing flag is raised while lists reload so the division selection handler ignores the
 * changes those reloads cause.
 */
using System;
using System.Data;
using System.Windows;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Client.Util;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Client.Log;
using Lorrania.Resources;
using WorkOrderWorkCenterLoadingDateOptionsEnum = Lorrania.BusinessObjects.Enums.WorkOrderDictionary.WorkOrderWorkCenterLoadingDateOptionsEnum;
using WorkOrderWorkCenterStatusEnum = Lorrania.BusinessObjects.Enums.WorkOrderDictionary.WorkOrderWorkCenterStatusEnum;
namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderNestNew.xaml
    /// </summary>
    public partial class WorkOrderNestNew : LorraniaMaintenanceDialogUserControl
    {
        #region Variales
        private IActivityLogManager _activityLogManager;
        private IWorkOrderAssemblyManager _workOrderAssemblyManager;
        private IWorkOrderNestManager _workOrderNestManager;
        private IWorkOrderProgramManager _workOrderProgramManager;
        private IWorkOrderProgramWorkOrderManager _workOrderProgramWorkOrderManager;
        /// <summary>
        /// Nest built by CreatWorkOrderNest during a new-nest save; SaveWONest saves it and then
        /// reads its Id.
        /// </summary>
        private WorkOrderNest _workOrderNest;
        /// <summary>
        /// Created on the first search and reused afterwards; CorrectSearchData clears it before
        /// refilling it each time.
        /// </summary>
        private WorkOrderWorkCenterLoadingSearchCriteria _searchCriteria;
        private Division _division;
        private WorkCenter _workCenter;
        /// <summary>
        /// Program handed to the second constructor. Whether it is null switches the dialog between
        /// linking assemblies to that program and creating a program; it is never edited directly,
        /// since CreateData works on a copy.
        /// </summary>
        private WorkOrderProgram _workOrderProgram;
        /// <summary>
        /// Rows the user checked, captured by ValidateSaveData; the totals in CorrectSaveData and
        /// the links built on save all come from this list.
        /// </summary>
        private List<WorkOrderAssembly> _workOrderAssemblyResults;
        #endregion Variales

        #region Property
        /// <summary>
        /// Program the dialog edits and binds to mainGrid; CreateData creates it, as a copy of
        /// _workOrderProgram when one was given.
        /// </summary>
        public WorkOrderProgram WorkOrderProgram { get; set; }
        /// <summary>
        /// Used only when linking to an existing program: it holds the new links, which are saved
        /// one by one instead of through the program.
        /// </summary>
        public List<WorkOrderProgramWorkOrder> WorkOrderProgramWorkOrderList { get; set; }
        #endregion Property

        #region Constructors
        /// <summary>
        /// Due date passed in; when set, it fills the due-date picker and locks it.
        /// </summary>
        private DateTime? _dueDate = null;
        /// <summary>
        /// Nest that a new program joins; when null, saving creates a new nest.
        /// </summary>
        private int? _workOrderNestId = null;
        /// <summary>
        /// Work center to preselect and lock when the dialog opens.
        /// </summary>
        private int? _workCenterId = null;
        /// <summary>
        /// WorkOrderNestNew
        /// </summary>
        /// <param name="workOrderNestId"></param>
        /// <param name="dueDate"></param>
        /// <param name="workCenterId"></param>
        public WorkOrderNestNew(int? workOrderNestId, DateTime? dueDate, int? workCenterId)
        {
            // New-program mode: the optional values given here decide which nest is used and which
            // due date and work center are fixed.
            _dueDate = dueDate;
            _workOrderNestId = workOrderNestId;
            _workCenterId = workCenterId;
            InitializeComponent();
        }

        /// <summary>
        /// WorkOrderNestNew
        /// </summary>
        /// <param name="workOrderProgram"></param>
        /// <param name="dueDate"></param>
        public WorkOrderNestNew(WorkOrderProgram workOrderProgram, DateTime? dueDate)
        {
            // Link mode: setting EditData to the given program makes that program the record the
            // dialog works against.
            _dueDate = dueDate;
            _workOrderProgram = workOrderProgram;
            this.EditData = workOrderProgram;
            InitializeComponent();
        }
        #endregion

        #region Initializartion
        public override void Initialize()
        {
            // Each manager is fetched from the shared ManagerFactory before base.Initialize runs,
            // so the search and save paths can use them later.
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _workOrderAssemblyManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();
            _workOrderNestManager = ManagerFactory.GetInstance().GetManager<IWorkOrderNestManager>();
            _workOrderProgramManager = ManagerFactory.GetInstance().GetManager<IWorkOrderProgramManager>();
            _workOrderProgramWorkOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderProgramWorkOrderManager>();
            base.Initialize();
        }
        #endregion

        #region Load Controls Data
        /// <summary>
        /// Loads and setups all Controls data
        /// + Load combo box data
        /// + Load tree views data
        /// </summary>
        protected override void LoadControlsData()
        {
            // The date-option and status lists come from fixed dictionaries, while the division,
            // work-center and work-order-status lists come from CachedData.
            LoadDateOptionsComboBox();
            LoadDivisionComboBox();
            LoadStatusComboBox();
            LoadWorkCenterListView();
            LoadWorkOrderStatusComboBox();
        }

        /// <summary>
        /// LoadDateOptionsComboBox
        /// </summary>
        private void LoadDateOptionsComboBox()
        {
            // Dictionary entries are key/value pairs: the localized Value is shown and the enum
            // Key is the selected value that ValidateSearchData and CorrectSearchData cast back.
            dateOptionsComboBox.ComboBox.ItemsSource = WorkOrderDictionary.WorkOrderWorkCenterLoadingDateOptions;
            dateOptionsComboBox.DisplayMemberPath = "Value";
            dateOptionsComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Loads the data for the specific combobox
        /// </summary>
        private void LoadDivisionComboBox()
        {
            // Sorting by Name goes on the ComboBox items view, so the order holds whatever order
            // the cached list has.
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox.ComboBox);
            divisionComboBox.DisplayMemberPath = "Name";
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
        }
        /// <summary>
        /// LoadMachineComboBoxData
        /// </summary>
        private void LoadMachineComboBoxData()
        {
            // IsProcessing stays raised while the machine list is rebuilt and is lowered only
            // after the columns are set up.
            IsProcessing = true;
            // Only machines of the selected work center are kept; with no work center selected the
            // predicate is false for every machine, so the combo box becomes empty.
            var machines = CachedData.MachineFromCurrentDivisionList.Where(m => _workCenter != null && m.WorkCenterFK == _workCenter.Id).ToList();
            var list = new ObservableCollection<Machine>(machines);
            GenericUtil<Machine>.LoadComboBoxCachedData(list, machineComboBox);
            SetupMachineComboBoxData();
            IsProcessing = false;
        }

        /// <summary>
        /// SetupMachineComboBoxData
        /// </summary>
        private void SetupMachineComboBoxData()
        {
            // The drop-down shows a multi-column grid; the columns are cleared first so repeated
            // loads do not stack duplicate columns.
            machineComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("MachineNumber", System.ComponentModel.ListSortDirection.Ascending));
            machineComboBox.DisplayMemberPath = "MachineNumber";
            // index grows by one after each insert, so the columns appear in the order they are
            // added here.
            int index = 0;
            machineComboBox.Columns.Clear();

            LorraniaDataGridTextColumn wcColumn = new LorraniaDataGridTextColumn();
            wcColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
            wcColumn.ColumnMode = ColumnMode.ReadOnly;
            wcColumn.Binding = new Binding("WorkCenter.Description");
            wcColumn.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(index, wcColumn);
            index++;

            LorraniaDataGridTextColumn numColumn = new LorraniaDataGridTextColumn();
            numColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MachineNumberShort"));
            numColumn.ColumnMode = ColumnMode.ReadOnly;
            numColumn.Binding = new Binding("MachineNumber");
            numColumn.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(index, numColumn);
            index++;

            LorraniaDataGridTextColumn descColumn = new LorraniaDataGridTextColumn();
            descColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descColumn.ColumnMode = ColumnMode.ReadOnly;
            descColumn.Binding = new Binding("MachineDescription");
            descColumn.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(index, descColumn);
            index++;

            LorraniaDataGridTextColumn typeColumn = new LorraniaDataGridTextColumn();
            typeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Type"));
            typeColumn.ColumnMode = ColumnMode.ReadOnly;
            typeColumn.Binding = new Binding("MachineType.Description");
            typeColumn.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(index, typeColumn);
            index++;

            LorraniaDataGridTextColumn statusColumn = new LorraniaDataGridTextColumn();
            statusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            statusColumn.ColumnMode = ColumnMode.ReadOnly;
            statusColumn.Binding = new Binding("MachineStatus.Description");
            statusColumn.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(index, statusColumn);
            index++;

            LorraniaDataGridTextColumn siteColumn = new LorraniaDataGridTextColumn();
            siteColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Site"));
            siteColumn.ColumnMode = ColumnMode.ReadOnly;
            siteColumn.Binding = new Binding("Site.Description");
            siteColumn.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(index, siteColumn);
            index++;
        }

        /// <summary>
        /// divisionComboBox_SelectionChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DivisionComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Selection changes made while a list is reloading, including the division set by
            // DefaultValues during a reload, are ignored here.
            if (IsProcessing)
            {
                return;
            }
            // _division is stored before the reload because LoadWorkCenterListView reads it to
            // choose its source list.
            _division = divisionComboBox.ComboBox.SelectedItem as Division;
            LoadWorkCenterListView();
        }

        /// <summary>
        /// Loads the data for the status combo box
        /// </summary>
        private void LoadStatusComboBox()
        {
            statusComboBox.ComboBox.ItemsSource = WorkOrderDictionary.WorkOrderWorkCenterStatus;
            statusComboBox.DisplayMemberPath = "Value";
            statusComboBox.ComboBox.SelectedValuePath = "Key";
        }


        /// <summary>
        /// Loads workCenterListView
        /// </summary>
        private void LoadWorkCenterListView()
        {
            // The source list depends on _division: no division gives every cached work center, a
            // division other than the user's current one gives the cached centers filtered by
            // DivisionFK, and the current division uses its own cached list.
            IsProcessing = true;
            ObservableCollection<WorkCenter> workCenters = new ObservableCollection<WorkCenter>();

            if (_division == null)
            {
                workCenters = CachedData.WorkCenterList;
            }
            else if (_division.Id != base.UserContext.CurrentDivision.Id)
            {
                // Example: with _division.Id 7 and current division 3, only the work centers whose
                // DivisionFK is 7 are listed.
                List<WorkCenter> tempWorkCenterList = CachedData.WorkCenterList.Where(w => w.DivisionFK == _division.Id).ToList();
                if (tempWorkCenterList != null)
                {
                    workCenters = new ObservableCollection<WorkCenter>(tempWorkCenterList);
                }
            }
            else
            {
                workCenters = CachedData.WorkCenterFromCurrentDivisionList;
            }

            GenericUtil<WorkCenter>.LoadListViewCachedData(workCenters, workCenterListView);
            workCenterListView.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Code", System.ComponentModel.ListSortDirection.Ascending));
            IsProcessing = false;
            // The column layout is built after IsProcessing is lowered; it only replaces the view
            // and re-sorts by Code.
            SetupWorkCenterListView();
        }

        /// <summary>
        /// SetupWorkCenterListView
        /// </summary>
        private void SetupWorkCenterListView()
        {
            // A new GridView is built on every load, so the two columns are never added twice.
            GridView myView = new GridView();
            myView.AllowsColumnReorder = true;
            myView.Columns.Clear();

            int index = 0;
            // Code
            GridViewColumn codeColumn = Client.Setup.Setup.AddListViewTextColumn(
                      ColumnMode.ReadOnly,
                      LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center,
                      "Code", TextAlignment.Left, null, 50);

            myView.Columns.Insert(index, codeColumn);
            index++;

            // Description
            GridViewColumn descriptionColumn = Client.Setup.Setup.AddListViewTextColumn(
                      ColumnMode.ReadOnly,
                      LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"), TextAlignment.Center,
                      "Description", TextAlignment.Left, null, 200);

            myView.Columns.Insert(index, descriptionColumn);
            index++;

            // Sorting by Code matches the sort description added in LoadWorkCenterListView.
            workCenterListView.Sort("Code", System.ComponentModel.ListSortDirection.Ascending);
            workCenterListView.View = myView;
        }

        /// <summary>
        /// LoadWorkOrderStatusComboBox
        /// </summary>
        private void LoadWorkOrderStatusComboBox()
        {
            // Only the cached work-order statuses with codes "002" and "003" can be chosen as a
            // search filter.
            var woStatus = CachedData.WorkOrderStatusList.Where(wos => wos.Code == "002" || wos.Code == "003").ToList();
            GenericUtil<WorkOrderStatus>.LoadComboBoxCachedData(new ObservableCollection<WorkOrderStatus>(woStatus), workOrderStatusComboBox.ComboBox);
            workOrderStatusComboBox.DisplayMemberPath = "Description";
            workOrderStatusComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// LoadWorkOrderAssemblyDataGrid
        /// </summary>
        private void LoadWorkOrderAssemblyDataGrid()
        {
            // The grid is emptied first, so a search that yields nothing leaves no rows from the
            // previous search.
            IsProcessing = true;
            workOrderAssemblyDataGrid.ItemsSource = null;

            // When either manager or the search result is missing, the grid stays empty, but its
            // columns are still rebuilt below.
            if (_workOrderAssemblyManager != null && _workOrderProgramWorkOrderManager != null)
            {
                var results = _workOrderAssemblyManager.FindByCriteria(_searchCriteria);

                if (results != null)
                {
                    // When adding to an existing nest, assemblies that already have a program link
                    // in that nest are removed from the results. Each link's
                    // WorkOrderAssemblyNumber is matched against WorkOrderAssemblyPK, and at most
                    // one match is removed per link.
                    if (_workOrderNestId.HasValue)
                    {
                        var list = _workOrderProgramWorkOrderManager.FindByWorkOrderNestId(_workOrderNestId.Value);
                        for (int i = 0; i < list.Count; i++)
                        {
                            var currentWorkOrderProgramWorkOrder = list[i];
                            var workOrderAssembly = results.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderAssemblyPK == currentWorkOrderProgramWorkOrder.WorkOrderAssemblyNumber).FirstOrDefault();
                            if (workOrderAssembly != null)
                            {
                                results.Remove(workOrderAssembly);
                            }
                        }
                    }
                    // The results are wrapped in an ObservableCollection; the select buttons and
                    // ValidateSaveData cast ItemsSource back to this type.
                    workOrderAssemblyDataGrid.ItemsSource = new ObservableCollection<WorkOrderAssembly>(results);
                }
            }
            SetupWorkOrderAssemblyDataGrid();
            IsProcessing = false;
        }

        /// <summary>
        /// SetupWorkOrderAssemblyDataGrid
        /// </summary>
        private void SetupWorkOrderAssemblyDataGrid()
        {
            // The columns are rebuilt from scratch on each search, and the first one is the only
            // editable column.
            workOrderAssemblyDataGrid.Columns.Clear();

            int index = 0;

            // Select
            LorraniaDataGridCheckBoxColumn showInCellDataGridCheckBoxColumn = new LorraniaDataGridCheckBoxColumn();
            showInCellDataGridCheckBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Select"));
            showInCellDataGridCheckBoxColumn.ColumnMode = ColumnMode.Enabled;
            // The check box writes straight to SelectForPo on each row; ValidateSaveData later
            // keeps only the rows where it is true.
            showInCellDataGridCheckBoxColumn.Binding = new Binding("SelectForPo");
            showInCellDataGridCheckBoxColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, showInCellDataGridCheckBoxColumn);
            index++;

            // WO
            LorraniaDataGridTextColumn woColumn = new LorraniaDataGridTextColumn();
            woColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort1"));
            woColumn.ColumnMode = ColumnMode.ReadOnly;
            woColumn.Binding = new Binding("WorkOrder.WorkOrderNumber");
            woColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, woColumn);
            index++;

            // WO Status
            LorraniaDataGridTextColumn statusColumn = new LorraniaDataGridTextColumn();
            statusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderStatusShort"));
            statusColumn.ColumnMode = ColumnMode.ReadOnly;
            statusColumn.Binding = new Binding("WorkOrder.WorkOrderStatus.Description");
            statusColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, statusColumn);
            index++;

            // Lab Status
            LorraniaDataGridTextColumn labStatsutColumn = new LorraniaDataGridTextColumn();
            labStatsutColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            labStatsutColumn.ColumnMode = ColumnMode.ReadOnly;
            labStatsutColumn.Binding = new Binding("WorkOrderAssemblyLaborStatus.Description");
            labStatsutColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, labStatsutColumn);
            index++;

            // Material
            LorraniaDataGridTextColumn materialColumn = new LorraniaDataGridTextColumn();
            materialColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Material"));
            materialColumn.ColumnMode = ColumnMode.ReadOnly;
            materialColumn.Binding = new Binding("MaterialDescription");
            materialColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, materialColumn);
            index++;

            // Customer
            LorraniaDataGridTextColumn customerColumn = new LorraniaDataGridTextColumn();
            customerColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            customerColumn.ColumnMode = ColumnMode.ReadOnly;
            customerColumn.Binding = new Binding("WorkOrder.Party.Name");
            customerColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, customerColumn);
            index++;

            // Work Center
            LorraniaDataGridTextColumn workCenterColumn = new LorraniaDataGridTextColumn();
            workCenterColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            workCenterColumn.ColumnMode = ColumnMode.ReadOnly;
            workCenterColumn.Binding = new Binding("WorkCenter.Description");
            workCenterColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, workCenterColumn);
            index++;


            // Part Number
            LorraniaDataGridTextColumn partColumn = new LorraniaDataGridTextColumn();
            partColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partColumn.ColumnMode = ColumnMode.ReadOnly;
            // Bindings walk nested objects such as WorkOrderRelease.Item1; a missing object along
            // the path leaves the cell blank instead of failing the row.
            partColumn.Binding = new Binding("WorkOrderRelease.Item1.PartNumber");
            partColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, partColumn);
            index++;

            // Due Date
            LorraniaDataGridDateColumn dueDateColumn = new LorraniaDataGridDateColumn();
            dueDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            dueDateColumn.ColumnMode = ColumnMode.ReadOnly;
            dueDateColumn.Binding = new Binding("WorkOrder.DueDate");
            dueDateColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, dueDateColumn);
            index++;

            // Quantity Required
            LorraniaDataGridDecimalColumn quantityRequiredColumn = new LorraniaDataGridDecimalColumn();
            quantityRequiredColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequiredShort"));
            quantityRequiredColumn.ColumnMode = ColumnMode.ReadOnly;
            quantityRequiredColumn.Binding = new Binding("WorkOrderRelease.QuantityRequired");
            quantityRequiredColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, quantityRequiredColumn);
            index++;

            // Quantity Fabricated
            LorraniaDataGridDecimalColumn quantityFabricatedColumn = new LorraniaDataGridDecimalColumn();
            quantityFabricatedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityFabricatedShort"));
            quantityFabricatedColumn.ColumnMode = ColumnMode.ReadOnly;
            quantityFabricatedColumn.Binding = new Binding("WorkOrderRelease.QuantityToFabricate");
            quantityFabricatedColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, quantityFabricatedColumn);
            index++;

            // Quantity Produced
            LorraniaDataGridDecimalColumn quantityProducedColumn = new LorraniaDataGridDecimalColumn();
            quantityProducedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityCompletedShort"));
            quantityProducedColumn.ColumnMode = ColumnMode.ReadOnly;
            quantityProducedColumn.Binding = new Binding("QuantityProduced");
            quantityProducedColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, quantityProducedColumn);
            index++;

            // Prior WC
            LorraniaDataGridTextColumn priorColumn = new LorraniaDataGridTextColumn();
            priorColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderWorkCenterLoadingReport", "PreviousSequenceDataColumn"));
            priorColumn.ColumnMode = ColumnMode.ReadOnly;
            priorColumn.Binding = new Binding("PriorWorkCenter");
            priorColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, priorColumn);
            index++;

            // Next WC
            LorraniaDataGridTextColumn nextColumn = new LorraniaDataGridTextColumn();
            nextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderWorkCenterLoadingReport", "NextSequenceDataColumn"));
            nextColumn.ColumnMode = ColumnMode.ReadOnly;
            nextColumn.Binding = new Binding("NextWorkCenter");
            nextColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, nextColumn);
            index++;

            // Cell Number
            LorraniaDataGridIntegerColumn cellNumberColumn = new LorraniaDataGridIntegerColumn();
            cellNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CellNumber"));
            cellNumberColumn.ColumnMode = ColumnMode.ReadOnly;
            cellNumberColumn.Binding = new Binding("WorkOrder.CellNumber");
            cellNumberColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, cellNumberColumn);
            index++;

            // Hours Rework
            LorraniaDataGridDecimalColumn hoursReworkColumn = new LorraniaDataGridDecimalColumn();
            hoursReworkColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "HoursReworkShort"));
            hoursReworkColumn.ColumnMode = ColumnMode.ReadOnly;
            hoursReworkColumn.Binding = new Binding("WorkOrder.WorkOrderTotal.TotalReworkHours");
            hoursReworkColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, hoursReworkColumn);
            index++;

            // Left
            LorraniaDataGridDecimalColumn leftColumn = new LorraniaDataGridDecimalColumn();
            leftColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "HoursLeft"));
            leftColumn.ColumnMode = ColumnMode.ReadOnly;
            leftColumn.Binding = new Binding("HoursLeft");
            leftColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, leftColumn);
            index++;

            // Last Worked
            LorraniaDataGridDateColumn lastWorkedDateColumn = new LorraniaDataGridDateColumn();
            lastWorkedDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastWorkedDate"));
            lastWorkedDateColumn.ColumnMode = ColumnMode.ReadOnly;
            lastWorkedDateColumn.Binding = new Binding("WorkOrder.WorkOrderTotal.LastWorkedDate");
            lastWorkedDateColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, lastWorkedDateColumn);
            index++;

            // Plan Start Date
            LorraniaDataGridDateColumn planStartDateColumn = new LorraniaDataGridDateColumn();
            planStartDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PlannedStartDate"));
            planStartDateColumn.ColumnMode = ColumnMode.ReadOnly;
            planStartDateColumn.Binding = new Binding("WorkOrder.PlannedStartDate");
            planStartDateColumn.Width = DataGridLength.Auto;
            workOrderAssemblyDataGrid.Columns.Insert(index, planStartDateColumn);
            index++;
            // The grid gets this fixed name only after every column exists, and the user's saved
            // preferences are then loaded for it.
            workOrderAssemblyDataGrid.Name = "WorkOrderWorkCenterLoadingReportDataGrid";
            workOrderAssemblyDataGrid.LoadUserPreferences();
        }
        #endregion Load Controls Data

        #region Create/Edit Data
        /// <summary>
        /// CreateData
        /// </summary>
        protected override void CreateData()
        {
            // In link mode the program is copied together with its children into WorkOrderProgram,
            // and the machine list is limited to that program's machine.
            if (_workOrderProgram != null)
            {
                this.WorkOrderProgram = new WorkOrderProgram();
                WorkOrderProgram.CopyIncludeChildrenFrom(_workOrderProgram);

                if (_workOrderProgram.Machine != null)
                {
                    var machines = new List<Machine>();
                    machines.Add(_workOrderProgram.Machine);
                    machineComboBox.ItemsSource = machines;
                    SetupMachineComboBoxData();
                }
            }
            else
            {
                this.WorkOrderProgram = new WorkOrderProgram();
            }

            // The nest status with code "001" is expected in the cached list, since its Id is read
            // without a null check; CreatWorkOrderNest depends on the same entry.
            var workOrderNestStatus = CachedData.WorkOrderNestStatusList.Where(won => won.Code == "001").FirstOrDefault();
            WorkOrderProgram.WorkOrderNestStatusFK = workOrderNestStatus.Id;

            WorkOrderProgram.Dropped = false;
            WorkOrderProgram.RepeatQty = 0;
            // When adding to an existing nest, the new program points at that nest now, so
            // SaveWorkOrderProgram can save it without building a nest.
            if (_workOrderNestId.HasValue)
            {
                WorkOrderProgram.WorkOrderNestFK = _workOrderNestId.Value;
            }
            WorkOrderProgram.ActualHours = 0;
            WorkOrderProgram.QuantityIssued = 0;
            // Program, task and sheet names start with localized defaults, so ValidateSaveData's
            // blank-name check passes unless the user clears the name.
            WorkOrderProgram.ProgramName = LorraniaGUILanguage.GetGUIText("Common", "DefaultProgramNameValue");
            WorkOrderProgram.TaskName = LorraniaGUILanguage.GetGUIText("Common", "DefaultTaskNameValue");
            WorkOrderProgram.SheetName = LorraniaGUILanguage.GetGUIText("Common", "DefaultSheetNameValue");
        }

        /// <summary>
        /// Sets the binding of the controls
        /// </summary>
        protected override void SetBinding()
        {
            // The text boxes, check box and machine combo box bind through mainGrid's DataContext
            // to WorkOrderProgram; the due date is not bound and is copied into the picker
            // instead.
            mainGrid.DataContext = WorkOrderProgram;
            programNameTextBox.TextBox.SetBinding(TextBox.TextProperty, "ProgramName");
            taskNameTextBox.SetBinding(TextBox.TextProperty, "TaskName");
            sheetNameTextBox.SetBinding(TextBox.TextProperty, "SheetName");
            droppedCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Dropped");
            // Binding SelectedItem to Machine is how the chosen machine reaches WorkOrderProgram,
            // which CorrectSaveData reads for MachineName.
            machineComboBox.SetBinding(ComboBox.SelectedItemProperty, "Machine");
            commenetsTextBox.SetBinding(TextBox.TextProperty, "Comment");
            dueDatePicker.DatePicker.Value = _dueDate;
        }

        /// <summary>
        /// Setups the controls for create new rule
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // Filters are reset first; the preselected work center is applied afterwards, because
            // DefaultValues clears the work-center selection.
            DefaultValues();

            if (_dueDate.HasValue)
            {
                dueDatePicker.DatePicker.Value = _dueDate;
                dueDatePicker.IsEnabled = false;
            }

            // In link mode, the program fields show the existing program and are locked, since
            // only new links are saved.
            if (_workOrderProgram != null)
            {
                programNameTextBox.IsEnabled = false;
                taskNameTextBox.IsEnabled = false;
                sheetNameTextBox.IsEnabled = false;
                droppedCheckBox.IsEnabled = false;
                machineComboBox.IsEnabled = false;
                commenetsTextBox.IsEnabled = false;
            }

            if (_workCenterId.HasValue)
            {
                // Selecting the work center raises WorkCenterListView_SelectionChanged, which runs
                // a search and loads that center's machines before the list is locked.
                WorkCenter workCenter = CachedData.WorkCenterList.Where(w => w.Id == _workCenterId).FirstOrDefault();
                if (workCenter != null)
                {
                    workCenterListView.SelectedItem = workCenter;
                    workCenterListView.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// DefaultValues
        /// </summary>
        private void DefaultValues()
        {
            // The defaults are: the add-to-machine-loading-list date option, a range from one
            // month before today to today, work-order status "002", active work-center status, no
            // work center, the user's current division, and cell number 0.
            dateOptionsComboBox.ComboBox.SelectedValue = WorkOrderWorkCenterLoadingDateOptionsEnum.AddToMachineLoadingList;
            dateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
            dateRangePicker.EndDate = DateTime.Today.Date;
            workOrderStatusComboBox.ComboBox.SelectedItem = CachedData.WorkOrderStatusList.Where(wos => wos.Code == "002").FirstOrDefault();
            statusComboBox.ComboBox.SelectedValue = WorkOrderWorkCenterStatusEnum.Active;
            workCenterListView.SelectedIndex = -1;
            // Setting the division can raise DivisionComboBox_SelectionChanged, which reloads the
            // work-center list for that division unless a load is in progress.
            divisionComboBox.ComboBox.SelectedItem = base.UserContext.CurrentDivision;
            cellNumberIntegerUpDown.Value = 0;
        }
        #endregion Create/Edit Data

        #region Set Buttons
        /// <summary>
        /// Overides the Set Main Buttons Status
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            SetButtons(false);
        }

        /// <summary>
        /// Set the main buttons
        /// </summary>
        /// <param name="status"></param>
        private void SetButtons(bool status)
        {
        }
        #endregion Set Buttons

        #region Reset Data
        /// <summary>
        /// ResetData
        /// </summary>
        protected override void ResetData()
        {
            // Reset only restores the search filters; it does not clear the program fields or the
            // grid.
            DefaultValues();
        }

        /// <summary>
        /// selectAllButton_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectAllButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A grid that has never been searched has no collection, so the button does nothing.
            var results = workOrderAssemblyDataGrid.ItemsSource as ObservableCollection<WorkOrderAssembly>;
            if (results == null)
            {
                return;
            }

            for (int i = 0; i < results.Count; i++)
            {
                WorkOrderAssembly woa = results[i];
                woa.SelectForPo = true;
                // Putting the same item back at the same index raises collection-change
                // notifications, so the grid redraws that row with the new check state. The count
                // never changes, so every row is visited once.
                results.RemoveAt(i);
                results.Insert(i, woa);
            }
        }

        /// <summary>
        /// unselectAllButton_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UnselectAllButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Mirrors SelectAllButton_Click, with the remove and insert again making the grid
            // redraw each unchecked row.
            var results = workOrderAssemblyDataGrid.ItemsSource as ObservableCollection<WorkOrderAssembly>;
            if (results == null)
            {
                return;
            }

            for (int i = 0; i < results.Count; i++)
            {
                WorkOrderAssembly woa = results[i];
                woa.SelectForPo = false;
                results.RemoveAt(i);
                results.Insert(i, woa);
            }
        }

        /// <summary>
        /// resetSearchButton_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetSearchButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Re-applies the defaults and the fixed due date and work center; a fixed work center
            // triggers a fresh search.
            SetupControlsForCreateNew();
        }

        /// <summary>
        /// workCenterListView_SelectionChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkCenterListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Clearing the selection skips the search but still reloads machines, which leaves the
            // machine list empty.
            _workCenter = workCenterListView.SelectedItem as WorkCenter;
            if (_workCenter != null)
            {
                Search();
            }
            LoadMachineComboBoxData();
        }

        /// <summary>
        /// searchButton_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Search
        /// </summary>
        public void Search()
        {
            // Criteria are rebuilt from the controls only after validation passes, and the grid
            // reload then uses them.
            if (ValidateSearchData())
            {
                CorrectSearchData();
                LoadWorkOrderAssemblyDataGrid();
            }
        }

        /// <summary>
        /// ValidateSearchData
        /// </summary>
        /// <returns></returns>
        private bool ValidateSearchData()
        {
            // A work center is required; without one a warning is shown and nothing is searched.
            if (workCenterListView.SelectedIndex == -1)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderWorkCenterLoadingReport", "NoWorkCenterSelectedDialogMessage"));
                return false;
            }

            // The start and end dates are required only for date options other than
            // AddToMachineLoadingList; with that option the range may stay blank.
            var dateOption = (WorkOrderWorkCenterLoadingDateOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;

            if (dateOption != WorkOrderWorkCenterLoadingDateOptionsEnum.AddToMachineLoadingList)
            {
                if (dateRangePicker.StartDate == null)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "StartDateBlankValidationDialogMessage"));
                    return false;
                }
            }

            if (dateOption != WorkOrderWorkCenterLoadingDateOptionsEnum.AddToMachineLoadingList)
            {
                if (dateRangePicker.EndDate == null)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "EndDateBlankValidationDialogMessage"));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// CorrectSearchData
        /// </summary>
        private void CorrectSearchData()
        {
            if (_searchCriteria == null)
            {
                _searchCriteria = new WorkOrderWorkCenterLoadingSearchCriteria();
            }

            // ResetAll clears every criterion from the previous search, so a filter left empty now
            // is not carried over.
            _searchCriteria.ResetAll();

            // The work center is read from the list view's items at the selected index;
            // ValidateSearchData has already confirmed an index other than -1.
            _searchCriteria.WorkCenter = workCenterListView.Items[workCenterListView.SelectedIndex] as WorkCenter;
            _searchCriteria.WorkOrderWorkCenterLoadingDateOptionsEnum = (WorkOrderWorkCenterLoadingDateOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;

            // The end date is copied only when a start date exists, so an end date alone never
            // limits the search.
            if (dateRangePicker.StartDate != null)
            {
                _searchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
                if (dateRangePicker.EndDate != null)
                {
                    _searchCriteria.DateRangeTo = dateRangePicker.EndDate.Value;
                }
            }

            _searchCriteria.WorkOrderWorkCenterStatusEnum = (WorkOrderWorkCenterStatusEnum)statusComboBox.ComboBox.SelectedValue;

            // The status, cell number and division filters are set only when the control has a
            // value.
            if (workOrderStatusComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.WorkOrderStatus = workOrderStatusComboBox.ComboBox.SelectedItem as WorkOrderStatus;
            }

            if (cellNumberIntegerUpDown.Value != null)
            {
                _searchCriteria.CellNumber = Convert.ToInt32(cellNumberIntegerUpDown.Value);
            }

            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.Division = divisionComboBox.ComboBox.Items[divisionComboBox.ComboBox.SelectedIndex] as Division;
            }

            // In link mode, results are limited to the part number of the existing program's item,
            // so linked assemblies share its material.
            if (_workOrderProgram != null && _workOrderProgram.Item != null)
            {
                _searchCriteria.Material = _workOrderProgram.Item.PartNumber;
            }
        }

        /// <summary>
        /// CorrectSaveData
        /// </summary>
        protected override void CorrectSaveData()
        {
            // Link mode does not save the program, so its totals and material are left alone.
            if (_workOrderProgram != null)
            {
                return;
            }

            if (WorkOrderProgram.Machine != null)
            {
                WorkOrderProgram.MachineName = WorkOrderProgram.Machine.MachineDescription;
            }

            // Totals come from the checked rows. Example: two rows needing 5 and 3 give
            // QuantityRequired 8.
            WorkOrderProgram.QuantityRequired = _workOrderAssemblyResults.Sum(w => w.WorkOrderRelease.QuantityRequired);
            WorkOrderProgram.EstimatedHours = _workOrderAssemblyResults.Sum(w => w.TotalEstimatedHours);
            // The material comes from the first checked row; ValidateSaveData has already required
            // at least one row and a single material description.
            WorkOrderProgram.ItemFK = _workOrderAssemblyResults[0].WorkOrderRelease.MaterialItemFK;
        }

        /// <summary>
        /// ValidateSaveData
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateSaveData()
        {
            // Checks run in a fixed order: due date, program name, machine, grid contents, at
            // least one checked row, and a single material. The first failure shows a warning, and
            // where there is a control to fix, moves focus to it.
            if (dueDatePicker.DatePicker.Value == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DateBlankValidationDialogMessage"));
                dueDatePicker.DatePicker.Focus();
                return false;
            }

            if (programNameTextBox.TextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderNestNew", "ProgramNameBlankValidationDialogMessage"));
                programNameTextBox.TextBox.Focus();
                return false;
            }

            if (machineComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoMachineSelectedDialogMessage"));
                machineComboBox.Focus();
                return false;
            }

            // With no search results there is nothing to save, and no message is shown.
            if (workOrderAssemblyDataGrid.ItemsSource == null)
            {
                return false;
            }

            if (_workOrderAssemblyResults == null)
            {
                _workOrderAssemblyResults = new List<WorkOrderAssembly>();
            }

            var results = workOrderAssemblyDataGrid.ItemsSource as ObservableCollection<WorkOrderAssembly>;
            // Each call replaces _workOrderAssemblyResults with the rows that are checked at that
            // moment.
            _workOrderAssemblyResults = results.Where(c => c.SelectForPo == true).ToList();

            if (_workOrderAssemblyResults.Count == 0)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDataGridSelectedDialogMessage"));
                return false;
            }
            else
            {
                // The first non-null material description sets the rule, and every checked row
                // must equal it. Example: descriptions A, A and null give 2 matches out of 3 and
                // fail. Rows that are all null pass.
                WorkOrderAssembly woa = _workOrderAssemblyResults.Where(w => w.MaterialDescription != null).FirstOrDefault();
                if (woa != null)
                {
                    var list = _workOrderAssemblyResults.Where(w => w.MaterialDescription == woa.MaterialDescription).ToList();
                    if (list.Count != _workOrderAssemblyResults.Count)
                    {
                        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderNestNew", "MultipleMaterialSelectedDialogMessage"));
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// SaveData
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // Link mode saves only the new links. Otherwise a missing nest id creates a nest
            // holding the program, and a given nest id saves the program alone under that nest.
            if (_workOrderProgram != null)
            {
                return SaveWorkOrderProgramWorkOrders();
            }

            if (!_workOrderNestId.HasValue)
            {
                return SaveWorkorderNest();
            }
            else
            {
                return SaveWorkOrderProgram();
            }
        }
        /// <summary>
        /// SaveWorkOrderProgramWorkOrders
        /// </summary>
        /// <returns></returns>
        private bool SaveWorkOrderProgramWorkOrders()
        {
            // The links are built before the transaction; each one is saved separately inside it.
            CreateWorkOrderProgramWorkOrder();

            try
            {
                using (LorraniaTransaction ts = new LorraniaTransaction())
                {
                    for (int i = 0; i < WorkOrderProgramWorkOrderList.Count; i++)
                    {
                        var woPWO = WorkOrderProgramWorkOrderList[i];
                        _workOrderProgramWorkOrderManager.Save(woPWO);
                    }
                    // Complete is reached only after every link has been saved; an exception skips
                    // it and is reported with its full text.
                    ts.Complete();
                }
            }
            catch (Exception exception)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
                return false;
            }
            return true;
        }

        /// <summary>
        /// SaveWorkorderNest
        /// </summary>
        /// <returns></returns>
        private bool SaveWorkorderNest()
        {
            // The links go onto WorkOrderProgram first, and the nest then wraps that program, so
            // the nest is the only object passed to Save.
            CreateWorkOrderProgramWorkOrder();
            CreatWorkOrderNest();
            return SaveWONest();
        }

        /// <summary>
        /// CreatWorkOrderNest
        /// </summary>
        private void CreatWorkOrderNest()
        {
            _workOrderNest = new WorkOrderNest();
            // The nest takes the user's current division, the current time, status "001" and the
            // picker's due date.
            _workOrderNest.DivisionFK = base.UserContext.CurrentDivision.Id;
            _workOrderNest.CreateDate = DateTime.Now;
            var workOrderNestStatus = CachedData.WorkOrderNestStatusList.Where(won => won.Code == "001").FirstOrDefault();
            _workOrderNest.WorkOrderNestStatusFK = workOrderNestStatus.Id;
            _workOrderNest.DueDate = dueDatePicker.DatePicker.Value;
            _workOrderNest.WorkOrderProgramList = new ObservableCollection<WorkOrderProgram>();
            // The program and nest are linked both ways: the program points at the nest and is the
            // only entry in the nest's program list.
            WorkOrderProgram.WorkOrderNest = _workOrderNest;
            _workOrderNest.WorkOrderProgramList.Add(WorkOrderProgram);
        }

        /// <summary>
        /// SaveWONest
        /// </summary>
        /// <returns></returns>
        private bool SaveWONest()
        {
            if (_workOrderNest != null && _workOrderNestManager != null)
            {
                try
                {
                    _workOrderNestManager.Save(_workOrderNest);
                    IsEdit = false;
                }
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
                    return false;
                }
            }

            // After the save, an activity-log entry with code "084" is written with the nest's Id.
            var actLog = LogActivity.CreatedBasicLog("084", string.Empty, string.Empty, string.Empty);
            actLog.WorkOrderNestFK = _workOrderNest.Id;
            _activityLogManager.Save(actLog);

            // WorkOrderProgram is replaced by a fresh program pointing at the saved nest, so the
            // saved program is no longer the one the dialog holds.
            WorkOrderProgram = new WorkOrderProgram();
            WorkOrderProgram.WorkOrderNestFK = _workOrderNest.Id;

            return true;
        }

        /// <summary>
        /// SaveWorkOrderProgram
        /// </summary>
        private bool SaveWorkOrderProgram()
        {
            CreateWorkOrderProgramWorkOrder();
            return SaveWoProgram();
        }

        private bool SaveWoProgram()
        {
            // The program is saved with its WorkOrderNestFK from CreateData and the link
            // collection just built; a failure is reported and returns false.
            if (_workOrderProgramManager != null)
            {
                try
                {
                    _workOrderProgramManager.Save(WorkOrderProgram);
                    IsEdit = false;
                }
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// CreateWorkOrderProgramWorkOrder
        /// </summary>
        private void CreateWorkOrderProgramWorkOrder()
        {
            // In link mode the links go into a separate list that SaveWorkOrderProgramWorkOrders
            // saves; otherwise they go into the program's own collection and are saved with it.
            if (_workOrderProgram != null)
            {
                WorkOrderProgramWorkOrderList = new List<WorkOrderProgramWorkOrder>();
            }
            else
            {
                WorkOrderProgram.WorkOrderProgramWorkOrderList = new ObservableCollection<WorkOrderProgramWorkOrder>();
            }

            for (int i = 0; i < _workOrderAssemblyResults.Count; i++)
            {
                WorkOrderAssembly assembly = _workOrderAssemblyResults[i];

                WorkOrderProgramWorkOrder workOrderProgramWorkOrder = new WorkOrderProgramWorkOrder();
                // Actual hours and quantities start at zero, and each nullable estimate or
                // quantity from the assembly falls back to 0. Example: a release with no
                // QuantityToFabricate gives PartQuantity 0.
                workOrderProgramWorkOrder.ActualHours = 0;
                workOrderProgramWorkOrder.ActualPartQuantityProduced = 0;
                workOrderProgramWorkOrder.ActualPartQuantityScrap = 0;
                workOrderProgramWorkOrder.EstimatedHours = assembly.TotalEstimatedHours.HasValue ? assembly.TotalEstimatedHours : 0;
                workOrderProgramWorkOrder.PartQuantity = assembly.WorkOrderRelease.QuantityToFabricate.HasValue ? assembly.WorkOrderRelease.QuantityToFabricate : 0;
                workOrderProgramWorkOrder.MaterialQuantityIssued = assembly.QuantityIssued.HasValue ? assembly.QuantityIssued : 0;
                workOrderProgramWorkOrder.MaterialQuantityRequired = assembly.QuantityRequired.HasValue ? assembly.QuantityRequired : 0;
                workOrderProgramWorkOrder.MaterialQuantityScrapped = assembly.QuantityScrapped.HasValue ? assembly.QuantityScrapped : 0;
                workOrderProgramWorkOrder.WorkOrderAssemblyNumber = assembly.Id;
                // WorkOrderFK is read with .Value, so every checked assembly is expected to carry
                // a work-order key.
                workOrderProgramWorkOrder.WorkOrderNumber = assembly.WorkOrderFK.Value;
                workOrderProgramWorkOrder.PartNumber = assembly.WorkOrderRelease.Item1.PartNumber;
                workOrderProgramWorkOrder.WorkOrderAssemblyNumber = assembly.Id;
                // Each link points back to WorkOrderProgram; in link mode that is the copy made in
                // CreateData.
                workOrderProgramWorkOrder.WorkOrderProgram = WorkOrderProgram;
                
              
                    if (_workOrderProgram != null)
                    {
                        WorkOrderProgramWorkOrderList.Add(workOrderProgramWorkOrder);
                    }
                    else
                    {
                        WorkOrderProgram.WorkOrderProgramWorkOrderList.Add(workOrderProgramWorkOrder);
                    }
                }
        }
        #endregion

    }
}
