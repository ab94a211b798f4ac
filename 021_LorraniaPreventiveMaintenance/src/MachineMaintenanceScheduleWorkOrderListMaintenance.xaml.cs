/*
 * Runs a WPF screen that lists machine maintenance work orders twice: as rows in a data grid and
 * as appointments on a C1 scheduler. The list can be narrowed by work center, machine, schedule,
 * site, employee, status, priority and a projected-start date range. The filter controls only
 * record their selection in private fields. The Search button checks the date pair and passes
 * those fields to FindByCondition; the result becomes the grid's items source, and each work order
 * that has a machine becomes an appointment tagged with that work order. The edit and delete
 * overrides keep the grid collection and the appointments in step, and a changed appointment is
 * saved back when modify permission allows. A shared IsProcessing flag silences the change
 * handlers while code sets controls itself, and the cascading lists must load in work center,
 * machine, schedule order because each reads the field set by the one before.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.PreventiveMaintenance.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using C1.C1Schedule;
using C1.WPF.C1Schedule;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.PreventiveMaintenance
{
    /// <summary>
    /// Interaction logic for Machine Maintenance Schedule Work Order List Maintenance Screen.
    /// </summary>
    public partial class MachineMaintenanceScheduleWorkOrderListMaintenance : LorraniaListMaintenanceWindowUserControl
    {
        #region Fields
        /// <summary>
        /// Resolved in Initialize and used to search, save, re-read by Id and delete work orders;
        /// most callers check it for null before use.
        /// </summary>
        private IMachineMaintenanceScheduleWorkOrderManager _machineMaintenanceScheduleWorkOrderManager;
        private IMachineMaintenanceRequiredItemManager _machineMaintenanceRequiredItemManager;
        /// <summary>
        /// Holds the statuses currently checked in the status combobox.
        /// UpdateMachineMaintenanceScheduleWorkOrderStatusList replaces it with a new collection on
        /// every check or uncheck. The search, IsSatifySearchCondition and SetupMainListControl
        /// (which picks columns from it) all read it.
        /// </summary>
        private ObservableCollection<MachineMaintenanceScheduleWorkOrderStatus> _machineMaintenanceScheduleWorkOrderStatusList;
        /// <summary>
        /// Holds the result of the last search. The same instance becomes the grid's ItemsSource,
        /// so ReplaceData and RemoveData change it as well, and LoadReportData hands it to the
        /// report.
        /// </summary>
        private ObservableCollection<MachineMaintenanceScheduleWorkOrder> _machineMaintenanceScheduleWorkOrder;
        /// <summary>
        /// The fields from _workCenter to _toDate hold the current filter selections. Handlers
        /// write them, and they are read only when a search runs or when IsSatifySearchCondition
        /// re-checks an edited record; there a null field means that filter does not restrict.
        /// </summary>
        private WorkCenter _workCenter;
        private Machine _machine;
        private MachineMaintenanceSchedule _machineMaintenanceSchedule;
        private Site _site;
        private User _employee;
        private MachineMaintenancePriority _machineMaintenancePriority;
        private DateTime? _fromDate = null;
        private DateTime? _toDate = null;
        /// <summary>
        /// Counts AppointmentChanged events while ModifyPrivilege is not false. It cycles 0, 1,
        /// then back to 0, and the save in that handler runs only on the step that reaches 2.
        /// </summary>
        private int _changeCount;
        #endregion

        #region Properties
        /// <summary>
        /// Typed view of the base WorkingData. The as-cast yields null when WorkingData holds
        /// something other than a work order. Setting it replaces WorkingData, which
        /// ShowEditDataDialog, EndEdit, DeleteData and EndDelete then act on.
        /// </summary>
        private MachineMaintenanceScheduleWorkOrder MachineMaintenanceScheduleWorkOrder
        {
            get
            {
                return WorkingData as MachineMaintenanceScheduleWorkOrder;
            }
            set
            {
                WorkingData = value;
            }
        }
        #endregion

        #region Constructors
        public MachineMaintenanceScheduleWorkOrderListMaintenance(MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder)
        {
            // The passed work order is handed to the base EditData before the XAML-defined
            // controls are built.
            EditData = machineMaintenanceScheduleWorkOrder;
            InitializeComponent();
        }
        #endregion

        #region Methods

        #region Base methods
        /// <summary>
        /// Method to initialize data.
        /// </summary>
        public override void Initialize()
        {
            // Both managers come from the shared ManagerFactory instance.
            _machineMaintenanceScheduleWorkOrderManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleWorkOrderManager>();
            _machineMaintenanceRequiredItemManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceRequiredItemManager>();
            // The module, permission and report group codes and MainListControl are all assigned
            // before base.Initialize runs, so the base class sees them already set.
            MaintenanceModuleCode = "807";
            MaintenanceModulePermissionCode = "807001";
            ReportGroupCode = "014";
            MainListControl = machineMaintenanceScheduleWorkOrderListDataGrid;
            base.Initialize();
        }

        /// <summary>
        /// Method to load controls data.
        /// </summary>
        protected override void LoadControlsData()
        {
            // Work Center combobox
            LoadWorkCenterComboBoxData();
            // LoadWorkCenterComboBoxData ends with IsProcessing false, so the flag is raised again
            // here. That way the programmatic selection below does not fire
            // WorkCenterComboBox_SelectionChanged and reload the dependent lists a second time.
            IsProcessing = true;
            // Selects the first work center when any exist, otherwise none (-1). For example, with
            // three work centers index 0 is chosen and _workCenter is set from it, so the machine
            // list loaded next is already filtered to that work center.
            int indexToBeSelected = -1;
            if (workCenterComboBox.ComboBox.Items.Count > 0)
            {
                indexToBeSelected = 0;
            }
            workCenterComboBox.ComboBox.SelectedIndex = indexToBeSelected;
            if (indexToBeSelected != -1)
            {
                // GetItemAt reads the sorted items view, so index 0 is the first work center by
                // Description rather than the first in the cache.
                _workCenter = workCenterComboBox.ComboBox.Items.GetItemAt(indexToBeSelected) as WorkCenter;
            }
            else
            {
                _workCenter = null;
            }
            IsProcessing = false;

            // Machine list listview
            LoadMachineListListViewData();
            // The machine choice starts as "all": the list is disabled, nothing is selected and
            // _machine is null. Because _machine is cleared before the next load, the schedule
            // list covers the whole division.
            IsProcessing = true;
            forAllMachinesRadioButton.IsChecked = true;
            machineListListView.SelectedIndex = -1;
            _machine = null;
            machineListListView.IsEnabled = false;
            IsProcessing = false;

            // Machine maintenance schedule list listview
            LoadMachineMaintenanceScheduleListListViewData();
            // Schedules also default to "all": the list view is disabled, nothing is selected and
            // _machineMaintenanceSchedule is null.
            IsProcessing = true;
            forAllMachineMaintenanceSchedulesRadioButton.IsChecked = true;
            machineMaintenanceScheduleListListView.SelectedIndex = -1;
            _machineMaintenanceSchedule = null;
            machineMaintenanceScheduleListListView.IsEnabled = false;
            IsProcessing = false;

            // Site combobox
            LoadSiteComboBoxData();

            // Department combobox
            LoadDepartmentComboBoxData();

            // Employee combobox
            LoadEmployeeComboBoxData(null);

            // Machine maintenance schedule work order status combobox
            LoadMachineMaintenanceScheduleWorkOrderStatusComboBoxData();

            // Machine maintenance priority combobox
            LoadMachineMaintenancePriorityComboBoxData();

            // Site, employee and priority start unselected and both dates blank, so none of those
            // filters restrict the first search.
            IsProcessing = true;
            siteComboBox.ComboBox.SelectedIndex = -1;
            _site = null;
            employeeComboBox.ComboBox.SelectedIndex = -1;
            _employee = null;
            // Checks every status whose Code is "001" or "003". Matching is by code, so the sorted
            // display order does not matter. Any Checked handler call this raises returns early
            // while IsProcessing is true.
            for (int i = 0; i < machineMaintenanceScheduleWorkOrderStatusComboBox.Items.Count; i++)
            {
                var priority = machineMaintenanceScheduleWorkOrderStatusComboBox.Items[i] as MachineMaintenanceScheduleWorkOrderStatus;
                if (priority.Code == "001"
                    || priority.Code == "003")
                {
                    machineMaintenanceScheduleWorkOrderStatusComboBox.CheckItem(priority);
                }
            }
            // The status list is built once here from the checked items because the handler path
            // is silenced. SetupMainListControl reads this list, so it must be non-null before
            // columns are set up.
            UpdateMachineMaintenanceScheduleWorkOrderStatusList();
            machineMaintenancePriorityComboBox.ComboBox.SelectedIndex = -1;
            _machineMaintenancePriority = null;
            dateRangePicker.StartDate = null;
            _fromDate = null;
            dateRangePicker.EndDate = null;
            _toDate = null;
            IsProcessing = false;

            // The base call runs last, after every filter field holds its default.
            base.LoadControlsData();
        }

        /// <summary>
        /// Method to load the cached data for the work center combobox.
        /// </summary>
        private void LoadWorkCenterComboBoxData()
        {
            // Fills the combobox from the cached division work centers, then sorts the view and
            // displays by Description. Like the other Load methods here, it ends by setting
            // IsProcessing to false, so calling it inside a caller's IsProcessing block would
            // clear that block's flag early.
            IsProcessing = true;

            GenericUtil<WorkCenter>.LoadComboBoxCachedData(CachedData.WorkCenterFromCurrentDivisionList, workCenterComboBox.ComboBox);
            workCenterComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            workCenterComboBox.ComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Method to load the cached data for the machine list listview.
        /// </summary>
        private void LoadMachineListListViewData()
        {
            IsProcessing = true;

            // ItemsSource is cleared first, so if no machine manager resolves the list stays
            // empty.
            machineListListView.ItemsSource = null;
            var machineManager = ManagerFactory.GetInstance().GetManager<IMachineManager>();
            if (machineManager != null)
            {
                // With a work center chosen, only cached machines whose WorkCenterFK equals its Id
                // are shown; with none, every cached division machine is shown. _workCenter must
                // therefore be set before this method runs.
                if (_workCenter != null)
                {
                    var machines = new ObservableCollection<Machine>(CachedData.MachineFromCurrentDivisionList.Where(m => m.WorkCenterFK == _workCenter.Id).ToList());
                    GenericUtil<Machine>.LoadListViewCachedData(machines, machineListListView);
                }
                else
                {
                    GenericUtil<Machine>.LoadListViewCachedData(CachedData.MachineFromCurrentDivisionList, machineListListView);
                }
            }
            // The view is rebuilt on every load.
            SetupMachineListListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Method to setup the machine list listview
        /// </summary>
        private void SetupMachineListListView()
        {
            // Builds a fresh GridView with one read-only Description column bound to
            // MachineDescription and replaces the list's current view with it.
            var gv = new GridView();
            gv.AllowsColumnReorder = true;
            gv.Columns.Clear();
            var column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(
                    ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center,
                    "MachineDescription", TextAlignment.Left, null, double.NaN);
            gv.Columns.Insert(0, column);
            machineListListView.View = gv;
        }

        /// <summary>
        /// Method to load the cached data for the machine maintenance schedule list listview.
        /// </summary>
        private void LoadMachineMaintenanceScheduleListListViewData()
        {
            IsProcessing = true;

            // Cleared first, so the list stays empty when the schedule manager does not resolve.
            machineMaintenanceScheduleListListView.ItemsSource = null;
            var machineMaintenanceScheduleManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleManager>();
            if (machineMaintenanceScheduleManager != null)
            {
                List<MachineMaintenanceSchedule> list = new List<MachineMaintenanceSchedule>();
                // With a machine selected, schedules come from FindByMachineId; with none, from
                // FindAllByDivisionId for the current division. _machine must therefore be set
                // before this method runs.
                if (_machine != null)
                {
                    list = machineMaintenanceScheduleManager.FindByMachineId(_machine.Id);
                    ObservableCollection<MachineMaintenanceSchedule> machineMaintenanceSchedules = new ObservableCollection<MachineMaintenanceSchedule>(list);
                    machineMaintenanceScheduleListListView.ItemsSource = machineMaintenanceSchedules;
                }
                else
                {
                    list = machineMaintenanceScheduleManager.FindAllByDivisionId(UserContext.CurrentDivision.Id);
                    ObservableCollection<MachineMaintenanceSchedule> machineMaintenanceSchedules1 = new ObservableCollection<MachineMaintenanceSchedule>(list);
                    machineMaintenanceScheduleListListView.ItemsSource = machineMaintenanceSchedules1;
                }
                
            }
            SetupMachineMaintenanceScheduleListListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Method to setup the machin maintenance schedule list listview
        /// </summary>
        private void SetupMachineMaintenanceScheduleListListView()
        {
            // Builds one read-only column bound to the schedule's Description.
            var gv = new GridView();
            gv.AllowsColumnReorder = true;
            gv.Columns.Clear();
            var column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(
                    ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center,
                    "Description", TextAlignment.Left, null, double.NaN);
            gv.Columns.Insert(0, column);
            machineMaintenanceScheduleListListView.View = gv;
        }

        /// <summary>
        /// Method to load the cached data for the site combobox.
        /// </summary>
        private void LoadSiteComboBoxData()
        {
            IsProcessing = true;

            // Fills from the cached division sites; the items view is sorted by Name.
            GenericUtil<Site>.LoadComboBoxCachedData(CachedData.SiteFromCurrentDivisionList, siteComboBox.ComboBox);
            siteComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            siteComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Method to load the cached data for the department combobox.
        /// </summary>
        private void LoadDepartmentComboBoxData()
        {
            IsProcessing = true;

            // Departments are sorted with the combobox's own Sort helper by Name and displayed by
            // Name.
            GenericUtil<Department>.LoadComboBoxCachedData(CachedData.DepartmentFromCurrentDivisionList, departmentComboBox.ComboBox);
            departmentComboBox.ComboBox.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);
            departmentComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        /// <summary>
        /// Method to handle the changed event for the department combobox.
        /// </summary>
        private void DepartmentComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // This handler has no IsProcessing guard, so every department change reloads the
            // employee list. The list is limited to that department, or shows all users when the
            // selection is null.
            var department = departmentComboBox.ComboBox.SelectedItem as Department;
            LoadEmployeeComboBoxData(department);
            // _employee is re-read from the combobox after the reload so the filter field matches
            // what the reloaded combobox shows.
            _employee = employeeComboBox.ComboBox.SelectedItem as User;
        }

        /// <summary>
        /// Method to load the cached data for the employee combobox.
        /// </summary>
        private void LoadEmployeeComboBoxData(Department department)
        {
            IsProcessing = true;

            // A null department loads every cached division user; otherwise only users whose
            // DepartmentFK equals the department's Id are kept. For example, choosing a department
            // with Id 4 keeps users with DepartmentFK 4.
            if (department == null)
            {
                GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, employeeComboBox.ComboBox);
            }
            else
            {
                var users = CachedData.UserFromCurrentDivisionList.Where(u => u.DepartmentFK == department.Id).ToList();
                var employees = new ObservableCollection<User>(users);
                GenericUtil<User>.LoadComboBoxCachedData(employees, employeeComboBox.ComboBox);
            }
            // Employees are sorted and displayed by FullName.
            employeeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
            employeeComboBox.DisplayMemberPath = "FullName";

            IsProcessing = false;
        }

        /// <summary>
        /// Method to load the cached data for the machinemaintenanceschedule work order status combobox.
        /// </summary>
        private void LoadMachineMaintenanceScheduleWorkOrderStatusComboBoxData()
        {
            IsProcessing = true;

            // Statuses come from a cache that is not limited to the division. MultiCheck lets
            // several statuses be checked at once, which the status-list filter depends on.
            GenericUtil<MachineMaintenanceScheduleWorkOrderStatus>.LoadComboBoxCachedData(CachedData.MachineMaintenanceScheduleWorkOrderStatusList, machineMaintenanceScheduleWorkOrderStatusComboBox);
            machineMaintenanceScheduleWorkOrderStatusComboBox.DisplayMemberPath = "Description";
            machineMaintenanceScheduleWorkOrderStatusComboBox.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);
            machineMaintenanceScheduleWorkOrderStatusComboBox.MultiCheck = true;

            IsProcessing = false;
        }

        /// <summary>
        /// Method to load the cached data for the machine maintenance priority combobox.
        /// </summary>
        private void LoadMachineMaintenancePriorityComboBoxData()
        {
            IsProcessing = true;

            // Priorities come from a cached list and are displayed and sorted by Description.
            GenericUtil<MachineMaintenancePriority>.LoadComboBoxCachedData(CachedData.MachineMaintenancePriorityList, machineMaintenancePriorityComboBox.ComboBox);
            machineMaintenancePriorityComboBox.DisplayMemberPath = "Description";
            machineMaintenancePriorityComboBox.ComboBox.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);

            IsProcessing = false;
        }

        /// <summary>
        /// Method to update the machine maintenance schedule work order status list.
        /// </summary>
        private void UpdateMachineMaintenanceScheduleWorkOrderStatusList()
        {
            // A new collection is built on every call, so readers always see exactly the items
            // checked right now. With nothing checked it is empty, and IsSatifySearchCondition
            // then rejects every record.
            _machineMaintenanceScheduleWorkOrderStatusList = new ObservableCollection<MachineMaintenanceScheduleWorkOrderStatus>();
            int checkedItemCount = machineMaintenanceScheduleWorkOrderStatusComboBox.CheckedItems.Count;
            for (int i = 0; i < checkedItemCount; i++)
            {
                _machineMaintenanceScheduleWorkOrderStatusList.Add(machineMaintenanceScheduleWorkOrderStatusComboBox.CheckedItems[i] as MachineMaintenanceScheduleWorkOrderStatus);
            }
        }

        /// <summary>
        /// Method to load data into main list control
        /// </summary>
        protected override void LoadMainListControlData()
        {
            // The grid and the scheduler are both emptied before the query, so rows from an
            // earlier search never appear beside new ones.
            IsProcessing = true;
            machineMaintenanceScheduleWorkOrderListDataGrid.ItemsSource = null;
            machineMaintenanceScheduleWorkOrderListScheduler.DataStorage.AppointmentStorage.Clear();

            // Nothing is queried when the work order manager did not resolve or MainListControl is
            // unset; both controls then stay empty.
            if (_machineMaintenanceScheduleWorkOrderManager != null && MainListControl != null)
            {
                // Every filter field is passed to FindByCondition together with the current
                // division. How the manager treats a null field is decided there.
                var machineMaintenanceScheduleWorkOrders = _machineMaintenanceScheduleWorkOrderManager.FindByCondition(UserContext.CurrentDivision, _workCenter, _machine,
                    _machineMaintenanceSchedule, _site, _employee, _machineMaintenanceScheduleWorkOrderStatusList, _machineMaintenancePriority, _fromDate, _toDate);
                if (machineMaintenanceScheduleWorkOrders != null)
                {
                    // The result is copied into a new ObservableCollection, which the grid binds
                    // to below.
                    _machineMaintenanceScheduleWorkOrder = new ObservableCollection<MachineMaintenanceScheduleWorkOrder>(machineMaintenanceScheduleWorkOrders);

                    int count = _machineMaintenanceScheduleWorkOrder.Count;
                    for (int i = 0; i < count; i++)
                    {
                        var machineMaintenanceScheduleWorkOrder = _machineMaintenanceScheduleWorkOrder[i];
                        // A work order gets an appointment only when it has a Machine, and the
                        // machine's description becomes the subject. Work orders without a machine
                        // appear only in the grid.
                        Appointment app = new Appointment();
                        if (machineMaintenanceScheduleWorkOrder.Machine != null)
                        {
                            app.Subject = machineMaintenanceScheduleWorkOrder.Machine.MachineDescription;

                            // Start comes from ProjectedStartDate when it is present; otherwise
                            // the appointment keeps its default start.
                            if (machineMaintenanceScheduleWorkOrder.ProjectedStartDate != null)
                            {
                                app.Start = machineMaintenanceScheduleWorkOrder.ProjectedStartDate.Value;
                            }

                            // End is set only when DueDateTime is not before the projected start.
                            // A null ProjectedStartDate makes the lifted >= comparison false, so
                            // End is left at its default. For example, start 10:00 and due 09:00
                            // also leaves End unset.
                            if (machineMaintenanceScheduleWorkOrder.DueDateTime != null && machineMaintenanceScheduleWorkOrder.DueDateTime >= machineMaintenanceScheduleWorkOrder.ProjectedStartDate)
                            {
                                app.End = machineMaintenanceScheduleWorkOrder.DueDateTime.Value;
                            }
                            // The work order is stored in Tag. SearchAppointment, the edit handler
                            // and AppointmentChanged all find their work order through it.
                            app.Tag = machineMaintenanceScheduleWorkOrder;
                            machineMaintenanceScheduleWorkOrderListScheduler.DataStorage.AppointmentStorage.Appointments.Add(app);
                        }
                    }

                    // The grid is bound only after the appointments are built, and it starts with
                    // no row selected.
                    machineMaintenanceScheduleWorkOrderListDataGrid.ItemsSource = _machineMaintenanceScheduleWorkOrder;
                    machineMaintenanceScheduleWorkOrderListDataGrid.SelectedIndex = -1;
                }
            }

            IsProcessing = false;

            base.LoadMainListControlData();
        }

        /// <summary>
        /// Method to perform custom sort
        /// </summary>
        /// <param name="column"></param>
        private void PerformCustomSort(DataGridColumn column)
        {
            // Toggles the direction. Only a column that is currently Ascending turns Descending;
            // an unsorted or Descending column turns Ascending.
            var direction = (column.SortDirection == System.ComponentModel.ListSortDirection.Ascending) ? System.ComponentModel.ListSortDirection.Descending : System.ComponentModel.ListSortDirection.Ascending;
            column.SortDirection = direction;
            // The default view over an ObservableCollection is a ListCollectionView, which this
            // cast requires. Assigning CustomSort replaces any ordering set through
            // SortDescriptions.
            ListCollectionView lcv = (ListCollectionView)CollectionViewSource.GetDefaultView(machineMaintenanceScheduleWorkOrderListDataGrid.ItemsSource);
            CustomSort cs = new CustomSort(direction, column);
            lcv.CustomSort = cs;
        }

        /// <summary>
        /// Method to setup the main list control.
        /// </summary>
        protected override void SetupMainListControl()
        {
            // The columns depend on the checked statuses: one check looks for the status coded
            // "001" (held in secondary) and one for "005" (held in closed). The status list must
            // be non-null before this runs.
            var secondary = _machineMaintenanceScheduleWorkOrderStatusList.Where(m => m.Code == "001").FirstOrDefault();
            var closed = _machineMaintenanceScheduleWorkOrderStatusList.Where(m => m.Code == "005").FirstOrDefault();
            bool hasSecondaryStatus = (secondary != null);
            bool hasClosedStatus = (closed != null);

            // Columns are rebuilt from scratch, and columnIndex tracks the next insert position so
            // the optional columns fall in order. With the default "001" and "003" checked, 14
            // columns result: the 12 fixed ones plus assigned employee and estimated downtime.
            // With "001" and "005" both checked, all 20 columns appear.
            machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Clear();

            int columnIndex = 0;

            Lorrania.Controls.LorraniaDataGridIntegerColumn dgc1 = new LorraniaDataGridIntegerColumn();
            dgc1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumber"));
            dgc1.ColumnMode = ColumnMode.ReadOnly;
            dgc1.Binding = new System.Windows.Data.Binding("MachineMaintenanceScheduleWorkOrderNumber");
            dgc1.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc1);
            columnIndex++;

            Lorrania.Controls.LorraniaDataGridTextColumn dgc2 = new LorraniaDataGridTextColumn();
            dgc2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
            dgc2.ColumnMode = ColumnMode.ReadOnly;
            dgc2.Binding = new System.Windows.Data.Binding("Machine.WorkCenter.Description");
            dgc2.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc2);
            columnIndex++;

            Lorrania.Controls.LorraniaDataGridTextColumn dgc3 = new LorraniaDataGridTextColumn();
            dgc3.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Machine"));
            dgc3.ColumnMode = ColumnMode.ReadOnly;
            dgc3.Binding = new System.Windows.Data.Binding("Machine.MachineDescription");
            dgc3.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc3);
            columnIndex++;

            Lorrania.Controls.LorraniaDataGridTextColumn dgc4 = new LorraniaDataGridTextColumn();
            dgc4.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MachineType"));
            dgc4.ColumnMode = ColumnMode.ReadOnly;
            dgc4.Binding = new System.Windows.Data.Binding("Machine.MachineType.Description");
            dgc4.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc4);
            columnIndex++;

            Lorrania.Controls.LorraniaDataGridTextColumn dgc6 = new LorraniaDataGridTextColumn();
            dgc6.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Requester"));
            dgc6.ColumnMode = ColumnMode.ReadOnly;
            dgc6.Binding = new System.Windows.Data.Binding("User.FullName");
            dgc6.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc6);
            columnIndex++;

            // The assigned employee column (User1.FullName) appears when either "001" or "005" is
            // checked.
            if (hasSecondaryStatus || hasClosedStatus)
            {
                Lorrania.Controls.LorraniaDataGridTextColumn dgc12 = new LorraniaDataGridTextColumn();
                dgc12.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AssignedEmployee"));
                dgc12.ColumnMode = ColumnMode.ReadOnly;
                dgc12.Binding = new System.Windows.Data.Binding("User1.FullName");
                dgc12.Width = System.Windows.Controls.DataGridLength.Auto;
                machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc12);
                columnIndex++;
            }

            Lorrania.Controls.LorraniaDataGridDateColumn dgc7 = new LorraniaDataGridDateColumn();
            dgc7.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
            dgc7.ColumnMode = ColumnMode.ReadOnly;
            dgc7.Binding = new System.Windows.Data.Binding("CreateDateTime");
            dgc7.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc7);
            columnIndex++;

            Lorrania.Controls.LorraniaDataGridDateTimeColumn dgc15 = new LorraniaDataGridDateTimeColumn();
            dgc15.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ProjectedStartDate"));
            dgc15.ColumnMode = ColumnMode.ReadOnly;
            dgc15.Binding = new System.Windows.Data.Binding("ProjectedStartDate");
            dgc15.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc15);
            columnIndex++;

            // The actual start and end date columns appear only when "005" is checked.
            if (hasClosedStatus)
            {
                Lorrania.Controls.LorraniaDataGridDateColumn dgc8 = new LorraniaDataGridDateColumn();
                dgc8.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActualStartDate"));
                dgc8.ColumnMode = ColumnMode.ReadOnly;
                dgc8.Binding = new System.Windows.Data.Binding("StartDateTime");
                dgc8.Width = System.Windows.Controls.DataGridLength.Auto;
                machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc8);
                columnIndex++;

                Lorrania.Controls.LorraniaDataGridDateColumn dgc9 = new LorraniaDataGridDateColumn();
                dgc9.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActualEndDate"));
                dgc9.ColumnMode = ColumnMode.ReadOnly;
                dgc9.Binding = new System.Windows.Data.Binding("EndDateTime");
                dgc9.Width = System.Windows.Controls.DataGridLength.Auto;
                machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc9);
                columnIndex++;
            }

            Lorrania.Controls.LorraniaDataGridDateTimeColumn dgc16 = new LorraniaDataGridDateTimeColumn();
            dgc16.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            dgc16.ColumnMode = ColumnMode.ReadOnly;
            dgc16.Binding = new System.Windows.Data.Binding("DueDateTime");
            dgc16.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc16);
            columnIndex++;

            Lorrania.Controls.LorraniaDataGridTextColumn dgc17 = new LorraniaDataGridTextColumn();
            dgc17.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            dgc17.ColumnMode = ColumnMode.ReadOnly;
            dgc17.Binding = new System.Windows.Data.Binding("Description");
            dgc17.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc17);
            columnIndex++;

            // The estimated downtime column appears only when "001" is checked. Its binding is
            // explicitly OneWay, so this read-only display never writes back.
            if (hasSecondaryStatus)
            {
                Lorrania.Controls.LorraniaDataGridTextColumn dgc10 = new LorraniaDataGridTextColumn();
                dgc10.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EstimatedDowntimeLabel"));
                dgc10.ColumnMode = ColumnMode.ReadOnly;
                System.Windows.Data.Binding binding = null;
                binding = new System.Windows.Data.Binding("EstimatedDownTime");
                binding.Mode = System.Windows.Data.BindingMode.OneWay;
                dgc10.Binding = binding;
                dgc10.Width = System.Windows.Controls.DataGridLength.Auto;
                machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc10);
                columnIndex++;
            }

            // Work hours, total cost, failure type and maintenance type columns appear only when
            // "005" is checked.
            if (hasClosedStatus)
            {
                Lorrania.Controls.LorraniaDataGridDecimalColumn dgc13 = new LorraniaDataGridDecimalColumn();
                dgc13.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkHours"));
                dgc13.ColumnMode = ColumnMode.ReadOnly;
                dgc13.Binding = new System.Windows.Data.Binding("WorkHours");
                dgc13.Width = System.Windows.Controls.DataGridLength.Auto;
                machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc13);
                columnIndex++;

                Lorrania.Controls.LorraniaDataGridDecimalColumn dgc14 = new LorraniaDataGridDecimalColumn();
                dgc14.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalCost"));
                dgc14.ColumnMode = ColumnMode.ReadOnly;
                dgc14.Binding = new System.Windows.Data.Binding("TotalCost");
                dgc14.Width = System.Windows.Controls.DataGridLength.Auto;
                machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc14);
                columnIndex++;

                Lorrania.Controls.LorraniaDataGridTextColumn dgc18 = new LorraniaDataGridTextColumn();
                dgc18.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "FailureType"));
                dgc18.ColumnMode = ColumnMode.ReadOnly;
                dgc18.Binding = new System.Windows.Data.Binding("FailureType.Description");
                dgc18.Width = System.Windows.Controls.DataGridLength.Auto;
                machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc18);
                columnIndex++;

                Lorrania.Controls.LorraniaDataGridTextColumn dgc19 = new LorraniaDataGridTextColumn();
                dgc19.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MaintenanceTypeLabel"));
                dgc19.ColumnMode = ColumnMode.ReadOnly;
                dgc19.Binding = new System.Windows.Data.Binding("MachineMaintenanceScheduleType.Description");
                dgc19.Width = System.Windows.Controls.DataGridLength.Auto;
                machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc19);
                columnIndex++;
            }

            Lorrania.Controls.LorraniaDataGridTextColumn dgc20 = new LorraniaDataGridTextColumn();
            dgc20.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Priority"));
            dgc20.ColumnMode = ColumnMode.ReadOnly;
            dgc20.Binding = new System.Windows.Data.Binding("MachineMaintenancePriority.Description");
            dgc20.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc20);
            columnIndex++;

            Lorrania.Controls.LorraniaDataGridDateTimeColumn dgc21 = new LorraniaDataGridDateTimeColumn();
            dgc21.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StartDate"));
            dgc21.ColumnMode = ColumnMode.ReadOnly;
            dgc21.Binding = new System.Windows.Data.Binding("StartDateTime");
            dgc21.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc21);
            columnIndex++;

            Lorrania.Controls.LorraniaDataGridTextColumn dgc22 = new LorraniaDataGridTextColumn();
            dgc22.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderStatus"));
            dgc22.ColumnMode = ColumnMode.ReadOnly;
            dgc22.Binding = new System.Windows.Data.Binding("MachineMaintenanceScheduleWorkOrderStatus.Description");
            dgc22.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleWorkOrderListDataGrid.Columns.Insert(columnIndex, dgc22);
            columnIndex++;

            // User preferences are loaded after every column is inserted, so the stored settings
            // apply to the final column set.
            machineMaintenanceScheduleWorkOrderListDataGrid.LoadUserPreferences();

            // The scheduler is reset to month view on each setup.
            machineMaintenanceScheduleWorkOrderListScheduler.ChangeStyle(machineMaintenanceScheduleWorkOrderListScheduler.MonthStyle);
            machineMaintenanceScheduleWorkOrderListDataGrid.LoadUserPreferences();
            base.SetupMainListControl();
        }

        /// <summary>
        /// Method to set controls' status.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // A null access privilege counts as denied: the window closes unless AccessPrivilege
            // is exactly true.
            if (MaintenancePermission.AccessPrivilege == null || MaintenancePermission.AccessPrivilege == false)
            {
                CloseWindow();
            }
        }

        /// <summary>
        /// Method to set the main buttons' status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // With no selected row, edit and delete are disabled. With a row selected, each is
            // enabled only when its privilege is exactly true; null counts as denied.
            if (machineMaintenanceScheduleWorkOrderListDataGrid.SelectedIndex < 0)
            {
                editButton.IsEnabled = false;
                deleteButton.IsEnabled = false;
            }
            else
            {
                editButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege == true);
                deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege != null && MaintenancePermission.DeletePrivilege == true);
            }
        }

        /// <summary>
        /// Method to handle the column display index changed event of the machine maintenance schedule work order information tab data grid
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">DataGridColumnEventArgs</param>
        private void MachineMaintenanceScheduleWorkOrderListDataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            // Walks down a fixed layout from the selected tab: TabItem, then
            // LorraniaContentControl, then LorraniaGrid, then its first child as a
            // LorraniaDataGrid. Each explicit cast throws InvalidCastException if the XAML nesting
            // differs. TabSelected is also updated along the way.
            TabSelected = machineMaintenanceScheduleInformationTabControl.SelectedIndex;
            TabItem ti = (TabItem)machineMaintenanceScheduleInformationTabControl.Items[TabSelected];
            LorraniaContentControl mcc = (LorraniaContentControl)ti.Content;
            LorraniaGrid mg = (LorraniaGrid)mcc.Content;
            LorraniaDataGrid mdg = (LorraniaDataGrid)mg.Children[0];
            // The grid's Name is set just before SaveUserPreferences is called on it.
            mdg.Name = "machineMaintenanceScheduleWorkOrderListDataGrid";
            mdg.SaveUserPreferences();
        }

        /// <summary>
        /// Event handler of the work center combobox's selection changed event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">SelectionChangedEventArgs</param>
        private void WorkCenterComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Returns early while code is setting controls itself, so the defaults applied in
            // LoadControlsData do not trigger a reload.
            if (IsProcessing == true)
            {
                return;
            }
            // A new work center cascades. The machines reload filtered by it, the machine choice
            // resets to all, and the schedules reload division-wide because _machine is cleared
            // before that load. Each Load call sits outside the IsProcessing blocks because those
            // methods set the flag back to false.
            _workCenter = workCenterComboBox.ComboBox.SelectedItem as WorkCenter;
            LoadMachineListListViewData();
            IsProcessing = true;
            forAllMachinesRadioButton.IsChecked = true;
            machineListListView.SelectedIndex = -1;
            _machine = null;
            IsProcessing = false;
            LoadMachineMaintenanceScheduleListListViewData();
            IsProcessing = true;
            forAllMachineMaintenanceSchedulesRadioButton.IsChecked = true;
            machineMaintenanceScheduleListListView.SelectedIndex = -1;
            _machineMaintenanceSchedule = null;
            IsProcessing = false;
        }

        /// <summary>
        /// Event handler of the machine's for all machines radio button's checked event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ForAllMachinesRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsProcessing == true)
            {
                return;
            }
            // Disables and clears the machine list. The schedule list then reloads with _machine
            // null, so it covers the whole division, and the schedule choice resets to all.
            IsProcessing = true;
            machineListListView.IsEnabled = false;
            machineListListView.SelectedIndex = -1;
            _machine = null;
            IsProcessing = false;
            LoadMachineMaintenanceScheduleListListViewData();
            IsProcessing = true;
            forAllMachineMaintenanceSchedulesRadioButton.IsChecked = true;
            machineMaintenanceScheduleListListView.SelectedIndex = -1;
            _machineMaintenanceSchedule = null;
            IsProcessing = false;
        }

        /// <summary>
        /// Event handler of the machine's for a specified machine radio button's checked event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ForASpecifiedMachineRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsProcessing == true)
            {
                return;
            }
            IsProcessing = true;
            // Enables the list and picks its first machine when one exists. With an empty list
            // _machine stays null, and the schedule list reloaded below covers the whole division.
            machineListListView.IsEnabled = true;
            int indexToBeSelected = -1;
            if (machineListListView.Items.Count > 0)
            {
                indexToBeSelected = 0;
            }
            machineListListView.SelectedIndex = indexToBeSelected;
            if (indexToBeSelected != -1)
            {
                _machine = machineListListView.Items.GetItemAt(indexToBeSelected) as Machine;
            }
            else
            {
                _machine = null;
            }
            IsProcessing = false;
            LoadMachineMaintenanceScheduleListListViewData();
            IsProcessing = true;
            forAllMachineMaintenanceSchedulesRadioButton.IsChecked = true;
            machineMaintenanceScheduleListListView.SelectedIndex = -1;
            _machineMaintenanceSchedule = null;
            IsProcessing = false;
        }

        /// <summary>
        /// Event handler of the machine list listview's selection changed event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">SelectionChangedEventArgs</param>
        private void MachineListListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing == true)
            {
                return;
            }
            // A selection change reloads the schedule list for the new machine; a cleared
            // selection gives null and so the division-wide list.
            _machine = machineListListView.SelectedItem as Machine;
            LoadMachineMaintenanceScheduleListListViewData();
            IsProcessing = true;
            // The schedule choice goes back to all, since the reloaded list holds only the new
            // machine's schedules.
            forAllMachineMaintenanceSchedulesRadioButton.IsChecked = true;
            machineMaintenanceScheduleListListView.SelectedIndex = -1;
            _machineMaintenanceSchedule = null;
            IsProcessing = false;
        }

        /// <summary>
        /// Event handler of the machine maintenance schedule's for all machine maintenance schedules radio button's checked event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ForAllMachineMaintenanceSchedulesRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsProcessing == true)
            {
                return;
            }
            IsProcessing = true;
            // Disables the schedule list and clears _machineMaintenanceSchedule, so no schedule
            // filter applies.
            machineMaintenanceScheduleListListView.IsEnabled = false;
            machineMaintenanceScheduleListListView.SelectedIndex = -1;
            _machineMaintenanceSchedule = null;
            IsProcessing = false;
        }

        /// <summary>
        /// Event handler of the machine maintenance schedule's for a specified machine maintenance schedule radio button's checked event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ForASpecifiedMachineMaintenanceScheduleRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsProcessing == true)
            {
                return;
            }
            IsProcessing = true;
            // Enables the list and selects its first schedule when there is one; an empty list
            // leaves the schedule filter null.
            machineMaintenanceScheduleListListView.IsEnabled = true;
            int indexToBeSelected = -1;
            if (machineMaintenanceScheduleListListView.Items.Count > 0)
            {
                indexToBeSelected = 0;
            }
            machineMaintenanceScheduleListListView.SelectedIndex = indexToBeSelected;
            if (indexToBeSelected != -1)
            {
                _machineMaintenanceSchedule = machineMaintenanceScheduleListListView.Items.GetItemAt(indexToBeSelected) as MachineMaintenanceSchedule;
            }
            else
            {
                _machineMaintenanceSchedule = null;
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Event handler of the machine maintenance schedule list's selection changed event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">SelectionChangedEventArgs</param>
        private void MachineMaintenanceScheduleListListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing == true)
            {
                return;
            }
            // Stores the selected schedule, or null when the selection is cleared.
            _machineMaintenanceSchedule = machineMaintenanceScheduleListListView.SelectedItem as MachineMaintenanceSchedule;
        }

        /// <summary>
        /// Event handler of the site combobox's selection changed event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">SelectionChangedEventArgs</param>
        private void SiteComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing == true)
            {
                return;
            }
            // The site, employee, priority and date handlers only record the value; it takes
            // effect at the next Search click.
            _site = siteComboBox.ComboBox.SelectedItem as Site;
        }

        /// <summary>
        /// Event handler of the employee combobox's selection changed event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">SelectionChangedEventArgs</param>
        private void EmployeeComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing == true)
            {
                return;
            }
            // _employee is also reset by DepartmentComboBox_Changed after the employee list
            // reloads.
            _employee = employeeComboBox.ComboBox.SelectedItem as User;
        }

        /// <summary>
        /// Event handler of the machine maintenance schedule work order status combobox's checked event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void MachineMaintenanceScheduleWorkOrderStatusComboBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsProcessing == true)
            {
                return;
            }

            // Checking a status rebuilds the whole list from CheckedItems instead of adding one
            // item.
            UpdateMachineMaintenanceScheduleWorkOrderStatusList();
        }

        /// <summary>
        /// Event handler of the machine maintenance schedule work order status combobox's unchecked event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void MachineMaintenanceScheduleWorkOrderStatusComboBox_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsProcessing == true)
            {
                return;
            }

            // Unchecking works the same way, so the list always mirrors the combobox.
            UpdateMachineMaintenanceScheduleWorkOrderStatusList();
        }

        /// <summary>
        /// Event handler of the machine maintenance priority combobox's selection changed event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">SelectionChangedEventArgs</param>
        private void MachineMaintenancePriorityComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing == true)
            {
                return;
            }
            // A null priority means IsSatifySearchCondition skips the priority test.
            _machineMaintenancePriority = machineMaintenancePriorityComboBox.ComboBox.SelectedItem as MachineMaintenancePriority;
        }

        /// <summary>
        /// Event handler of the date range picker's start date changed event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedPropertyChangedEventArgs</param>
        private void DateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing == true)
            {
                return;
            }

            // Dates are only stored here; ValidateDateRange checks whether they form a valid pair
            // when Search is clicked.
            _fromDate = dateRangePicker.StartDate;
        }

        /// <summary>
        /// Event handler of the date range picker's end date changed event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedPropertyChangedEventArgs</param>
        private void DateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing == true)
            {
                return;
            }

            _toDate = dateRangePicker.EndDate;
        }

        /// <summary>
        /// Event handler of the search button's click event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            // Search is the only path that applies the recorded filters. An invalid range shows a
            // warning and leaves the current results as they are.
            if (ValidateDateRange() == true)
            {
                LoadMainListControlData();
            }
        }

        /// <summary>
        /// Method to validate date range.
        /// </summary>
        /// <returns></returns>
        private bool ValidateDateRange()
        {
            // Both dates or neither must be set, and from must not be after to. For example, from
            // the 10th and to the 5th fails with the invalid-range message; only a to date fails
            // with the from-blank message; only a from date fails with the to-blank message. Both
            // null, or equal dates, pass. Each failure focuses the picker and returns false.
            if (_fromDate != null && _toDate != null)
            {
                if (_fromDate > _toDate)
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "InvalidDateRangeValidationDialogMessage"));
                    dateRangePicker.Focus();
                    return false;
                }
            }
            else
            {
                if (_fromDate == null)
                {
                    if (_toDate != null)
                    {
                        Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "FromDateBlankValidationDialogMessage"));
                        dateRangePicker.Focus();
                        return false;
                    }
                }
                else
                {
                    if (_toDate == null)
                    {
                        Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ToDateBlankValidationDialogMessage"));
                        dateRangePicker.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Method to show edit data dialog.
        /// </summary>
        /// <returns></returns>
        protected override BusinessEntityBase ShowEditDataDialog()
        {
            // The dialog receives the work order held in WorkingData, and whatever entity it
            // returns goes back to the base class.
            return Lorrania.PreventiveMaintenance.UIManager.UIManager.ShowMachineMaintenanceScheduleWorkOrderMaintenanceDialog(MachineMaintenanceScheduleWorkOrder);
        }

        /// <summary>
        /// Method to save data to database.
        /// </summary>
        protected override bool SaveData(ref BusinessEntityBase data)
        {
            // When data is not a work order or the manager is missing, nothing is saved and true
            // is returned.
            var machineMaintenanceScheduleWorkOrder = data as MachineMaintenanceScheduleWorkOrder;
            if (machineMaintenanceScheduleWorkOrder != null && _machineMaintenanceScheduleWorkOrderManager != null)
            {
                // IsProcessing is raised for the save and lowered on both the success and the
                // failure path.
                IsProcessing = true;
                try
                {
                    // After Save, the record is re-read by Id and assigned through ref, so callers
                    // continue with the stored version rather than the edited instance.
                    _machineMaintenanceScheduleWorkOrderManager.Save(machineMaintenanceScheduleWorkOrder);
                    data = _machineMaintenanceScheduleWorkOrderManager.FindById(machineMaintenanceScheduleWorkOrder.Id);
                }
                catch (Exception ex)
                {
                    // On any exception, a message including ex.ToString() is shown, the flag is
                    // lowered and false is returned. data is not reassigned on this path.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Method to check whether data satisfies search condition.
        /// </summary>
        /// <param name="newData"></param>
        /// <returns></returns>
        protected override bool IsSatifySearchCondition(BusinessEntityBase newData)
        {
            // Decides whether an edited record still belongs in the current result by re-applying
            // the filter fields in memory. Anything that is not a work order passes, and every
            // null filter field is skipped.
            var newMachineMaintenanceScheduleWorkOrder = newData as MachineMaintenanceScheduleWorkOrder;
            if (newMachineMaintenanceScheduleWorkOrder != null)
            {
                if (_workCenter != null)
                {
                    // A work center filter rejects work orders with no machine, then compares the
                    // machine's WorkCenter by Equals.
                    if (newMachineMaintenanceScheduleWorkOrder.Machine == null)
                    {
                        return false;
                    }
                    if (!newMachineMaintenanceScheduleWorkOrder.Machine.WorkCenter.Equals(_workCenter))
                    {
                        return false;
                    }
                }
                if (_site != null)
                {
                    // The site is compared with the machine's Site; a work order with no machine
                    // fails.
                    if (newMachineMaintenanceScheduleWorkOrder.Machine == null || !_site.Equals(newMachineMaintenanceScheduleWorkOrder.Machine.Site))
                    {
                        return false;
                    }
                }
                // The machine, schedule, employee and priority filters each require Equals with
                // the stored selection.
                if (_machine != null)
                {
                    if (!newMachineMaintenanceScheduleWorkOrder.Machine.Equals(_machine))
                    {
                        return false;
                    }
                }
                if (_machineMaintenanceSchedule != null)
                {
                    if (!_machineMaintenanceSchedule.Equals(newMachineMaintenanceScheduleWorkOrder.MachineMaintenanceSchedule))
                    {
                        return false;
                    }
                }
                if (_employee != null)
                {
                    // The employee filter is tested against the work order's Creator.
                    if (!newMachineMaintenanceScheduleWorkOrder.Creator.Equals(_employee))
                    {
                        return false;
                    }
                }
                // The work order's status must equal one of the checked statuses. An empty list
                // matches nothing, so every record is rejected.
                if (_machineMaintenanceScheduleWorkOrderStatusList != null)
                {
                    bool isMember = false;
                    int itemCount = _machineMaintenanceScheduleWorkOrderStatusList.Count;
                    for (int i = 0; i < itemCount; i++)
                    {
                        if (newMachineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderStatus.Equals(_machineMaintenanceScheduleWorkOrderStatusList[i]))
                        {
                            isMember = true;
                            break;
                        }
                    }
                    if (isMember != true)
                    {
                        return false;
                    }
                }
                if (_machineMaintenancePriority != null)
                {
                    if (!newMachineMaintenanceScheduleWorkOrder.MachineMaintenancePriority.Equals(_machineMaintenancePriority))
                    {
                        return false;
                    }
                }
                // The date test applies only when both ends are set, and it is inclusive: a
                // projected start equal to either bound passes. A null ProjectedStartDate makes
                // both lifted comparisons false, so such a record passes.
                if (_fromDate != null && _toDate != null)
                {
                    if (newMachineMaintenanceScheduleWorkOrder.ProjectedStartDate < _fromDate.Value || newMachineMaintenanceScheduleWorkOrder.ProjectedStartDate > _toDate.Value)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Method to replace data.
        /// </summary>
        /// <param name="oldData"></param>
        /// <param name="newData"></param>
        protected override void ReplaceData(BusinessEntityBase oldData, BusinessEntityBase newData)
        {
            // Keeps the row's position by taking the old record's index before removing it and
            // inserting the new record there. For example, an old record at index 3 of 10 is
            // replaced at index 3. The old record must be in the collection; otherwise IndexOf
            // returns -1 and Insert at -1 throws.
            var itemsSource = machineMaintenanceScheduleWorkOrderListDataGrid.ItemsSource as ObservableCollection<MachineMaintenanceScheduleWorkOrder>;
            var oldMachineMaintenanceScheduleWorkOrder = oldData as MachineMaintenanceScheduleWorkOrder;
            int itemIndex = itemsSource.IndexOf(oldMachineMaintenanceScheduleWorkOrder);
            itemsSource.Remove(oldMachineMaintenanceScheduleWorkOrder);
            itemsSource.Insert(itemIndex, newData as MachineMaintenanceScheduleWorkOrder);
        }

        /// <summary>
        /// Method to remove data.
        /// </summary>
        /// <param name="data"></param>
        protected override void RemoveData(BusinessEntityBase data)
        {
            var itemsSource = machineMaintenanceScheduleWorkOrderListDataGrid.ItemsSource as ObservableCollection<MachineMaintenanceScheduleWorkOrder>;
            // Removing from the bound collection updates the grid; the appointment is removed
            // separately in EndDelete.
            itemsSource.Remove(data as MachineMaintenanceScheduleWorkOrder);
        }

        /// <summary>
        /// Method to end edit.
        /// </summary>
        /// <param name="returnData"></param>
        protected override void EndEdit(BusinessEntityBase returnData)
        {
            // The appointment tagged with the work order in WorkingData is removed first, so an
            // edited record never ends up with two appointments.
            Appointment app = SearchAppointment(MachineMaintenanceScheduleWorkOrder);
            if (app != null)
            {
                machineMaintenanceScheduleWorkOrderListScheduler.DataStorage.AppointmentStorage.Appointments.Remove(app);
            }
            // A new appointment is added only when the returned record still satisfies the
            // filters; otherwise the record leaves the scheduler. Unlike the initial load, a
            // record with no machine still gets an appointment here, titled with its Description.
            if (IsSatifySearchCondition(returnData) == true)
            {
                MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrderAfter = returnData as MachineMaintenanceScheduleWorkOrder;
                app = new Appointment();
                app.Subject = machineMaintenanceScheduleWorkOrderAfter.Machine != null ? machineMaintenanceScheduleWorkOrderAfter.Machine.MachineDescription : machineMaintenanceScheduleWorkOrderAfter.Description;

                if (machineMaintenanceScheduleWorkOrderAfter.ProjectedStartDate != null)
                {
                    app.Start = machineMaintenanceScheduleWorkOrderAfter.ProjectedStartDate.Value;
                }

                // End follows the same rule as the initial load: it is set only when DueDateTime
                // is not before ProjectedStartDate.
                if (machineMaintenanceScheduleWorkOrderAfter.DueDateTime != null && machineMaintenanceScheduleWorkOrderAfter.DueDateTime >= machineMaintenanceScheduleWorkOrderAfter.ProjectedStartDate)
                {
                    app.End = machineMaintenanceScheduleWorkOrderAfter.DueDateTime.Value;
                }
                app.Tag = machineMaintenanceScheduleWorkOrderAfter;
                machineMaintenanceScheduleWorkOrderListScheduler.DataStorage.AppointmentStorage.Appointments.Add(app);
            }
            // The base EndEdit runs after the scheduler is updated.
            base.EndEdit(returnData);
        }

        /// <summary>
        /// Method to search appoinment based on machine maintenance schedule work order.
        /// </summary>
        /// <param name="machineMaintenanceScheduleWorkOrder"></param>
        /// <returns></returns>
        private Appointment SearchAppointment(MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder)
        {
            // Scans the appointments in order and returns the first whose Tag equals the work
            // order by Equals. Appointments without a work order tag are skipped, and null is
            // returned when none match.
            Appointment appToBeReturned = null;
            int count = machineMaintenanceScheduleWorkOrderListScheduler.DataStorage.AppointmentStorage.Appointments.Count;
            for (int i = 0; i < count; i++)
            {
                var app = machineMaintenanceScheduleWorkOrderListScheduler.DataStorage.AppointmentStorage.Appointments[i];
                var machineMaintenanceScheduleWorkOrder1 = app.Tag as MachineMaintenanceScheduleWorkOrder;
                if (machineMaintenanceScheduleWorkOrder1 != null && machineMaintenanceScheduleWorkOrder1.Equals(machineMaintenanceScheduleWorkOrder))
                {
                    appToBeReturned = app;
                    break;
                }
            }
            return appToBeReturned;
        }

        /// <summary>
        /// Method to delete data.
        /// </summary>
        protected override bool DeleteData()
        {
            // Deletes the work order held in WorkingData. With no current work order or no
            // manager, it reports success without deleting. An exception shows a message, lowers
            // the flag and returns false.
            if (MachineMaintenanceScheduleWorkOrder != null && _machineMaintenanceScheduleWorkOrderManager != null)
            {
                IsProcessing = true;
                try
                {
                    _machineMaintenanceScheduleWorkOrderManager.Delete(MachineMaintenanceScheduleWorkOrder);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Method to end delete.
        /// </summary>
        /// <param name="index"></param>
        protected override void EndDelete(int index)
        {
            // The matching appointment is removed before base.EndDelete runs.
            Appointment app = SearchAppointment(MachineMaintenanceScheduleWorkOrder);
            if (app != null)
            {
                machineMaintenanceScheduleWorkOrderListScheduler.DataStorage.AppointmentStorage.Appointments.Remove(app);
            }
            base.EndDelete(index);
        }
        #endregion

        #region Scheduler Events
        /// <summary>
        /// Marks the scheduler's add action as handled and adds nothing itself.
        /// </summary>
        private void MachineMaintenanceScheduleWorkOrderListScheduler_UserAddingAppointment(object sender, AppointmentActionEventArgs e)
        {
            // signal the event was handled
            e.Handled = true;
        }

        /// <summary>
        /// Event handler of the appointment grid page's user editing appointment event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">AppointmentActionEventArgs</param>
        private void MachineMaintenanceScheduleWorkOrderListScheduler_UserEditingAppointment(object sender, AppointmentActionEventArgs e)
        {
            // signal the event was handled
            e.Handled = true;
            // Appointments without a Tag are ignored. Otherwise the tagged work order becomes
            // WorkingData and the selected grid row before the base Edit flow runs, so the edit
            // acts on the same record a grid edit would.
            if (e.Appointment.Tag != null)
            {
                MachineMaintenanceScheduleWorkOrder = e.Appointment.Tag as MachineMaintenanceScheduleWorkOrder;
                machineMaintenanceScheduleWorkOrderListDataGrid.SelectedItem = MachineMaintenanceScheduleWorkOrder;
                Edit();
            }
        }

        /// <summary>
        /// Marked as handled; no deletion is performed here.
        /// </summary>
        private void MachineMaintenanceScheduleWorkOrderListScheduler_UserDeletingAppointment(object sender, AppointmentActionEventArgs e)
        {
            // signal the event was handled
            e.Handled = true;
        }

        private void MachineMaintenanceScheduleWorkOrderListScheduler_AppointmentChanged(object sender, AppointmentActionEventArgs e)
        {
            // The Tag links back to the work order whose times are restored or saved below.
            var appointment = e.Appointment;
            var machineMaintenanceScheduleWorkOrder = appointment.Tag as MachineMaintenanceScheduleWorkOrder;

            // When ModifyPrivilege is exactly false, the appointment's Start and End are put back
            // from the work order, undoing the change on screen. End is restored only under the
            // same DueDateTime rule used when loading. A null privilege falls to the save branch.
            if (MaintenancePermission.ModifyPrivilege == false)
            {
                if (machineMaintenanceScheduleWorkOrder.ProjectedStartDate != null)
                {
                    appointment.Start = machineMaintenanceScheduleWorkOrder.ProjectedStartDate.Value;
                }

                if (machineMaintenanceScheduleWorkOrder.DueDateTime != null && machineMaintenanceScheduleWorkOrder.DueDateTime >= machineMaintenanceScheduleWorkOrder.ProjectedStartDate)
                {
                    appointment.End = machineMaintenanceScheduleWorkOrder.DueDateTime.Value;
                }
            }
            else
            {
                // Saves on every second change event. The first event sets the counter to 1 and
                // does nothing; the second sets it back to 0 and saves the appointment's current
                // Start and End.
                _changeCount++;
                if (_changeCount == 2)
                {
                    _changeCount = 0;
                    // The counter is reset before the save.
                    ChangeWorkOrderSchedule(machineMaintenanceScheduleWorkOrder, appointment.Start, appointment.End);
                }
            }
        }

        /// <summary>
        /// Method to change work scheduled from work order
        /// </summary>
        /// <param name="machineMaintenanceScheduleWorkOrder"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        private void ChangeWorkOrderSchedule(MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder, DateTime startTime, DateTime endTime)
        {
            // The work order becomes WorkingData and the selected grid row. A fresh copy is then
            // loaded by Id, so the new times are applied to stored data rather than to the
            // displayed instance.
            MachineMaintenanceScheduleWorkOrder = machineMaintenanceScheduleWorkOrder;
            machineMaintenanceScheduleWorkOrderListDataGrid.SelectedItem = MachineMaintenanceScheduleWorkOrder;
            var data = _machineMaintenanceScheduleWorkOrderManager.FindById(MachineMaintenanceScheduleWorkOrder.Id);
            // After this step ProjectedStartDate always equals startTime: a null or different
            // value is replaced, and an equal one already matches.
            if (data.ProjectedStartDate == null || data.ProjectedStartDate != startTime)
            {
                data.ProjectedStartDate = startTime;
            }
            // DueDateTime takes the appointment end unconditionally, and IsChanged is set before
            // saving.
            data.DueDateTime = endTime;
            data.IsChanged = true;
            BusinessEntityBase returnData = data;
            // A failed save returns without base.EndEdit; SaveData has already shown the error.
            bool dataSaved = SaveData(ref returnData);
            if (dataSaved == false)
            {
                return;
            }
            // base.EndEdit is called directly, which skips this class's EndEdit override. The
            // appointment already moved on screen is kept rather than removed and rebuilt.
            base.EndEdit(returnData);
        }
        
        /// <summary>
        /// Event handler of the day button's click event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void DayButton_Click(object sender, RoutedEventArgs e)
        {
            // Switches the scheduler to its one-day view.
            machineMaintenanceScheduleWorkOrderListScheduler.ChangeStyle(machineMaintenanceScheduleWorkOrderListScheduler.OneDayStyle);
        }

        /// <summary>
        /// Event handler of the week button's click event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void WeekButton_Click(object sender, RoutedEventArgs e)
        {
            // Switches to the week view.
            machineMaintenanceScheduleWorkOrderListScheduler.ChangeStyle(machineMaintenanceScheduleWorkOrderListScheduler.WeekStyle);
        }

        /// <summary>
        /// Event handler of the month button's click event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void MonthButton_Click(object sender, RoutedEventArgs e)
        {
            // Switches to the month view, the same style SetupMainListControl applies.
            machineMaintenanceScheduleWorkOrderListScheduler.ChangeStyle(machineMaintenanceScheduleWorkOrderListScheduler.MonthStyle);
        }

        /// <summary>
        /// Event handler of the today button's click event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void TodayButton_Click(object sender, RoutedEventArgs e)
        {
            // Moves the scheduler's selected date to the current local date and time.
            machineMaintenanceScheduleWorkOrderListScheduler.SelectedDateTime = DateTime.Now;
        }

        /// <summary>
        /// Event handler of the previous button's click event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            // Steps back by the visible period: one day in day view, seven days in week view, and
            // one month in any other style. AddMonths clamps to the end of the month, so 31 March
            // goes back to 28 or 29 February.
            if (machineMaintenanceScheduleWorkOrderListScheduler.Style.Equals(machineMaintenanceScheduleWorkOrderListScheduler.OneDayStyle))
            {
                machineMaintenanceScheduleWorkOrderListScheduler.SelectedDateTime = machineMaintenanceScheduleWorkOrderListScheduler.SelectedDateTime.AddDays(-1);
            }
            else if (machineMaintenanceScheduleWorkOrderListScheduler.Style.Equals(machineMaintenanceScheduleWorkOrderListScheduler.WeekStyle))
            {
                machineMaintenanceScheduleWorkOrderListScheduler.SelectedDateTime = machineMaintenanceScheduleWorkOrderListScheduler.SelectedDateTime.AddDays(-7);
            }
            else
            {
                machineMaintenanceScheduleWorkOrderListScheduler.SelectedDateTime = machineMaintenanceScheduleWorkOrderListScheduler.SelectedDateTime.AddMonths(-1);
            }
        }

        /// <summary>
        /// Event handler of the next button's click event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            // Steps forward by the same periods. For example, 31 January in month view moves to 28
            // or 29 February.
            if (machineMaintenanceScheduleWorkOrderListScheduler.Style.Equals(machineMaintenanceScheduleWorkOrderListScheduler.OneDayStyle))
            {
                machineMaintenanceScheduleWorkOrderListScheduler.SelectedDateTime = machineMaintenanceScheduleWorkOrderListScheduler.SelectedDateTime.AddDays(1);
            }
            else if (machineMaintenanceScheduleWorkOrderListScheduler.Style.Equals(machineMaintenanceScheduleWorkOrderListScheduler.WeekStyle))
            {
                machineMaintenanceScheduleWorkOrderListScheduler.SelectedDateTime = machineMaintenanceScheduleWorkOrderListScheduler.SelectedDateTime.AddDays(7);
            }
            else
            {
                machineMaintenanceScheduleWorkOrderListScheduler.SelectedDateTime = machineMaintenanceScheduleWorkOrderListScheduler.SelectedDateTime.AddMonths(1);
            }
        }
        #endregion

        #region Printing
        /// <summary>
        /// Method to create report
        /// </summary>
        /// <param name="reportDivision"></param>
        /// <returns></returns>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            // Picks a report class by the report type code. A null reportDivision, a null Report
            // or an unlisted code returns null.
            LorraniaReport report = null;
            if (reportDivision != null)
            {
                var rptMst = reportDivision.Report;
                if (rptMst != null)
                {
                    var reportType = rptMst.ReportType;
                    switch (reportType.Code)
                    {
                        case "014001":
                            report = new Reports.Design.MachineMaintenanceWorkOrderReport();
                            break;
                        case "014002":
                            report = new Reports.Design.MaintenanceWorkOrderReport();
                            break;
                    }
                }
            }
            return report;
        }

        /// <summary>
        /// Method to load report data
        /// </summary>
        /// <returns></returns>
        protected override object LoadReportData()
        {
            // Returns the collection from the last search. It is also the grid's ItemsSource, so
            // changes made through ReplaceData and RemoveData are included. It is null before the
            // first search that returns data.
            return _machineMaintenanceScheduleWorkOrder;
        }
        #endregion

        #endregion

        #region Event Listeners
        private void machineMaintenanceScheduleWorkOrderListDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // A sort member path containing ".MachineType" after its first character, such as
            // "Machine.MachineType.Description" (found at index 7), is handled with the custom
            // sort. Every other column keeps the grid's default sorting.
            if (e.Column.SortMemberPath.ToString().IndexOf(".MachineType") > 0)
            {
                e.Handled = true;
                this.PerformCustomSort(e.Column);
            }
        }
        #endregion
    }
}
