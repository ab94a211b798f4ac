/*
 * Runs the WPF maintenance screen for work centers: a list of the current division's work centers,
 * a detail form bound to the selected WorkCenter, and two sub-lists for that work center's
 * employees and machines. The overrides below are hooks of the base maintenance class, covering
 * setup, list and combo loading, new and existing records, and save, delete, copy and report.
 * Employee and machine changes go through dialogs. For a stored work center they are saved at once
 * through their own managers; for a new one, add, edit and delete stay in memory and the record is
 * marked edited. IsProcessing wraps programmatic selection changes so the SelectionChanged
 * handlers do not overwrite the tracked _machine and _workCenterEmployee, and
 * MaintenancePermission decides which fields and buttons are enabled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Maintenance.Report.Design;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using UIManagerMaintenance=Lorrania.Maintenance.UIManager.UIManager;
using Setup = Lorrania.Client.Setup;

namespace Lorrania.Maintenance
{
    public partial class WorkCenterMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Private Field Variables
        /// <summary>
        /// Managers are obtained in Initialize; most methods below check them for null and quietly
        /// skip their work if Initialize has not run yet.
        /// </summary>
        private IWorkCenterManager _workCenterManager = null;
        private IMachineManager _machineManager = null;
        private IWorkCenterEmployeeManager _workCenterEmployeeManager = null;

        /// <summary>
        /// Currently selected machine and employee. The SelectionChanged handlers keep them in step
        /// with user clicks, and code that changes the selection itself assigns them directly while
        /// IsProcessing is set. The edit and delete actions act on these fields, not on the list
        /// views' SelectedItem.
        /// </summary>
        private Machine _machine = null;
        private WorkCenterEmployee _workCenterEmployee = null;

        /// <summary>
        /// Holds the collection captured by the last print click; LoadReportData hands this object
        /// back as the report's data, and it stays null until a print is requested.
        /// </summary>
        private object _printCollection = null;
        #endregion

        #region Private Properties
        /// <summary>
        /// Typed view over the base class's WorkingData; assigning it replaces the record the whole
        /// form works on, and reading it gives null when WorkingData holds anything other than a
        /// WorkCenter.
        /// </summary>
        private WorkCenter WorkCenter { get { return WorkingData as WorkCenter; } set { WorkingData = value; } }
        #endregion

        #region Constructor
        public WorkCenterMaintenance()
        {
            InitializeComponent();
        }
        #endregion

        #region Base Method Overrides
        /// <summary>
        /// Gets the three managers from the factory before anything else, because the load and save
        /// methods below test these fields for null and do nothing without them.
        /// </summary>
        public override void Initialize()
        {
            _workCenterManager = ManagerFactory.GetInstance().GetManager<IWorkCenterManager>();
            _machineManager = ManagerFactory.GetInstance().GetManager<IMachineManager>();
            _workCenterEmployeeManager = ManagerFactory.GetInstance().GetManager<IWorkCenterEmployeeManager>();

            // The module codes and MainListControl are assigned before base.Initialize() is
            // called, so they are already in place for whatever the base class does there.
            MaintenanceModuleCode = "025";
            MaintenanceModulePermissionCode = "025001";

            MainListControl = workCenterListView;

            base.Initialize();
        }

        /// <summary>
        /// Builds the actions handed to the base class. The first three compile named manager
        /// functions ahead of use. The last four run a lookup for key -1 on each cached list and
        /// throw the result away, so their only effect is whatever reading those lists does.
        /// </summary>
        protected override List<System.Action> CreateActionList()
        {
            return new List<System.Action>()
                       {
                           () => _workCenterManager.CompileFunction("FindById"),
                           () => _machineManager.CompileFunction("FindById"),
                           () => _workCenterEmployeeManager.CompileFunction("FindByWorkCenterId"),
                           () =>
                           CachedData.OperationList.Where(operation1 => operation1.OperationPK == -1).FirstOrDefault(),
                           () =>
                               CachedData.DepartmentFromCurrentDivisionList.Where(
                                   department1 => department1.DepartmentPK == -1).FirstOrDefault(),
                           () =>
                               CachedData.WorkCenterTypeList.Where(
                                   workCenterType1 => workCenterType1.WorkCenterTypePK == -1).FirstOrDefault(),
                           () =>
                               CachedData.WorkCenterFromCurrentDivisionList.Where(
                                   workCenter1 => workCenter1.WorkCenterPK == -1).FirstOrDefault()
                       };
        }

        /// <summary>
        /// Fills the three combo boxes before calling the base, so their item lists exist by the
        /// time the base continues with bindings that select items in them.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadDefaultOperationComboBox();
            LoadDepartmentComboBoxData();
            LoadTypeComboBoxData();

            base.LoadControlsData();
        }

        /// <summary>
        /// Sets ItemsSource to null first so the old list is released before the new one is
        /// attached. With a work center loaded, only operations whose WorkCenterFK equals its Id
        /// are offered; without one, every cached operation is shown.
        /// </summary>
        private void LoadDefaultOperationComboBox()
        {
            IsProcessing = true;

            defaultOperationComboBox.ComboBox.ItemsSource = null;
            // Example: if the current work center has Id 12, only cached operations with
            // WorkCenterFK 12 appear, so the selectable default operation always belongs to this
            // work center.
            if (WorkCenter != null)
            {
                defaultOperationComboBox.ComboBox.ItemsSource =
                    CachedData.OperationList.Where(o => o.WorkCenterFK == WorkCenter.Id).ToList();
            }
            else
            {
                defaultOperationComboBox.ComboBox.ItemsSource = CachedData.OperationList.ToList();
            }
            // The sort and display path are set after ItemsSource, so the items shown are ordered
            // and labelled by their Name property.
            defaultOperationComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));

            defaultOperationComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        /// <summary>
        /// Department choices come from the cached list for the current division and are sorted and
        /// displayed by the field name held in GUIFieldNameDefinition.
        /// </summary>
        private void LoadDepartmentComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<Department>.LoadComboBoxCachedData(CachedData.DepartmentFromCurrentDivisionList, departmentComboBox.ComboBox);
            departmentComboBox.ComboBox.Sort(GUIFieldNameDefinition.DEPARTMENT_NAME, System.ComponentModel.ListSortDirection.Ascending);
            departmentComboBox.DisplayMemberPath = GUIFieldNameDefinition.DEPARTMENT_NAME;

            IsProcessing = false;
        }

        /// <summary>
        /// Same pattern as the department combo, using the cached work center types and their
        /// description field for both sorting and display.
        /// </summary>
        private void LoadTypeComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<WorkCenterType>.LoadComboBoxCachedData(CachedData.WorkCenterTypeList, workCenterTypeComboBox.ComboBox);
            workCenterTypeComboBox.ComboBox.Sort(GUIFieldNameDefinition.WORKCENTER_TYPE_DESCRIPTION, System.ComponentModel.ListSortDirection.Ascending);
            workCenterTypeComboBox.DisplayMemberPath = GUIFieldNameDefinition.WORKCENTER_TYPE_DESCRIPTION;

            IsProcessing = false;
        }

        /// <summary>
        /// Works only after Initialize has set both the manager and MainListControl; otherwise
        /// nothing is loaded and the base method is not called either.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            if (_workCenterManager != null && MainListControl != null)
            {
                IsProcessing = true;

                // The main list shows the cached work centers of the current division, not a fresh
                // query, so it reflects the cache as last reloaded by the End* methods.
                GenericUtil<WorkCenter>.LoadListViewCachedData(CachedData.WorkCenterFromCurrentDivisionList, MainListControl as LorraniaListView);
                workCenterListView.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Code", System.ComponentModel.ListSortDirection.Ascending));

                IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// Builds a two-column grid for the main list, Code at width 70 and Description at width
        /// 200, with localized headers, and sorts the list by Code.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            System.Windows.Controls.GridViewColumn gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code", TextAlignment.Left, null, 70);
            gridView.Columns.Insert(0, gridViewColumn);

            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"), TextAlignment.Center, "Description", TextAlignment.Left, null, 200);
            gridView.Columns.Insert(1, gridViewColumn);

            workCenterListView.Sort("Code", System.ComponentModel.ListSortDirection.Ascending);
            workCenterListView.View = gridView;
        }

        /// <summary>
        /// Defaults for a new work center: the user's current division, Monday to Friday enabled at
        /// 8 hours each, Saturday and Sunday disabled, active, and not a non-production asset.
        /// </summary>
        protected override void CreateData()
        {
            WorkCenter = new WorkCenter();
            WorkCenter.Division = UserContext.CurrentDivision;

            WorkCenter.Monday = true;
            WorkCenter.MondayHours = 8M;
            WorkCenter.Tuesday = true;
            WorkCenter.TuesdayHours = 8M;
            WorkCenter.Wednesday = true;
            WorkCenter.WednesdayHours = 8M;
            WorkCenter.Thursday = true;
            WorkCenter.ThursdayHours = 8M;
            WorkCenter.Friday = true;
            WorkCenter.FridayHours = 8M;
            // The weekend hours are left at whatever a new WorkCenter holds; only the weekday
            // hours get the 8M default.
            WorkCenter.Saturday = false;
            WorkCenter.Sunday = false;

            WorkCenter.Active = true;
            WorkCenter.NonProductionAsset = false;
        }

        /// <summary>
        /// Every binding gives only a property path, so each resolves against the control's
        /// DataContext, which is not set in this method. A path must match the WorkCenter property
        /// name exactly, including odd casing such as "HourlyOverHead".
        /// </summary>
        protected override void SetBinding()
        {
            codeTextBox.TextBox.SetBinding(TextBox.TextProperty, "Code");
            workCenterTextBox.TextBox.SetBinding(TextBox.TextProperty, "Description");

            activeCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Active");

            capacityHoursTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "CapacityHours");
            hourlyOverheadTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "HourlyOverHead");
            hourlyRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "HourlyRate");
            lagTimeTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "LagTime");
            minutesPerPartTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MinutesPerPart");

            nonProductionAssestCheckBox.SetBinding(CheckBox.IsCheckedProperty, "NonProductionAsset");

            setupRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupRate");
            setupTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupTime");

            stagingTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StagingTime");
            tearDownTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TearDownTime");
            transitTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TransitTime");
            waitTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "WaitTime");
            // The three combo boxes bind SelectedItem to an object property, so the bound
            // Operation, Department or WorkCenterType must be an item in the combo's list for it
            // to show as selected.
            defaultOperationComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Operation");
            departmentComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Department");
            workCenterTypeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "WorkCenterType");

            mondayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Monday");
            tuesdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Tuesday");
            wednesdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Wednesday");
            thursdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Thursday");
            fridayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Friday");
            saturdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Saturday");
            sundayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Sunday");

            mondayTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MondayHours");
            tuesdayTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TuesdayHours");
            wednesdayTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "WednesdayHours");
            thursdayTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ThursdayHours");
            fridayTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "FridayHours");
            saturdayTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SaturdayHours");
            sundayTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SundayHours");

            monthlyPaymentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MonthlyPayments");
            squareFeetSpaceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SquareFeetSpace");
            monthlyMiscellaneousTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MonthlyMiscellaneous");
            manufactureSuppliesTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ManufactureSupplies");
            productionPercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PercentOfProductivity");

            averageEmployeeOverheadRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "AverageEmployeeOverheadRate");
            averageEmployeeRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "AverageEmployeeRate");

            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
        }

        /// <summary>
        /// For a new record only the employee list is loaded. The machine list is not loaded here,
        /// and SetControlsStatus hides both sub-list tabs while IsNew.
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            LoadWorkCenterEmployeeListViewData();

            base.LoadControlsDataForCreateNew();
        }

        /// <summary>
        /// Employees are read through the manager by work center Id rather than from a cache. The
        /// result is wrapped in a new ObservableCollection and stored on the WorkCenter, and the
        /// list view is bound to that same collection.
        /// </summary>
        private void LoadWorkCenterEmployeeListViewData()
        {
            IsProcessing = true;

            employeesListView.ItemsSource = null;
            if (WorkCenter != null && _workCenterEmployeeManager != null)
            {
                List<WorkCenterEmployee> workCenterEmployeeList = _workCenterEmployeeManager.FindByWorkCenterId(WorkCenter.Id);
                // If the manager returns null, the WorkCenter keeps any employee list it already
                // had.
                if (workCenterEmployeeList != null)
                {
                    WorkCenter.WorkCenterEmployeeList =
                        new ObservableCollection<WorkCenterEmployee>(workCenterEmployeeList);
                }
            }

            // Ensures the list view always gets a collection: when neither the manager nor the
            // WorkCenter supplied one, an empty collection is created.
            if (WorkCenter.WorkCenterEmployeeList == null)
            {
                WorkCenter.WorkCenterEmployeeList = new ObservableCollection<WorkCenterEmployee>();
            }
            // The view and WorkCenter.WorkCenterEmployeeList share one collection, so changes the
            // WorkCenter makes to that collection appear in the list without rebinding.
            employeesListView.ItemsSource = WorkCenter.WorkCenterEmployeeList;

            SetupWorkCenterEmployeeList();

            IsProcessing = false;
        }

        /// <summary>
        /// Columns bind through the employee's User (Title, FirstName, LastName, Phone1), each 150
        /// wide; a null User leaves those cells empty rather than failing.
        /// </summary>
        private void SetupWorkCenterEmployeeList()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            // Title option
            System.Windows.Controls.GridViewColumn gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "Title"), TextAlignment.Center, "User.Title", TextAlignment.Left, null, 150);
            gridView.Columns.Insert(0, gridViewColumn);

            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "FirstName"), TextAlignment.Center, "User.FirstName", TextAlignment.Left, null, 150);
            gridView.Columns.Insert(1, gridViewColumn);

            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "LastName"), TextAlignment.Center, "User.LastName", TextAlignment.Left, null, 150);
            gridView.Columns.Insert(2, gridViewColumn);

            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "Phone"), TextAlignment.Center, "User.Phone1", TextAlignment.Left, null, 150);
            gridView.Columns.Insert(3, gridViewColumn);

            employeesListView.View = gridView;
        }

        protected override void SetupControlsForCreateNew()
        {
            // The selection is cleared under IsProcessing so EmployeesListView_SelectionChanged
            // returns early, and _workCenterEmployee is then cleared by hand to match.
            IsProcessing = true;

            employeesListView.SelectedIndex = -1;

            _workCenterEmployee = null;

            IsProcessing = false;

            // A new record always starts on the details tab with the cursor in the code box, since
            // the sub-list tabs are hidden for new records.
            if (!detailsInformationTabItem.IsSelected)
            {
                detailsInformationTabItem.IsSelected = true;
            }

            codeTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Enables or disables each field by permission: without AccessPrivilege the window is
        /// closed; otherwise new records use AddPrivilege and existing records use ModifyPrivilege.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // Comparing with true means only an explicit true grants access; any other value
            // closes the window.
            if (!(MaintenancePermission.AccessPrivilege == true))
            {
                // If you don't have access privilege you
                // don't have any privilege at all so were is nothing
                // to do but just close the window.
                CloseWindow();
            }
            else
            {
                // If Is New

                if (IsNew)
                {
                    // For a new record the machine and employee tabs are hidden, because their
                    // actions need a work center to attach to, and every field is editable only
                    // with AddPrivilege.
                    machineInformationTabItem.Visibility = Visibility.Hidden;
                    employeesInformationTabItem.Visibility = Visibility.Hidden;

                    codeTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    workCenterTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    activeCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    capacityHoursTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    hourlyRateTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    hourlyOverheadTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    lagTimeTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    minutesPerPartTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    nonProductionAssestCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    setupRateTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    setupTimeTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    stagingTimeTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    tearDownTimeTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    transitTimeTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    waitTimeTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    departmentComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    workCenterTypeComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    mondayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    tuesdayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    wednesdayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    thursdayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    fridayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    saturdayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    sundayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    mondayTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    tuesdayTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    wednesdayTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    thursdayTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    fridayTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    saturdayTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    sundayTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    monthlyPaymentTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    squareFeetSpaceTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    averageEmployeeRateTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    monthlyMiscellaneousTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    manufactureSuppliesTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    productionPercentageTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    commentTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }
                else
                {
                    // For an existing record both tabs are shown and the same set of fields is
                    // editable only with ModifyPrivilege; the two lists of controls must be kept
                    // in step when a field is added.
                    machineInformationTabItem.Visibility = Visibility.Visible;
                    employeesInformationTabItem.Visibility = Visibility.Visible;

                    codeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    workCenterTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    activeCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    capacityHoursTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    hourlyRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    hourlyOverheadTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    lagTimeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    minutesPerPartTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    nonProductionAssestCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    setupRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    setupTimeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    stagingTimeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    tearDownTimeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    transitTimeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    waitTimeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    departmentComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    workCenterTypeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    mondayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    tuesdayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    wednesdayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    thursdayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    fridayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    saturdayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    sundayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    mondayTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    tuesdayTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    wednesdayTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    thursdayTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    fridayTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    saturdayTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    sundayTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    monthlyPaymentTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    squareFeetSpaceTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    averageEmployeeRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    monthlyMiscellaneousTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    manufactureSuppliesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    productionPercentageTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    commentTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }
            }
        }

        /// <summary>
        /// Button rules: Save and Reset need IsEdit plus the privilege for the record's state (Add
        /// for new, Modify for existing). New, Copy and Delete are off while the record is new.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // In the new branch the employee and machine buttons are left as they are; their tabs
            // are hidden for a new record.
            if (IsNew)
            {
                newButton.IsEnabled = false;
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }

                deleteButton.IsEnabled = false;
                copyButton.IsEnabled = false;
            }
            else
            {
                // New and Copy both need AddPrivilege because each creates a record, while Delete
                // has its own DeletePrivilege.
                newButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }

                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
                copyButton.IsEnabled = MaintenancePermission.AddPrivilege == true;

                addEmployeeButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;

                // The delete employee button needs both ModifyPrivilege and a selected row;
                // SelectedIndex is -1 when nothing is selected.
                if (employeesListView.SelectedIndex < 0)
                    deleteEmployeeButton.IsEnabled = false;
                else
                    deleteEmployeeButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;

                addMachineButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;

                // Edit and delete machine follow the same rule: off with no selection, otherwise
                // governed by ModifyPrivilege.
                if (machinesListView.SelectedIndex < 0)
                {
                    editMachineButton.IsEnabled = false;
                    deleteMachineButton.IsEnabled = false;
                }
                else
                {
                    editMachineButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    deleteMachineButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }
            }
        }
        #endregion

        #region Save Data Related Method Overrides
        /// <summary>
        /// Only code and description are required. Each test compares the text with string.Empty,
        /// so a value of spaces passes. On failure a warning is shown, focus moves to the field,
        /// and false stops the save.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (codeTextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeBlankValidationDialogMessage"));
                codeTextBox.Focus();
                return false;
            }

            if (workCenterTextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkCenterMaintenance", "WorkCenterBlankValidationDialogMessage"));
                workCenterTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reloads the stored work center by Id through the manager. It returns null when existData
        /// is not a WorkCenter or the manager is missing.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase returnData = null;

            WorkCenter tmpWorkCenter = existData as WorkCenter;
            if (tmpWorkCenter != null && _workCenterManager != null)
            {
                returnData = _workCenterManager.FindById(tmpWorkCenter.Id);
            }

            return returnData;
        }
        #endregion

        #region Open Exist Data Related Method Overrides

        /// <summary>
        /// The lists are loaded first, then the combo boxes are rebuilt, because the default
        /// operation choices are filtered by the current WorkCenter's Id.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            LoadMachinesListViewData();
            LoadWorkCenterEmployeeListViewData();

            LoadDefaultOperationComboBox();
            LoadDepartmentComboBoxData();
            LoadTypeComboBoxData();
        }

        /// <summary>
        /// Machines come from the cached division machine list filtered by WorkCenterFK, not from
        /// the manager. They are stored on WorkCenter.MachineList and the list view is bound to
        /// that same collection.
        /// </summary>
        private void LoadMachinesListViewData()
        {
            IsProcessing = true;

            machinesListView.ItemsSource = null;
            if (WorkCenter != null && _machineManager != null)
            {
                List<Machine> machineList = CachedData.MachineFromCurrentDivisionList.Where(m => m.WorkCenterFK == WorkCenter.Id).ToList();
                if (machineList != null)
                {
                    WorkCenter.MachineList =
                        new ObservableCollection<Machine>(machineList);
                }
            }

            // Guarantees a non-null collection for the list view and for later AddMachine and
            // DeleteMachine calls on the WorkCenter.
            if (WorkCenter.MachineList == null)
            {
                WorkCenter.MachineList = new ObservableCollection<Machine>();
            }

            machinesListView.ItemsSource = WorkCenter.MachineList;

            SetupMachinesListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Builds the machine grid in a fixed column order: work center, number, description, seven
        /// daily hour columns, last maintenance, available date and wait time.
        /// </summary>
        private void SetupMachinesListView()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            // columnIndex advances after each insert, so columns appear in the order of the blocks
            // below and a new column is placed by moving its block.
            int columnIndex = 0;

            // Widths are passed as double.NaN rather than fixed numbers, unlike the main and
            // employee lists.
            System.Windows.Controls.GridViewColumn gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"), TextAlignment.Center, "WorkCenter.Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "MachineNumber"), TextAlignment.Center, "MachineNumber", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "MachineDescription"), TextAlignment.Center, "MachineDescription", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "Monday"), TextAlignment.Center, "MondayHours", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "Tuesday"), TextAlignment.Center, "TuesdayHours", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "Wednesday"), TextAlignment.Center, "WednesdayHours", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "Thursday"), TextAlignment.Center, "ThursdayHours", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "Friday"), TextAlignment.Center, "FridayHours", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "Saturday"), TextAlignment.Center, "SaturdayHours", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "Sunday"), TextAlignment.Center, "SundayHours", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            // Last maintenance and availability use the date column helper, so they are shown as
            // dates rather than plain text.
            gridViewColumn = Setup.Setup.AddListViewDateColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "LastMaintenance"), TextAlignment.Center, "LastMaintenanceDate", TextAlignment.Left, null);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.Setup.AddListViewDateColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "AvailableIn"), TextAlignment.Center, "AvailableIn", TextAlignment.Left, null);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            // Wait time is read through the machine's WorkCenter, so each row shows its work
            // center's value, not a per-machine one.
            gridViewColumn = Setup.Setup.AddListViewQuantityColumn(ColumnMode.DoNotShow, LorraniaGUILanguage.GetGUIText("Common", "WaitTime"), TextAlignment.Center, "WorkCenter.WaitTime", TextAlignment.Left, null);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            machinesListView.View = gridView;

            // The sort is applied after the view is assigned, ordering rows by machine number.
            machinesListView.Sort("MachineNumber", System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// After the lists are loaded, the first machine and first employee are selected, or none
        /// if a list is empty. Both happen under IsProcessing, so the tracked fields are assigned
        /// here directly.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            IsProcessing = true;

            int selectedIndex = -1;

            if (machinesListView.Items.Count > 0)
            {
                selectedIndex = 0;
            }

            machinesListView.SelectedIndex = selectedIndex;
            if (selectedIndex != -1)
            {
                // Example: with three machines, index 0 is selected and _machine becomes that
                // first row; with none, SelectedIndex is -1 and _machine is null.
                _machine = machinesListView.Items.GetItemAt(selectedIndex) as Machine;
            }
            else
            {
                _machine = null;
            }

            // Employee
            selectedIndex = -1;

            if (employeesListView.Items.Count > 0)
            {
                selectedIndex = 0;
            }

            employeesListView.SelectedIndex = selectedIndex;
            if (selectedIndex != -1)
            {
                _workCenterEmployee = employeesListView.Items.GetItemAt(selectedIndex) as WorkCenterEmployee;
            }
            else
            {
                _workCenterEmployee = null;
            }

            IsProcessing = false;

            codeTextBox.Focus();

            // The combo's items were rebuilt by LoadDefaultOperationComboBox, so the selection is
            // cleared and set again to the work center's operation so the combo re-applies it.
            if (WorkCenter.Operation != null)
            {
                Operation op = WorkCenter.Operation;
                defaultOperationComboBox.ComboBox.SelectedItem = null;
                defaultOperationComboBox.ComboBox.SelectedItem = op;
            }

            base.SetupControlsForOpenExist();
        }
        #endregion

        #region Save Related Method Overrides

        /// <summary>
        /// Saves the whole WorkCenter through the manager. Success clears IsEdit. On an exception
        /// the error text, including the exception, is shown and false is returned with IsEdit
        /// unchanged. With no record or manager it returns true without saving.
        /// </summary>
        protected override bool SaveData()
        {
            if (WorkCenter != null && _workCenterManager != null)
            {
                IsProcessing = true;

                try
                {
                    _workCenterManager.Save(WorkCenter);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("Common",
                                                  "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Both cached lists are reloaded after a save so the main list and the machine filter see
        /// the stored change.
        /// </summary>
        protected override void EndSaveData()
        {
            CachedData.LoadWorkCenterFromCurrentDivisionList();
            CachedData.LoadMachineFromCurrentDivisionList();

            base.EndSaveData();
        }
        #endregion

        #region Delete Related Method Overrides

        /// <summary>
        /// Mirrors SaveData: Delete through the manager, IsEdit cleared on success, and an error
        /// message with false on failure. It returns true when there is nothing to delete.
        /// </summary>
        protected override bool DeleteData()
        {
            if (WorkCenter != null && _workCenterManager != null)
            {
                IsProcessing = true;

                try
                {
                    _workCenterManager.Delete(WorkCenter);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("Common",
                                                  "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Reloads the work center and machine caches so the deleted work center leaves the main
        /// list and machine lookups.
        /// </summary>
        protected override void EndDeleteData()
        {
            CachedData.LoadWorkCenterFromCurrentDivisionList();
            CachedData.LoadMachineFromCurrentDivisionList();

            base.EndDeleteData();
        }
        #endregion

        #region Copy Related Method Overrides

        /// <summary>
        /// Copies the current work center as a new record. The option dialog decides whether
        /// employees and machines come along. The copy is saved inside a transaction and returned,
        /// or null is returned when the dialog is cancelled or the save fails.
        /// </summary>
        protected override BusinessEntityBase CopyData()
        {
            int workCenterCopyOption = 0;

            System.Windows.Forms.DialogResult result = Maintenance.UIManager.UIManager.ShowWorkCenterCopyOptionDialog(out workCenterCopyOption);
            // Any dialog result other than OK cancels the copy, and returning null tells the
            // caller nothing was created.
            if (result != System.Windows.Forms.DialogResult.OK)
            {
                return null;
            }
            else
            {
                // The option is a bit set: bit 1 includes employees and bit 2 includes machines.
                // For example, 3 sets both flags, 2 sets only IncludeMachineWhenCopy, and 0 sets
                // neither.
                WorkCenter.IncludeEmployeeWhenCopy = (workCenterCopyOption & 1) == 1;
                WorkCenter.IncludeMachineWhenCopy = (workCenterCopyOption & 2) == 2;
            }

            // Create new instance
            WorkCenter copiedData = new WorkCenter();
            // The flags above are set on the current work center, which is then the source passed
            // to CopyWithOutPKFrom to build the new record.
            copiedData.CopyWithOutPKFrom(WorkCenter);
            // The description gets " - " plus the localized "Copy" text, so the copy can be told
            // apart in the list.
            copiedData.Description = copiedData.Description + " - " + LorraniaGUILanguage.GetGUIText("Common", "Copy");

            try
            {
                //Save WorkCenter
                using (LorraniaTransaction ts = new LorraniaTransaction())
                {
                    // Complete is reached only if Save does not throw; an exception leaves the
                    // using block without completing and is handled by the catch below.
                    if (_workCenterManager != null && copiedData != null)
                    {
                        _workCenterManager.Save(copiedData);
                    }

                    ts.Complete();
                }

            }
            catch (Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(
                   LorraniaGUILanguage.GetGUIText("Common",
                                             "UnableSaveDataErrorDialogMessage", ex.ToString()));
                return null;
            }

            // The machine cache is reloaded after the copy is saved.
            CachedData.LoadMachineFromCurrentDivisionList();

            return copiedData;
        }

        /// <summary>
        /// The work center cache is reloaded so the new copy appears in the main list.
        /// </summary>
        protected override void EndCopyData()
        {
            CachedData.LoadWorkCenterFromCurrentDivisionList();

            base.EndCopyData();
        }

        #endregion

        #region Events Handler

        /// <summary>
        /// The lookup only opens the operation maintenance window; the default operation combo is
        /// not reloaded here.
        /// </summary>
        private void DefaultOperationComboBox_LookUp(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            UIManagerMaintenance.ShowOperationMaintenanceWindow();
        }

        #region Employee Events Handler
        /// <summary>
        /// Ignored while IsProcessing is set, so code that changes the selection itself keeps
        /// control of _workCenterEmployee.
        /// </summary>
        private void EmployeesListView_SelectionChanged(object sender,
                                                      SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            _workCenterEmployee = employeesListView.SelectedItem as WorkCenterEmployee;
        }

        /// <summary>
        /// Double-click editing requires ModifyPrivilege, the same rule SetMainButtonsStatus
        /// applies to the employee buttons.
        /// </summary>
        private void EmployeesListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!(MaintenancePermission.ModifyPrivilege == true))
                return;

            EditEmployee();
        }

        /// <summary>
        /// Edits the tracked employee in a dialog. A null result means nothing changed. Otherwise
        /// the result is completed, saved at once if the work center is stored, and swapped into
        /// the WorkCenter in place of the old instance.
        /// </summary>
        private void EditEmployee()
        {
            if (_workCenterEmployee != null)
            {
                // The dialog receives the current employee and hands back a separate result; the
                // old instance is still needed below for ReplaceWorkCenterEmployee.
                WorkCenterEmployee newWorkCenterEmployee = Maintenance.UIManager.UIManager.ShowWorkCenterEmployeeMaintenanceDialog(_workCenterEmployee);
                if (newWorkCenterEmployee != null)
                {
                    // Correct and save temp instance
                    CorrectSaveWorkCenterEmployeeData(ref newWorkCenterEmployee);

                    // If it is new work center then don't need save data immediately
                    if (!WorkCenter.IsNew)
                    {
                        // In database then save immediately
                        if (!SaveWorkCenterEmployeeData(ref newWorkCenterEmployee))
                            return;
                    }
                    // If the immediate save failed, the method has already returned, so the list
                    // is only changed once any database write has worked.
                    IsProcessing = true;

                    // Uses the instance returned by SaveWorkCenterEmployeeData, which for a stored
                    // work center is the copy reloaded by FindById.
                    WorkCenter.ReplaceWorkCenterEmployee(_workCenterEmployee, newWorkCenterEmployee);

                    employeesListView.SelectedItem = newWorkCenterEmployee;
                    _workCenterEmployee = newWorkCenterEmployee;

                    IsProcessing = false;

                    // A new work center is only marked edited so Save and Reset become available;
                    // a stored one just refreshes the buttons, since the employee is already
                    // saved.
                    if (WorkCenter.IsNew)
                    {
                        //Set display Save/Reset button when WorkCenter is unsaved
                        ChangeEditStatus();
                    }
                    else
                    {
                        SetMainButtonsStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Fills in the employee's WorkCenter from the cached list by the current work center's Id
        /// when it is missing. A work center not yet in the cache gives null, so the reference
        /// stays unset.
        /// </summary>
        private void CorrectSaveWorkCenterEmployeeData(ref WorkCenterEmployee workCenterEmployee)
        {
            IsProcessing = true;

            if (workCenterEmployee.WorkCenter == null)
            {
                workCenterEmployee.WorkCenter = CachedData.WorkCenterFromCurrentDivisionList.Where(wc => wc.Id == WorkCenter.Id).FirstOrDefault();
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Saves the employee, then reloads it by Id and passes the reloaded instance back through
        /// the ref parameter. On error it shows a message and returns false. With a null employee
        /// or manager nothing is saved and true is returned.
        /// </summary>
        private bool SaveWorkCenterEmployeeData(ref WorkCenterEmployee workCenterEmployee)
        {
            if (workCenterEmployee != null && _workCenterEmployeeManager != null)
            {
                IsProcessing = true;
                
                try
                {
                    _workCenterEmployeeManager.Save(workCenterEmployee);
                    workCenterEmployee = _workCenterEmployeeManager.FindById(workCenterEmployee.Id);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("WorkCenterMaintenance",
                                                  "UnableSaveWorkCenterEmployeeErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        private void AddEmployeeButton_Click(object sender, RoutedEventArgs e)
        {
            AddEmployee();
        }

        /// <summary>
        /// Adds an employee from a blank dialog, following the same steps as EditEmployee:
        /// complete, save if the work center is stored, then add to the WorkCenter and select it.
        /// </summary>
        private void AddEmployee()
        {
            WorkCenterEmployee newWorkCenterEmployee = Maintenance.UIManager.UIManager.ShowWorkCenterEmployeeMaintenanceDialog();
            if (newWorkCenterEmployee != null)
            {
                // Correct and save temp instance
                CorrectSaveWorkCenterEmployeeData(ref newWorkCenterEmployee);

                // If it is new work center then don't need save data immediately
                if (!WorkCenter.IsNew)
                {
                    // In database then save immediately
                    if (!SaveWorkCenterEmployeeData(ref newWorkCenterEmployee))
                        return;
                }
                IsProcessing = true;

                // The added employee is selected under IsProcessing, and _workCenterEmployee is
                // set by hand to match.
                WorkCenter.AddWorkCenterEmployee(newWorkCenterEmployee);

                employeesListView.SelectedItem = newWorkCenterEmployee;
                _workCenterEmployee = newWorkCenterEmployee;

                IsProcessing = false;

                if (WorkCenter.IsNew)
                {
                    //Set display Save/Reset button when WorkCenter is unsaved
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        private void EditEmployeeButton_Click(object sender, RoutedEventArgs e)
        {
            EditEmployee();
        }

        private void DeleteEmployeeButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteEmployee();
        }

        /// <summary>
        /// Deletes the tracked employee after confirmation. For a stored work center it is removed
        /// from the database first, then from the WorkCenter, and the selection moves to a
        /// neighbouring row.
        /// </summary>
        private void DeleteEmployee()
        {
            if (_workCenterEmployee != null)
            {
                if (ConfirmDeleteEmployee() && ValidateDeleteWorkCenterEmployeeData())
                {
                    // The index is taken before removal, because the employee is no longer in the
                    // list afterwards.
                    int newIndex = employeesListView.Items.IndexOf(_workCenterEmployee);

                    // If it is new work center then don't need save data immediately
                    if (!WorkCenter.IsNew)
                    {
                        // A failed database delete returns before the in-memory list is touched,
                        // so list and database stay in step.
                        if (!DeleteWorkCenterEmployeeData())
                            return;
                    }
                    IsProcessing = true;

                    WorkCenter.DeleteWorkCenterEmployee(_workCenterEmployee);

                    // Selection after removal: if the list held A, B, C and B (index 1) was
                    // removed, the index drops to 0 and A is selected. Removing A (index 0) keeps
                    // 0, selecting the row that was B. Emptying the list gives -1 and no
                    // selection.
                    if (employeesListView.Items.Count > 0)
                    {
                        if (newIndex > 0)
                            newIndex--;
                    }
                    else
                    {
                        newIndex = -1;
                    }

                    WorkCenterEmployee selectedWorkCenterEmployee = null;
                    if (newIndex >= 0)
                    {
                        selectedWorkCenterEmployee = employeesListView.Items.GetItemAt(newIndex) as WorkCenterEmployee;
                    }

                    employeesListView.SelectedItem = selectedWorkCenterEmployee;
                    _workCenterEmployee = selectedWorkCenterEmployee;

                    IsProcessing = false;

                    if (WorkCenter.IsNew)
                    {
                        //Set display Save/Reset button when WorkCenter is unsaved
                        ChangeEditStatus();
                    }
                    else
                    {
                        SetMainButtonsStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the user's answer to the localized delete confirmation; false stops
        /// DeleteEmployee before anything changes.
        /// </summary>
        private bool ConfirmDeleteEmployee()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkCenterMaintenance", "DeleteEmployeeConfirmationDialogMessage"));
        }

        /// <summary>
        /// Always allows the delete; it is called alongside ConfirmDeleteEmployee.
        /// </summary>
        private bool ValidateDeleteWorkCenterEmployeeData()
        {
            // No need to validate
            return true;
        }

        /// <summary>
        /// Deletes the tracked employee through its manager. On error it shows a message and
        /// returns false. It returns true when there is no employee or manager.
        /// </summary>
        private bool DeleteWorkCenterEmployeeData()
        {
            if (_workCenterEmployee != null && _workCenterEmployeeManager != null)
            {
                IsProcessing = true;

                try
                {
                    _workCenterEmployeeManager.Delete(_workCenterEmployee);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("WorkCenterMaintenance",
                                                  "UnableDeleteWorkCenterEmployeeErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }
        #endregion

        #region Machine Events Handler
        /// <summary>
        /// Ignored while IsProcessing is set, for the same reason as the employee handler.
        /// </summary>
        private void MachinesListView_SelectionChanged(object sender,
                                                      SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            _machine = machinesListView.SelectedItem as Machine;
        }

        /// <summary>
        /// Double-click editing of a machine also requires ModifyPrivilege.
        /// </summary>
        private void MachinesListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!(MaintenancePermission.ModifyPrivilege == true))
                return;

            EditMachine();
        }

        /// <summary>
        /// Edits the tracked machine in a dialog. A non-null result is completed, saved at once for
        /// a stored work center, and put in place of the old machine. The machine cache is reloaded
        /// afterwards, even if the dialog was cancelled.
        /// </summary>
        private void EditMachine()
        {
            if (_machine != null)
            {
                // The dialog gets both the machine and the current WorkCenter.
                Machine newMachine = Maintenance.UIManager.UIManager.ShowMachineMaintenanceDialog(_machine, WorkCenter);
                if (newMachine != null)
                {
                    // Correct and save temp instance
                    CorrectSaveMachineData(ref newMachine);

                    // If it is new work center then don't need save data immediately
                    if (!WorkCenter.IsNew)
                    {
                        // In database then save immediately
                        if (!SaveMachineData(ref newMachine))
                            return;
                    }
                    IsProcessing = true;

                    // The old instance in _machine is replaced by the returned one, which for a
                    // stored work center is the copy reloaded by SaveMachineData.
                    WorkCenter.ReplaceMachine(_machine, newMachine);

                    machinesListView.SelectedItem = newMachine;
                    _machine = newMachine;

                    IsProcessing = false;

                    if (WorkCenter.IsNew)
                    {
                        //Set display Save/Reset button when WorkCenter is unsaved
                        ChangeEditStatus();
                    }
                    else
                    {
                        SetMainButtonsStatus();
                    }
                }

                //Place this statement at the end make it could effect all there
                CachedData.LoadMachineFromCurrentDivisionList();
            }
        }

        /// <summary>
        /// Sets the machine's WorkCenter from the cache when the dialog left it null, the same way
        /// as for employees.
        /// </summary>
        private void CorrectSaveMachineData(ref Machine machine)
        {
            IsProcessing = true;

            if (machine.WorkCenter == null)
            {
                machine.WorkCenter = CachedData.WorkCenterFromCurrentDivisionList.Where(wc => wc.Id == WorkCenter.Id).FirstOrDefault();
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Saves the machine, reloads it by Id into the ref parameter, and reloads the machine
        /// cache whether or not a save happened. On an exception it shows a message and returns
        /// false before that cache reload.
        /// </summary>
        private bool SaveMachineData(ref Machine machine)
        {
            if (machine != null && _machineManager != null)
            {
                IsProcessing = true;

                try
                {
                    _machineManager.Save(machine);
                    // Callers put this reloaded instance into the list, so what they show matches
                    // what was stored.
                    machine = _machineManager.FindById(machine.Id);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("WorkCenterMaintenance",
                                                  "UnableSaveMachineErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            //Place this statement at the end make it could effect all there
            CachedData.LoadMachineFromCurrentDivisionList();

            return true;
        }

        private void AddMachineButton_Click(object sender, RoutedEventArgs e)
        {
            AddMachine();
        }

        /// <summary>
        /// Adds a machine from a blank dialog, but first checks the machine limit. The rest follows
        /// AddEmployee, with a cache reload at the end.
        /// </summary>
        private void AddMachine()
        {
            // Check number of machines
            int numOfMachines = _machineManager.CountAll();
            // The limit applies only when the project is MAINTENANCE and the limit is above zero,
            // so 0 means no limit. With a limit of 10, a CountAll result of 10 blocks the add and
            // 9 allows it.
            if ((UserContext.Project == ProjectType.MAINTENANCE)
                && (LicenseMaintenance.LIC_MAINTENANCE_MACHINES > 0)
                && (numOfMachines >= LicenseMaintenance.LIC_MAINTENANCE_MACHINES))
            {
                UIManager.UIManager.ShowErrorMessageBox(
                    LorraniaGUILanguage.GetGUIText(GUIModuleCodeDefinition.MODULE_LICENSE,
                                              GUIDialogMessageCodeDefinition.MESSAGE_LICENSE_MACHINE_LIMIT_EXCEEDED,
                                              numOfMachines.ToString(),
                                              LicenseMaintenance.LIC_MAINTENANCE_MACHINES.ToString()));
                return;
            }

            // Passing null asks the dialog for a new machine, with the current WorkCenter as its
            // context.
            Machine newMachine = Maintenance.UIManager.UIManager.ShowMachineMaintenanceDialog(null, WorkCenter);
            if (newMachine != null)
            {
                // Correct and save temp instance
                CorrectSaveMachineData(ref newMachine);

                // If it is new work center then don't need save data immediately
                if (!WorkCenter.IsNew)
                {
                    // In database then save immediately
                    if (!SaveMachineData(ref newMachine))
                        return;
                }
                IsProcessing = true;

                // Added after any immediate save, so the list holds the saved and reloaded
                // instance for a stored work center.
                WorkCenter.AddMachine(newMachine);

                machinesListView.SelectedItem = newMachine;
                _machine = newMachine;

                IsProcessing = false;

                if (WorkCenter.IsNew)
                {
                    //Set display Save/Reset button when WorkCenter is unsaved
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }

                //Place this statement at the end make it could effect all there
                CachedData.LoadMachineFromCurrentDivisionList();
            }
        }

        private void EditMachineButton_Click(object sender, RoutedEventArgs e)
        {
            EditMachine();
        }

        private void DeleteMachineButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteMachine();
        }

        private void MoveMachineButton_Click(object sender, RoutedEventArgs e)
        {
            MoveMachine();
        }

        /// <summary>
        /// Moves the selected machine to another work center through a dialog. Only if the returned
        /// machine's work center Id differs is it marked changed, saved, and the list rebuilt.
        /// </summary>
        private void MoveMachine()
        {
            Machine tmpMachine = machinesListView.SelectedItem as Machine;
            if (tmpMachine == null || WorkCenter == null)
            {
                return;
            }

            // A null result means the move was cancelled.
            tmpMachine = Maintenance.UIManager.UIManager.ShowMoveMachineDialog(WorkCenter, tmpMachine);
            if(tmpMachine == null)
            {
                return;
            }

            // Setting IsChanged before saving marks the machine as modified for the save call.
            if (WorkCenter.Id != tmpMachine.WorkCenter.Id)
            {
                tmpMachine.IsChanged = true;
                SaveMachineData(ref tmpMachine);
                CachedData.LoadMachineFromCurrentDivisionList();

                // The rebuilt list filters the cache by the current work center, so a machine
                // whose WorkCenterFK now points elsewhere no longer appears.
                LoadMachinesListViewData();
            }
        }

        /// <summary>
        /// Deletes the tracked machine after confirmation, database first for a stored work center,
        /// then from the WorkCenter, with the same neighbour-selection rule as DeleteEmployee. The
        /// machine cache is reloaded even if the user declined.
        /// </summary>
        private void DeleteMachine()
        {
            if (_machine != null)
            {
                if (ConfirmDeleteMachine() && ValidateDeleteMachineData())
                {
                    int newIndex = machinesListView.Items.IndexOf(_machine);

                    // If it is new work center then don't need save data immediately
                    if (!WorkCenter.IsNew)
                    {
                        if (!DeleteMachineData())
                            return;
                    }
                    IsProcessing = true;

                    WorkCenter.DeleteMachine(_machine);

                    // Same index rule as for employees: step back one row unless already at 0, or
                    // use -1 when the list is empty.
                    if (machinesListView.Items.Count > 0)
                    {
                        if (newIndex > 0)
                            newIndex--;
                    }
                    else
                    {
                        newIndex = -1;
                    }

                    Machine selectedMachine = null;
                    if (newIndex >= 0)
                    {
                        selectedMachine = machinesListView.Items.GetItemAt(newIndex) as Machine;
                    }

                    machinesListView.SelectedItem = selectedMachine;
                    _machine = selectedMachine;

                    IsProcessing = false;

                    if (WorkCenter.IsNew)
                    {
                        //Set display Save/Reset button when WorkCenter is unsaved
                        ChangeEditStatus();
                    }
                    else
                    {
                        SetMainButtonsStatus();
                    }
                }

                //Place this statement at the end make it could effect all there
                CachedData.LoadMachineFromCurrentDivisionList();
            }
        }

        /// <summary>
        /// Returns the user's answer to the localized machine delete confirmation.
        /// </summary>
        private bool ConfirmDeleteMachine()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkCenterMaintenance", "DeleteMachineConfirmationDialogMessage"));
        }

        /// <summary>
        /// Always allows the delete; it is called alongside ConfirmDeleteMachine.
        /// </summary>
        private bool ValidateDeleteMachineData()
        {
            // No need to validate
            return true;
        }

        /// <summary>
        /// Deletes the tracked machine through its manager, shows a message and returns false on
        /// error, and otherwise reloads the machine cache and returns true.
        /// </summary>
        private bool DeleteMachineData()
        {
            if (_machine != null && _machineManager != null)
            {
                IsProcessing = true;

                try
                {
                    _machineManager.Delete(_machine);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("WorkCenterMaintenance",
                                                  "UnableDeleteMachineErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }
            //Place this statement at the end make it could effect all there
            CachedData.LoadMachineFromCurrentDivisionList();

            return true;
        }
        #endregion

        #region Report Handler
        /// <summary>
        /// PrintMachinesButton_Click
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void PrintMachinesButton_Click(object sender, RoutedEventArgs e)
        {
            // The report data is whatever collection the machine list is bound to at click time,
            // stored in _printCollection for LoadReportData.
            _printCollection = new ObservableCollection<Machine>();
            _printCollection = machinesListView.ItemsSource as ObservableCollection<Machine>;

            // ReportGroupCode is set before PrintReport so it is already in place when printing
            // starts.
            ReportGroupCode = "023";
            PrintReport();
        }

        /// <summary>
        /// CreateReport
        /// </summary>
        /// <param name="reportDivision">ReportDivision</param>
        /// <returns>LorraniaReport</returns>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            // Get the report to create
            LorraniaReport report = null;

            // Get report
            if (reportDivision != null)
            {
                // Maps the report's type code to a report class. Only "023001" produces a
                // MachineReport; any other code, or a missing division or report, returns null.
                Lorrania.BusinessObjects.Report tmpReport = reportDivision.Report;
                if (tmpReport != null)
                {
                    switch (tmpReport.ReportType.Code)
                    {
                        // Machines report:
                        case "023001":
                            report = new MachineReport();
                            break;
                    }
                }
            }

            return report;
        }

        /// <summary>
        /// LoadReportData
        /// </summary>
        /// <returns>object</returns>
        protected override object LoadReportData()
        {
            // Returns the collection captured by the last print click, or null if none has been
            // made.
            return _printCollection;
        }

        #endregion 

        #region Copy Column Handler

        /// <summary>
        /// Copies the selected machine without its key, attaches it to the current work center, and
        /// saves it at once; unlike AddMachine, this save happens whatever WorkCenter.IsNew is.
        /// </summary>
        private void CopyMachinesButton_Click(object sender, RoutedEventArgs e)
        {
            Machine machineToCopied = machinesListView.SelectedItem as Machine;
            if (machineToCopied == null)
                return;

            // Create new instance
            Machine machine = new Machine();
            // CopyWithOutPKFrom copies the values onto the new instance, so the saved copy gets
            // its own key when stored.
            machine.CopyWithOutPKFrom(machineToCopied);

            if (machine == null)
            {
                UIManager.UIManager.ShowErrorWindow(LorraniaGUILanguage.GetGUIText(GUIModuleCodeDefinition.MODULE_INVENTORY_WORK_CENTER,
                                                                              GUIDialogMessageCodeDefinition.MESSAGE_WORK_CENTER_UNABLE_COPY_MACHINE_ERROR));
                return;
            }
            else
            {

                // Correct and save temp instance
                CorrectSaveMachineData(ref machine);

                // Save Machine data
                    if (!SaveMachineData(ref machine))
                        return;
                
                IsProcessing = true;

                // Added only after the save succeeded, using the reloaded instance, and selected
                // under IsProcessing with _machine set to match.
                WorkCenter.AddMachine(machine);

                machinesListView.SelectedItem = machine;
                _machine = machine;

                IsProcessing = false;

                // The same edit-status rule as the other machine actions decides whether to mark
                // the record edited or just refresh the buttons.
                if (WorkCenter.IsNew)
                {
                    //Set display Save/Reset button when WorkCenter is unsaved
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        #endregion

        #region Comment Events Handlers

        /// <summary>
        /// Opens the comment editor with the current text; a null result is treated as cancel.
        /// </summary>
        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            string text = UIManager.UIManager.ShowCommentEditorPopup("112",
                                                             commentTextBox.Text);
            if (text != null)
            {
                // The text is written to the WorkCenter's Comment property rather than to the text
                // box; commentTextBox is bound to "Comment".
                WorkCenter.Comment = text;
            }
        }

        #endregion
        #endregion
    }
}
