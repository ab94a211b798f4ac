/*
 * A maintenance screen that shows per-employee time-clock accrual balances (accrued, used and
 * remaining hours) in a grid, narrowed by shift, department, payroll cycle, employment type and
 * accrual type. Initialize fetches the two accrual managers and sets the module, permission and
 * report-group codes. LoadControlsData fills the filter combo boxes from cached lists. The filter
 * handler rebuilds the employee list from the cached active users and then refreshes the grid. The
 * grid holds one employee's accruals while an employee is selected, and otherwise the accruals
 * that match the filters. Editing a row opens a separate edit window and then re-queries the grid,
 * and report data is whatever rows the grid currently holds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.Util;
using Lorrania.Controls;
using LinqKit;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.TimeClock.Service;
using Lorrania.TimeClock.Report.Design;
using Lorrania.TimeClock.UIManager;

namespace Lorrania.TimeClock.Maintenance
{
    /// <summary>
    /// Interaction logic for UserAccrualMaintenance.xaml
    /// </summary>
    public partial class UserAccrualMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Fetched in Initialize; no method in this class reads it.
        /// </summary>
        private ITimeClockAccrualManager _timeClockAccrualManager;
        /// <summary>
        /// Source of every row in accrualDataGrid, whether queried by user or by filter.
        /// </summary>
        private IUserAccrualManager _userAccrualManager;
        /// <summary>
        /// Cached active users, set in LoadControlsData; the employee list is filtered in memory
        /// from this collection, and while it is null the list stays empty.
        /// </summary>
        private ObservableCollection<User> _activeUsers;

        public UserAccrualMaintenance()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            _timeClockAccrualManager = ManagerFactory.GetInstance().GetManager<ITimeClockAccrualManager>();
            _userAccrualManager = ManagerFactory.GetInstance().GetManager<IUserAccrualManager>();
            MaintenanceModuleCode = "413";
            MaintenanceModulePermissionCode = "413001";
            ReportGroupCode = "030";
            MainListControl = userListView;

            // The grid's Edit event is hooked here in code rather than in markup; its handler
            // opens the edit window for the row.
            accrualDataGrid.Edit += new RoutedEventHandler(accrualDataGrid_Edit);

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            // The user list must be captured before the base call, because LoadMainListControlData
            // reads _activeUsers and leaves the list empty when it is null.
            _activeUsers = CachedData.ActiveUsersList;
            LoadShiftComboBox();
            LoadPayrollCycleComboBox();
            LoadDepartmentComboBox();
            LoadEmploymentTypeComboBox();
            LoadAccrualTypeComboBox();
            base.LoadControlsData();
        }

        private void LoadAccrualTypeComboBox()
        {
            IsProcessing = true;
            // Each Load*ComboBox method follows the same pattern: fill from a cached list, show
            // the Name property, and sort the items view by Name ascending, with IsProcessing
            // raised for the duration.
            GenericUtil<TimeClockAccrual>.LoadComboBoxCachedData(CachedData.TimeClockAccrualList,
                accrualTypeComboBox.ComboBox);
            accrualTypeComboBox.DisplayMemberPath = "Name";
            accrualTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name",
                                                                                                              System.ComponentModel.
                                                                                                                  ListSortDirection
                                                                                                                  .Ascending));
            IsProcessing = false;
        }

        private void LoadShiftComboBox()
        {
            IsProcessing = true;
            GenericUtil<Shift>.LoadComboBoxCachedData(CachedData.ShiftList,
                shiftComobBox.ComboBox);
            shiftComobBox.DisplayMemberPath = "Name";
            shiftComobBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name",
                                                                                                         System.ComponentModel.
                                                                                                             ListSortDirection
                                                                                                             .Ascending));
            IsProcessing = false;
        }

        private void LoadPayrollCycleComboBox()
        {
            IsProcessing = true;
            GenericUtil<PayrollCycle>.LoadComboBoxCachedData(CachedData.PayrollCycleList,
                payrollCycleComboBox.ComboBox);
            payrollCycleComboBox.DisplayMemberPath = "Name";
            payrollCycleComboBox.ComboBox.Items.SortDescriptions.
                Add(new System.ComponentModel.SortDescription("Name",
                                                              System.ComponentModel.
                                                                  ListSortDirection
                                                                  .Ascending));
            IsProcessing = false;
        }

        private void LoadDepartmentComboBox()
        {
            IsProcessing = true;
            // Departments come from the current-division list, so only that division's departments
            // can be chosen as a filter.
            GenericUtil<Department>.LoadComboBoxCachedData(CachedData.DepartmentFromCurrentDivisionList,
                departmentComboBox.ComboBox);
            departmentComboBox.DisplayMemberPath = "Name";
            departmentComboBox.ComboBox.Items.SortDescriptions.
                Add(new System.ComponentModel.SortDescription("Name",
                                                              System.ComponentModel.
                                                                  ListSortDirection
                                                                  .Ascending));
            IsProcessing = false;
        }

        private void LoadEmploymentTypeComboBox()
        {
            IsProcessing = true;
            GenericUtil<EmploymentType>.LoadComboBoxCachedData(CachedData.EmploymentTypeList,
                employmentTypeComboBox.ComboBox);
            employmentTypeComboBox.DisplayMemberPath = "Name";
            employmentTypeComboBox.ComboBox.Items.SortDescriptions.
                Add(new System.ComponentModel.SortDescription("Name",
                                                              System.ComponentModel.
                                                                  ListSortDirection
                                                                  .Ascending));
            IsProcessing = false;
        }

        protected override void LoadMainListControlData()
        {
            IsProcessing = true;
            // Clearing the source first leaves the list empty when _activeUsers is null, instead
            // of showing stale results.
            userListView.ItemsSource = null;

            if (_activeUsers != null)
            {
                // The predicate starts as always-true, and each filter with a selection ANDs one
                // more clause onto it. With nothing selected, every active user is listed. With a
                // department and a shift selected, only users matching both keys are listed. The
                // accrual type combo is not part of this predicate; it only affects the grid's
                // filter query.
                Expression<Func<User, Boolean>> predicate = PredicateBuilder.True<User>();

                if (departmentComboBox.ComboBox.SelectedItem != null)
                {
                    Department department = (Department)departmentComboBox.ComboBox.SelectedItem;
                    predicate = predicate.And(user => user.DepartmentFK == department.DepartmentPK);
                }

                if (shiftComobBox.ComboBox.SelectedItem != null)
                {
                    Shift shift = shiftComobBox.ComboBox.SelectedItem as Shift;
                    predicate = predicate.And(user => user.ShiftFK == shift.ShiftPK);
                }

                if (employmentTypeComboBox.ComboBox.SelectedItem != null)
                {
                    EmploymentType employmentType =
                        (EmploymentType) employmentTypeComboBox.ComboBox.SelectedItem;
                    predicate = predicate.And(user => user.EmploymentTypeFK == employmentType.EmploymentTypePK);
                }

                if (payrollCycleComboBox.ComboBox.SelectedItem != null)
                {
                    PayrollCycle payrollCycle =
                        (PayrollCycle) payrollCycleComboBox.ComboBox.SelectedItem;
                    predicate = predicate.And(user => user.PayrollCycleFK == payrollCycle.PayrollCyclePK);
                }

                // The result is ordered by FullName. It is a deferred query over the cached
                // collection, so it is evaluated when the list view enumerates it.
                userListView.ItemsSource = _activeUsers.AsQueryable().Where(predicate).OrderBy(user => user.FullName);
            }
  
            base.LoadMainListControlData();
            IsProcessing = false;
        }

        protected override void SetupMainListControl()
        {
            // A new GridView is built on each call, holding a single reorderable Name column bound
            // to FullName, with a centered header and left-aligned cells; a width of NaN lets WPF
            // size the column automatically.
            GridView gridView = new GridView();

            gridView.AllowsColumnReorder = true;

            gridView.Columns.Clear();

            GridViewColumn nameColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed,
                                                                    LorraniaGUILanguage.GetGUIText(
                                                                        "Common", "Name"),
                                                                    TextAlignment.Center,
                                                                    "FullName",
                                                                    TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(0, nameColumn);

            userListView.View = gridView;
        }

        protected override void SetControlsStatus()
        {
            // Access counts as denied when AccessPrivilege is null or false (GetValueOrDefault
            // yields false for null), and in that case the window closes.
            if (!MaintenancePermission.AccessPrivilege.GetValueOrDefault() ||
                MaintenancePermission.AccessPrivilege == null)
            {
                CloseWindow();
            }
        }

        protected override object LoadReportData()
        {
            // Returns the grid's Items, so the report covers exactly the rows currently shown,
            // whether they came from the user query or the filter query.
            return accrualDataGrid.Items;
        }

        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            // Only report type code "030001" maps to a report. A null division, a null report or
            // any other code returns null.
            LorraniaReport report = null;
            if (reportDivision != null)
            {
                Lorrania.BusinessObjects.Report rpt = reportDivision.Report;
                if (rpt != null)
                {
                    ReportType reportType = rpt.ReportType;
                    switch (reportType.Code)
                    {
                        case "030001":
                            report = new EmployeeAccrualSummaryReport();
                            break;
                    }
                }
            }
            return report;
        }

        private void Filter_Changed(object sender, SelectionChangedEventArgs e)
        {
            // The employee list is rebuilt first, and since its source is reset, any selection is
            // dropped; RefreshDataGrid then takes the filter branch and queries with the current
            // filter values.
            LoadMainListControlData();
            RefreshDataGrid();
        }

        private void userListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RefreshDataGrid();
        }

        private void RefreshDataGrid()
        {
            // Clearing the source first keeps the grid from showing old rows if the query that
            // follows throws.
            accrualDataGrid.ItemsSource = null;

            // A selected employee takes priority: the grid then shows all of that user's accruals,
            // and the combo filters, including accrual type, are ignored.
            if (userListView.SelectedItem != null)
            {
                User user = userListView.SelectedItem as User;
                accrualDataGrid.ItemsSource = _userAccrualManager.FindByUser(user.Id);
            }
            else
            {
                // A combo with no selection gives null here, which is passed on to FindByFilter
                // for that criterion.
                Shift shift = shiftComobBox.ComboBox.SelectedItem as Shift;
                Department department = departmentComboBox.ComboBox.SelectedItem as Department;
                PayrollCycle payrollCycle = payrollCycleComboBox.ComboBox.SelectedItem as PayrollCycle;
                EmploymentType employmentType = employmentTypeComboBox.ComboBox.SelectedItem as EmploymentType;
                TimeClockAccrual accrualType = accrualTypeComboBox.ComboBox.SelectedItem as TimeClockAccrual;

                accrualDataGrid.ItemsSource = _userAccrualManager.FindByFilter(accrualType, shift,
                                                            department, employmentType, payrollCycle);
            }

            // Columns are rebuilt after every refresh, so the column layout is set up again each
            // time the data changes.
            SetupDataGridView();
        }

        private void SetupDataGridView()
        {
            // Six text columns are added in a fixed order: employee, accrual type, employment
            // type, accrued, used, remaining. Each header text is looked up under the
            // "UserAccrualMaintenance" section, and each column binds a property path on the row
            // object.
            accrualDataGrid.Columns.Clear();
            int column = 0;

            LorraniaDataGridTextColumn colTxtEmployee = new LorraniaDataGridTextColumn();
            colTxtEmployee.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("UserAccrualMaintenance",
                                                                    "EmployeeColumn"));
            colTxtEmployee.ColumnMode = ColumnMode.Fixed;
            colTxtEmployee.Binding = new System.Windows.Data.Binding("User.FullName");
            colTxtEmployee.Width = DataGridLength.Auto;

            accrualDataGrid.Columns.Insert(column, colTxtEmployee);
            column = column + 1;

            LorraniaDataGridTextColumn colTxtAccrualType = new LorraniaDataGridTextColumn();
            colTxtAccrualType.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("UserAccrualMaintenance",
                                                                    "AccrualTypeColumn"));
            colTxtAccrualType.ColumnMode = ColumnMode.Fixed;
            colTxtAccrualType.Binding = new System.Windows.Data.Binding("TimeClockAccrual.Name");
            colTxtAccrualType.Width = DataGridLength.Auto;

            accrualDataGrid.Columns.Insert(column, colTxtAccrualType);
            column = column + 1;

            LorraniaDataGridTextColumn colTxtEmploymentType = new LorraniaDataGridTextColumn();
            colTxtEmploymentType.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("UserAccrualMaintenance",
                                                                    "EmploymentTypeColumn"));
            colTxtEmploymentType.ColumnMode = ColumnMode.Fixed;
            colTxtEmploymentType.Binding = new System.Windows.Data.Binding("User.EmploymentType.Name");
            colTxtEmploymentType.Width = DataGridLength.Auto;

            accrualDataGrid.Columns.Insert(column, colTxtEmploymentType);
            column = column + 1;

            LorraniaDataGridTextColumn colTxtAccrued = new LorraniaDataGridTextColumn();
            colTxtAccrued.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("UserAccrualMaintenance",
                                                                    "AccruedColumn"));
            colTxtAccrued.ColumnMode = ColumnMode.Fixed;
            colTxtAccrued.Binding = new System.Windows.Data.Binding("DisplayAccruedHours");
            colTxtAccrued.Width = DataGridLength.Auto;

            accrualDataGrid.Columns.Insert(column, colTxtAccrued);
            column = column + 1;

            LorraniaDataGridTextColumn colTxtUsed = new LorraniaDataGridTextColumn();
            colTxtUsed.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("UserAccrualMaintenance",
                                                                    "UsedColumn"));
            colTxtUsed.ColumnMode = ColumnMode.Fixed;
            colTxtUsed.Binding = new System.Windows.Data.Binding("DisplayTakenHours");
            colTxtUsed.Width = DataGridLength.Auto;

            accrualDataGrid.Columns.Insert(column, colTxtUsed);
            column = column + 1;

            LorraniaDataGridTextColumn colTxtRemaining = new LorraniaDataGridTextColumn();
            colTxtRemaining.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("UserAccrualMaintenance",
                                                                    "RemainingColumn"));
            colTxtRemaining.ColumnMode = ColumnMode.Fixed;
            colTxtRemaining.Binding = new System.Windows.Data.Binding("RemainingHours");
            colTxtRemaining.Width = DataGridLength.Auto;

            accrualDataGrid.Columns.Insert(column, colTxtRemaining);
            column = column + 1;

            // Only the second ShowButtons argument varies. It is true only when ModifyPrivilege
            // has a value and that value is true; the first and third arguments are always false.
            accrualDataGrid.ShowButtons(false, (MaintenancePermission.ModifyPrivilege.GetValueOrDefault() &&
                                        MaintenancePermission.ModifyPrivilege != null), false);

            // Runs last so the saved user preferences are applied to columns that already exist.
            accrualDataGrid.LoadUserPreferences();
        }

        private void accrualDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            // The clicked row arrives as e.OriginalSource. When it is not a UserAccrual, null is
            // passed to the edit window.
            UIManager.UIManager.ShowEditUserAccrualWindow(e.OriginalSource as UserAccrual);

            // Re-querying after the edit window returns makes any changes saved there appear in
            // the grid.
            RefreshDataGrid();
        }
    }
}
