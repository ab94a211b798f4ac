/*
 * Shows absence and lateness records for a date range in a grid, and feeds those records to two
 * report layouts. Initialize fetches the managers and sets the module and report codes before the
 * base setup runs. LoadControlsData then takes the cached active users, defaults both dates to
 * today and fills the shift and department combos. Every filter change, checkbox change or user
 * selection funnels into RefreshDataGrid. RefreshDataGrid passes the current selections to the
 * time card manager and rebuilds the grid columns. For reports, the detail layout receives the
 * grid rows as they are, and the summary layout receives per-employee counts built from those
 * rows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;

using Lorrania.Client;
using Lorrania.Client.Util;
using Lorrania.Client.Setup;
using Lorrania.Client.Controls;
using Lorrania.Controls;

using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.TimeClock.UIManager;

using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.TimeClock.Service;
using LinqKit;

using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;

using Lorrania.TimeClock.Report;
using Lorrania.TimeClock.Report.Design;

namespace Lorrania.TimeClock.Maintenance {
    /// <summary>
    /// Interaction logic for AbsenteeReportScreen.xaml
    /// </summary>
    public partial class AbsenteeReportScreen : LorraniaMaintenanceWindowUserControl {
        /// <summary>
        /// Supplies the absence rows; it is assigned in Initialize, so RefreshDataGrid depends on
        /// Initialize having run.
        /// </summary>
        private ITimeCardManager _timeCardManager;
        private IUserAccrualManager _userAccrualManager;
        /// <summary>
        /// Reference taken from the cache in LoadControlsData; until then it is null and
        /// LoadMainListControlData leaves the user list empty.
        /// </summary>
        ObservableCollection<User> _activeUsers;

        public AbsenteeReportScreen() {
            InitializeComponent();
        }

        #region Initialize

        /// <summary>
        /// Everything this screen sets is assigned before base.Initialize() is called, so it is
        /// already in place whenever the base code runs.
        /// </summary>
        public override void Initialize() {
            _timeCardManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<ITimeCardManager>();
            _userAccrualManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IUserAccrualManager>();

            MaintenanceModuleCode = "414";
            MaintenanceModulePermissionCode = "414001";
            // Both report type codes handled in CreateReport and LoadReportData ("031001",
            // "031002") begin with this group code.
            ReportGroupCode = "031";

            MainListControl = userListView;

            // The Edit event of the grid is routed to accrualDataGrid_Edit, which re-queries the
            // grid afterwards.
            absentDataGrid.Edit += accrualDataGrid_Edit;

            base.Initialize();
        }

        private void LorraniaMaintenanceWindowUserControl_Loaded(object sender, RoutedEventArgs e) {
            // RefreshDataGrid returns at once while IsLoaded is false, so this handler makes the
            // first real query.
            RefreshDataGrid();
        }

        protected override void LoadControlsData() {
            _activeUsers = CachedData.ActiveUsersList;
            // With start and end both set to today, the first query covers a single day.
            daterangePicker.StartDate = DateTime.Now.Date;
            daterangePicker.EndDate = DateTime.Now.Date;

            LoadShiftComboBox();
            LoadDepartmentComboBox();
            
            base.LoadControlsData();
        }

        /// <summary>
        /// Fills the shift combo from the cache and shows the entries sorted ascending by Name;
        /// IsProcessing is true for the duration.
        /// </summary>
        private void LoadShiftComboBox() {
            IsProcessing = true;

            GenericUtil<Shift>.LoadComboBoxCachedData(CachedData.ShiftList, shiftComobBox.ComboBox);
            shiftComobBox.DisplayMemberPath = "Name";
            shiftComobBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            IsProcessing = false;
        }

        /// <summary>
        /// Same pattern as the shift combo, but the source is the department list for the current
        /// division.
        /// </summary>
        private void LoadDepartmentComboBox() {
            IsProcessing = true;

            GenericUtil<Department>.LoadComboBoxCachedData(CachedData.DepartmentFromCurrentDivisionList, departmentComboBox.ComboBox);
            departmentComboBox.DisplayMemberPath = "Name";
            departmentComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the user list from _activeUsers, keeping only users whose ShiftFK equals the
        /// selected shift's ShiftPK, ordered by FullName. The department choice does not filter
        /// this list; it only affects the grid query. For example, with no shift selected the
        /// predicate stays True and every active user is listed.
        /// </summary>
        protected override void LoadMainListControlData() {

            IsProcessing = true;

            // Cleared first so that a null _activeUsers leaves an empty list rather than the
            // previous one.
            userListView.ItemsSource = null;

            if (_activeUsers != null) {
                var predicate = PredicateBuilder.True<User>();

                if (shiftComobBox.ComboBox.SelectedItem != null) {
                    var tempShift = shiftComobBox.ComboBox.SelectedItem as Shift;
                    // PredicateBuilder.And combines the starting True predicate with the shift
                    // test, so additional conditions could be chained the same way.
                    predicate = PredicateBuilder.And<User>(predicate, user => user.ShiftFK == tempShift.ShiftPK);
                }

                var userQuery = _activeUsers.AsQueryable();
                // The Where/OrderBy query is deferred, so it runs against _activeUsers when the
                // list view enumerates it.
                userListView.ItemsSource = userQuery.Where(predicate).OrderBy(user => user.FullName);
            }

            base.LoadMainListControlData();
            IsProcessing = false;
        }

        /// <summary>
        /// The list view has one column, bound to FullName, with a localized "Name" header that is
        /// centered and cells that are left-aligned.
        /// </summary>
        protected override void SetupMainListControl() {
            // List User Columns
            var tempGridView = new GridView();
            tempGridView.AllowsColumnReorder = true;
            tempGridView.Columns.Clear();

            GridViewColumn fullnameTextColumn = Setup.AddListViewTextColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "FullName", TextAlignment.Left, null, Double.NaN);
            tempGridView.Columns.Insert(0, fullnameTextColumn);

            userListView.View = tempGridView;
        }

        protected override void SetControlsStatus() {
            // The window is closed unless AccessPrivilege is exactly true.
            if (MaintenancePermission.AccessPrivilege != true) {
                CloseWindow();
            }
        }

        #region Report

        /// <summary>
        /// Maps the report type code to a report class; a null division, a null report or an
        /// unknown code yields null.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision) {
            LorraniaReport report = null;
            if (reportDivision != null && reportDivision.Report != null) {
                switch (reportDivision.Report.ReportType.Code) {
                    case "031001":
                        report = new AttendanceDetailReport();
                        break;

                    case "031002":
                        report = new AttendanceSummaryReport();
                        break;
                }
            }
            return report;
        }

        /// <summary>
        /// For "031001" the grid's own Items collection is returned, so the detail report shows
        /// exactly the rows on screen. For "031002" the rows are grouped by EmployeeID; any other
        /// code returns null.
        /// </summary>
        protected override object LoadReportData(ReportDivision reportDivision) {
            if (reportDivision.Report.ReportType.Code == "031001") {
                return absentDataGrid.Items;
            } else if (reportDivision.Report.ReportType.Code == "031002") {
                var list = new List<EmployeeAttendance>();
                EmployeeAttendance summary;
                foreach (AbsentEmployee item in absentDataGrid.Items) {
                    // A linear search of the list built so far; summaries keep the order in which
                    // each employee first appears in the grid.
                    summary = list.Find(e => e.EmployeeID == item.EmployeeID);
                    if (summary == null) {
                        // Name, department and shift come from that employee's first row.
                        summary = new EmployeeAttendance();
                        summary.EmployeeID = item.EmployeeID;
                        summary.EmployeeName = item.EmployeeName;
                        summary.Department = item.Department;
                        summary.Shift = item.Shift;

                        list.Add(summary);
                    }
                    // Each flag adds to its own counter independently, so one row can count in
                    // several totals. For example, three rows for one employee, two late and one
                    // absent, give Late = 2 and Absent = 1.
                    if (item.IsLate == true) {
                        summary.Late += 1;
                    }
                    if (item.IsAbsent == true) {
                        summary.Absent += 1;
                    }
                    if (item.IsLeftEarly == true) {
                        summary.LeftEarly += 1;
                    }
                    if (item.IsLateLunch == true) {
                        summary.LateFromLunch += 1;
                    }
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Fills both the detail and the summary date parameters from the date picker; each one is
        /// set only if the lookup by name gives a non-null parameter, so the same code serves both
        /// layouts.
        /// </summary>
        protected override void SetReportParameters(LorraniaReport report) {
            if (report.Parameters.Count > 0) {
                var parameter = report.Parameters["attDetailStartDate"];
                if (parameter != null) {
                    parameter.Value = daterangePicker.StartDate.Value;
                }

                parameter = report.Parameters["attDetailEndDate"];
                if (parameter != null) {
                    parameter.Value = daterangePicker.EndDate.Value;
                }

                 parameter = report.Parameters["attSummaryStartDate"];
                if (parameter != null) {
                    parameter.Value = daterangePicker.StartDate.Value;
                }

                parameter = report.Parameters["attSummaryEndDate"];
                if (parameter != null) {
                    parameter.Value = daterangePicker.EndDate.Value;
                }
            }
        }
        #endregion
        #endregion

        #region Events

        #region Filter & Search

        private void Filter_Changed(object sender, SelectionChangedEventArgs e) {
            // The user list is reloaded before the grid is queried, so the user list reflects the
            // new shift.
            LoadMainListControlData();
            RefreshDataGrid();
        }

        private void userListView_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            RefreshDataGrid();
        }

        private void Date_Changed(object sender, RoutedPropertyChangedEventArgs<object> e) {
            RefreshDataGrid();
        }

        /// <summary>
        /// Re-queries the absence rows. It exits early before the control is loaded, and it leaves
        /// the grid empty when either date is missing.
        /// </summary>
        private void RefreshDataGrid() {
            if (!IsLoaded) {
                return;
            }

            // Cleared before the date check so that stale rows do not remain when a date has been
            // removed.
            absentDataGrid.ItemsSource = null;

            if (daterangePicker.StartDate == null || daterangePicker.EndDate == null) {
                return;
            }

            var selectedUser = userListView.SelectedItem as User;
            var selectedShift = shiftComobBox.ComboBox.SelectedItem as Shift;
            var selectedDepartment = departmentComboBox.ComboBox.SelectedItem as Department;

            // Null selections for user, shift and department are passed to FindAbsentLateEmployee
            // unchanged. The checkbox tests use "== true", so an unchecked or indeterminate box is
            // passed as false.
            absentDataGrid.ItemsSource = _timeCardManager.FindAbsentLateEmployee(daterangePicker.StartDate.Value, daterangePicker.EndDate.Value, selectedUser, selectedShift, selectedDepartment, absentCheckBox.IsChecked == true, lateCheckBox.IsChecked == true, lateLunchCheckBox.IsChecked == true, leftEarlyCheckBox.IsChecked == true);
            // Columns are rebuilt after every query.
            SetupDataGridView();
        }

        /// <summary>
        /// Creates eight auto-width columns in a fixed order: date, status, employee, department,
        /// shift, and the three minute quantities. The bindings name properties of the returned
        /// rows, which LoadReportData treats as AbsentEmployee.
        /// </summary>
        private void SetupDataGridView() {
            absentDataGrid.Columns.Clear();

            int columnIndex = 0;

            var dateColumn = new LorraniaDataGridDateColumn();
            dateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("AbsenteeReportScreen", "ColumnDate"));
            dateColumn.ColumnMode = Lorrania.Controls.ColumnMode.Normal;
            dateColumn.Binding = new Binding("Date");
            dateColumn.Width = DataGridLength.Auto;
            absentDataGrid.Columns.Insert(columnIndex, dateColumn);
            columnIndex++;

            var statusColumn = new LorraniaDataGridTextColumn();
            statusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("AbsenteeReportScreen", "ColumnStatus"));
            statusColumn.ColumnMode = Lorrania.Controls.ColumnMode.Normal;
            statusColumn.Binding = new Binding("Status");
            statusColumn.Width = DataGridLength.Auto;
            absentDataGrid.Columns.Insert(columnIndex, statusColumn);
            columnIndex++;

            var employeeColumn = new LorraniaDataGridTextColumn();
            employeeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("AbsenteeReportScreen", "ColumnEmployee"));
            employeeColumn.ColumnMode = Lorrania.Controls.ColumnMode.Normal;
            employeeColumn.Binding = new Binding("EmployeeName");
            employeeColumn.Width = DataGridLength.Auto;
            absentDataGrid.Columns.Insert(columnIndex, employeeColumn);
            columnIndex++;

            var departmentColumn = new LorraniaDataGridTextColumn();
            departmentColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("AbsenteeReportScreen", "ColumnDepartment"));
            departmentColumn.ColumnMode = Lorrania.Controls.ColumnMode.Normal;
            departmentColumn.Binding = new Binding("Department");
            departmentColumn.Width = DataGridLength.Auto;
            absentDataGrid.Columns.Insert(columnIndex, departmentColumn);
            columnIndex++;

            var shiftColumn = new LorraniaDataGridTextColumn();
            shiftColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("AbsenteeReportScreen", "ColumnShift"));
            shiftColumn.ColumnMode = Lorrania.Controls.ColumnMode.Normal;
            shiftColumn.Binding = new Binding("Shift");
            shiftColumn.Width = DataGridLength.Auto;
            absentDataGrid.Columns.Insert(columnIndex, shiftColumn);
            columnIndex++;

            var lateColumn = new LorraniaDataGridQuantityColumn();
            lateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("AbsenteeReportScreen", "ColumnLateLength"));
            lateColumn.ColumnMode = Lorrania.Controls.ColumnMode.Normal;
            lateColumn.Binding = new Binding("LateLengthMin");
            lateColumn.Width = DataGridLength.Auto;
            absentDataGrid.Columns.Insert(columnIndex, lateColumn);
            columnIndex++;

            var lateLunchColumn = new LorraniaDataGridQuantityColumn();
            lateLunchColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("AbsenteeReportScreen", "ColumnLunchLateMin"));
            lateLunchColumn.ColumnMode = Lorrania.Controls.ColumnMode.Normal;
            lateLunchColumn.Binding = new Binding("LateLunchMin");
            lateLunchColumn.Width = DataGridLength.Auto;
            absentDataGrid.Columns.Insert(columnIndex, lateLunchColumn);
            columnIndex++;

            var leftEarlyColumn = new LorraniaDataGridQuantityColumn();
            leftEarlyColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("AbsenteeReportScreen", "ColumnLeftEarly"));
            leftEarlyColumn.ColumnMode = Lorrania.Controls.ColumnMode.Normal;
            leftEarlyColumn.Binding = new Binding("LeftEarlyMin");
            leftEarlyColumn.Width = DataGridLength.Auto;
            absentDataGrid.Columns.Insert(columnIndex, leftEarlyColumn);
            columnIndex++;

            absentDataGrid.ShowButtons(false, false, false);
            // Loaded after all columns exist, so the stored preferences have the full column set
            // to apply to.
            absentDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Passes the event's OriginalSource, cast to UserAccrual, to the edit window, then
        /// re-queries the grid right after the call.
        /// </summary>
        void accrualDataGrid_Edit(object sender, RoutedEventArgs e) {
            UIManager.UIManager.ShowEditUserAccrualWindow(e.OriginalSource as UserAccrual);
            RefreshDataGrid();
        }

        #endregion

        #region UI

        /// <summary>
        /// Any checkbox change re-queries the grid with the new set of status flags.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e) {
            RefreshDataGrid();
        }

        private void deselectUserButton_Click(object sender, RoutedEventArgs e) {
            // Clearing the selection raises SelectionChanged when a user was selected, and that
            // handler re-queries the grid without a user filter.
            userListView.SelectedItem = null;
        }

        /// <summary>
        /// Lets the user re-run the query with the current filters.
        /// </summary>
        private void searchButton_Click(object sender, RoutedEventArgs e) {
            RefreshDataGrid();
        }
        #endregion
        #endregion
    }
}
