/*
 * Provides a window that lists users and, for the selected user, shows their time clock entries
 * over a chosen date range, with entry-type filtering and row editing and deletion. The base
 * maintenance window drives the flow through the overrides here. Initialize fetches the managers
 * and the cached user list, the Load and Setup overrides fill the combo boxes and the user list,
 * and opening a user loads that user's entries into userTimeDataGrid. The IsProcessing flag is set
 * around programmatic control changes so that the date, radio and combo handlers return early
 * instead of reloading. Every reload goes through LoadTimeEntryDataGridData, which fetches the
 * entries and rebuilds the grid columns to suit the selected entry type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.TimeClock.Maintenance
{
    ///<summary>
    /// Interaction logic for TimeClockMaintenance.xaml
    ///</summary>
    public partial class TimeClockMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Attributes
        /// <summary>
        /// Queries and deletes the time clock entries shown in userTimeDataGrid; assigned in
        /// Initialize and used by every grid reload.
        /// </summary>
        private ITimeClockEntryManager _timeClockEntryManager;
        private ITimeClockEntryTypeManager _timeClockEntryTypeManager;
        /// <summary>
        /// Re-reads the opened user by id in GetData and runs the server-side user search in
        /// FilterChanged.
        /// </summary>
        private IUserManager _userManager;
        /// <summary>
        /// Users of the current division taken from the cache; shown as the unfiltered list and
        /// used again by FilterChanged when every filter field is empty.
        /// </summary>
        private ObservableCollection<User> _userList; 
        /// <summary>
        /// Permission for the time entries, kept apart from the window's own permission; it decides
        /// which row buttons SetupTimeEntriesDataGrid shows.
        /// </summary>
        private SecurityGroupModulePermission _timeEntryPermissions;
        /// <summary>
        /// Grid row selected before a delete or edit, so the selection can be put back near the
        /// same position after the grid is reloaded.
        /// </summary>
        private int _index;
        #endregion

        #region Properties

        /// <summary>
        /// Typed view of the base WorkingData; it reads as null when the working data is not a
        /// User, for example after ResetData.
        /// </summary>
        private User User
        {
            get { return WorkingData as User; }
            set { WorkingData = value; }
        }
        #endregion

        #region Constructors

        public TimeClockMaintenance()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Initialize the maintenance window, setup permissions, controls, etc.
        /// </summary>
        public override void Initialize()
        {
            // The managers are fetched here, before any load override can use them.
            _timeClockEntryManager = ManagerFactory.GetInstance().GetManager<ITimeClockEntryManager>();
            _timeClockEntryTypeManager = ManagerFactory.GetInstance().GetManager<ITimeClockEntryTypeManager>();
            _userManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IUserManager>();
            // This is a reference to the cached collection, so LoadMainListControlData binds the
            // cached users themselves.
            _userList = CachedData.UserFromCurrentDivisionList;

            // Module and permission codes are set before base.Initialize is called.
            MaintenanceModuleCode = "409";
            MaintenanceModulePermissionCode = "409001";
            MainListControl = userListView;

            base.Initialize();
        }

        /// <summary>
        /// Load data for the controls, normally this is loying and combo or list controls.
        /// </summary>
        protected override void LoadControlsData()
        {
            // Each loader sets and clears IsProcessing around its own work.
            LoadDepartmentComboBox();
            LoadShiftComboBox();
            LoadTimeClockEntryTypeComboBoxData();
            base.LoadControlsData();
        }

        private void LoadDepartmentComboBox()
        {
            IsProcessing = true;
            GenericUtil<Department>.LoadComboBoxCachedData(Services.Cache.CachedData.DepartmentFromCurrentDivisionList, departmentComboBox.ComboBox);
            departmentComboBox.DisplayMemberPath = "Name";
            // Sorting goes on the ComboBox items view, so the display is ordered by Name whatever
            // order the cache holds.
            departmentComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            IsProcessing = false;
        }

        private void LoadShiftComboBox()
        {
            IsProcessing = true;
            GenericUtil<Shift>.LoadComboBoxCachedData(Services.Cache.CachedData.ShiftList, shiftComboBox.ComboBox);
            shiftComboBox.DisplayMemberPath = "Name";
            shiftComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            IsProcessing = false;
        }

        private void LoadTimeClockEntryTypeComboBoxData()
        {
            IsProcessing = true;
            // Entry types are listed by Name; LoadTimeEntryDataGridData and
            // SetupTimeEntriesDataGrid give the item at index 0 special handling.
            GenericUtil<TimeClockEntryType>.LoadComboBoxCachedData(Lorrania.Services.Cache.CachedData.TimeClockEntryTypeList, timeClockEntryTypeComobBox.ComboBox);
            timeClockEntryTypeComobBox.ComboBox.DisplayMemberPath = "Name";
            timeClockEntryTypeComobBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            IsProcessing = false;
        }

        protected override void LoadMainListControlData()
        {

            IsProcessing = true;
            // Clearing ItemsSource first means that when _userList is null the list shows nothing
            // rather than stale rows.
            userListView.ItemsSource = null;
            if (_userList != null)
            {
                userListView.ItemsSource = _userList;
            }
            IsProcessing = false;
            base.LoadMainListControlData();
        }

        /// <summary>
        /// Configure the main list control for the maintenance windows.
        /// </summary>
        protected override void SetupMainListControl()
        {
            // A new GridView is built on each call, so calling this again, as FilterChanged does,
            // replaces the columns instead of adding to them.
            GridView view = new GridView();
            view.AllowsColumnReorder = true;
            view.Columns.Clear();

            // Columns bind to the User properties FirstName, LastName and Enabled, with headers
            // taken from the localized Common texts.
            var orderNameCol = Setup.AddListViewTextColumn(ColumnMode.Single, LorraniaGUILanguage.GetGUIText("Common", "FirstName"), TextAlignment.Center, "FirstName", TextAlignment.Left);
            view.Columns.Insert(0, orderNameCol);

            orderNameCol = Setup.AddListViewTextColumn(ColumnMode.Single, LorraniaGUILanguage.GetGUIText("Common", "LastName"), TextAlignment.Center, "LastName", TextAlignment.Left);
            view.Columns.Insert(1, orderNameCol);

            var isActiveCol = Setup.AddListViewBooleanColumn(ColumnMode.Single, LorraniaGUILanguage.GetGUIText("Common", "Enabled"), TextAlignment.Center, "Enabled");
            view.Columns.Insert(2, isActiveCol);

            userListView.View = view;
        }

        /// <summary>
        /// Set the data binding for the controls.
        /// </summary>
        protected override void SetBinding()
        {
        }

        /// <summary>
        /// Call this function when data has been loaded and you need to setup the controls, normally this is used to enable disable controls
        /// according to the data status or the editing status.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // AccessPrivilege is compared with true, so both false and null close the window.
            if (MaintenancePermission.AccessPrivilege != true)
            {
                CloseWindow();
            }
        }

        /// <summary>
        /// Return the valid working data to be used.
        /// </summary>
        /// <param name="existData">The data to search for</param>
        /// <returns>Return the new working data </returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase entityBase = null;

            // The entry is read again from the manager by Id, so the window edits fresh data; when
            // existData is not a User or no manager is set, null is returned.
            User user = existData as User;
            if (user != null && _userManager != null)
            {
                entityBase = _userManager.FindById(user.Id);
            }
            return entityBase;
        }

        /// <summary>
        /// Call this function to setup the control when creating new data.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;
            // Preselects the first entry type flagged RegularHours; if none has the flag, the
            // selection is cleared and the grid uses the short column layout.
            this.timeClockEntryTypeComobBox.ComboBox.SelectedItem = Lorrania.Services.Cache.CachedData.TimeClockEntryTypeList.Where(tc => tc.RegularHours).FirstOrDefault<TimeClockEntryType>();

            // Starts with the week that contains the server date; IsProcessing is already true, so
            // the date and radio handlers raised by these changes do not reload.
            SetWeekStartAndEnd(Util.GetServerDate());
            this.weekRadioButton.IsChecked = true;

            firstNameTextBox.Text = string.Empty;
            lastNameTextBox.Text = string.Empty;
            departmentComboBox.ComboBox.SelectedItem = null;
            shiftComboBox.ComboBox.SelectedItem = null;
            enabledUsersOnlyCheckBox.IsChecked = false;
            // The entry grid is cleared because no user is open yet.
            this.userTimeDataGrid.ItemsSource = null;
            userTextBox.Text = string.Empty;

            IsProcessing = false;
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Load controls data for open existing
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            // Entries are loaded with whatever entry type and date range the controls hold when
            // the user is opened.
            LoadTimeEntryDataGridData();
        }

        protected override void SetupControlsForOpenExist()
        {
            // User is read from WorkingData, which the base has already set to the opened user.
            userTextBox.Text = User.FullName;
            base.SetupControlsForOpenExist();
        }

        protected override void SetupControls()
        {
            // The grid's Delete, Edit and Add events are routed to the handlers below, which
            // receive the clicked entry as e.OriginalSource.
            this.userTimeDataGrid.Delete += new RoutedEventHandler(UserTimeDataGrid_Delete);
            this.userTimeDataGrid.Edit += new RoutedEventHandler(UserTimeDataGrid_Edit);
            this.userTimeDataGrid.Add += new RoutedEventHandler(UserTimeDataGrid_Add);

            base.SetupControls();
        }

        protected override void LoadSecurityPermissions()
        {
            //Load permissions
            this._timeEntryPermissions = Lorrania.Client.Security.Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "409", "409002");

            // The time-entry permission is read before the base loads the window's own
            // permissions.
            base.LoadSecurityPermissions();
        }

        #endregion

        #region Private Methods


        private void LoadTimeEntryDataGridData()
        {
            IsProcessing = true;
            // The old rows are cleared before the query, so if the manager returns null the grid
            // is left empty.
            this.userTimeDataGrid.ItemsSource = null;
            TimeClockEntryType timeClockEntryType = null;
            // Only an index above 0 passes a concrete entry type; index 0 or no selection leaves
            // the type null for the query.
            if (timeClockEntryTypeComobBox.ComboBox.SelectedIndex > 0)
                timeClockEntryType = (TimeClockEntryType)timeClockEntryTypeComobBox.ComboBox.SelectedItem;

            // The end passed is midnight of the day after the picker's end date, so entries from
            // the whole last day fall inside the range; a one-day range on the 5th queries from
            // the 5th at midnight to the 6th at midnight.
            List<TimeClockEntry> timeClockEntries = _timeClockEntryManager.GetTimeClockEntries(timeClockEntryType, User, this.periodRangeDatePicker.StartDate.Value.Date, this.periodRangeDatePicker.EndDate.Value.Date.AddDays(1));
            
            if (timeClockEntries != null)
                this.userTimeDataGrid.ItemsSource = new ObservableCollection<TimeClockEntry>(timeClockEntries);

            // The columns are rebuilt after each load because their layout depends on the entry
            // type selected now.
            SetupTimeEntriesDataGrid();
            IsProcessing = false;
        }

        private void SetupTimeEntriesDataGrid()
        {
            // All columns are removed first, so each call builds the layout from scratch; colIndex
            // then inserts each new column at the end, in display order.
            this.userTimeDataGrid.Columns.Clear();
            
            var colIndex = 0;

            TimeClockEntryType timeClockEntryType = (TimeClockEntryType)this.timeClockEntryTypeComobBox.ComboBox.SelectedItem;

            // The full layout with 13 columns (lunch and scan times included) is used when a type
            // is selected and it either has RegularHours or sits at index 0; any other type, or no
            // selection, gets the short 6-column layout in the else branch.
            if (timeClockEntryType != null && (timeClockEntryType.RegularHours && timeClockEntryType.RegularHours || timeClockEntryTypeComobBox.ComboBox.SelectedIndex == 0))
            {
                //Entry Type
                var timeClockEntryTypeNameColumn = new LorraniaDataGridTextColumn();
                timeClockEntryTypeNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EntryType"));
                timeClockEntryTypeNameColumn.ColumnMode = ColumnMode.Single;
                timeClockEntryTypeNameColumn.Binding = new System.Windows.Data.Binding("TimeClockEntryType.Name");
                timeClockEntryTypeNameColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, timeClockEntryTypeNameColumn);
                colIndex++;

                //Shift
                LorraniaDataGridTextColumn shiftNameColumn = new LorraniaDataGridTextColumn();
                shiftNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Shift"));
                shiftNameColumn.ColumnMode = ColumnMode.Single;
                shiftNameColumn.Binding = new System.Windows.Data.Binding("Shift.Name");
                shiftNameColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, shiftNameColumn);
                colIndex++;

                // Date
                LorraniaDataGridDateColumn dateColumn = new LorraniaDataGridDateColumn();
                dateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
                dateColumn.ColumnMode = ColumnMode.Single;
                // The Date column and the ClockIn column both bind ClockIn; one shows the date
                // part and the other the time.
                dateColumn.Binding = new System.Windows.Data.Binding("ClockIn");
                dateColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, dateColumn);
                colIndex++;
                
                //Clockin
                LorraniaDataGridTimeColumn clockInColumn = new LorraniaDataGridTimeColumn();
                clockInColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ClockIn"));
                clockInColumn.ColumnMode = ColumnMode.Single;
                clockInColumn.Binding = new System.Windows.Data.Binding("ClockIn");
                clockInColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, clockInColumn);
                colIndex++;

                //Clockout Lunch
                LorraniaDataGridTimeColumn lunchOutColumn = new LorraniaDataGridTimeColumn();
                lunchOutColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LunchOut"));
                lunchOutColumn.ColumnMode = ColumnMode.Single;
                lunchOutColumn.Binding = new System.Windows.Data.Binding("LunchOut");
                lunchOutColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, lunchOutColumn);
                colIndex++;

                //ClockIn Lunch
                LorraniaDataGridTimeColumn lunchInColumn = new LorraniaDataGridTimeColumn();
                lunchInColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LunchIn"));
                lunchInColumn.ColumnMode = ColumnMode.Single;
                lunchInColumn.Binding = new System.Windows.Data.Binding("LunchIn");
                lunchInColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, lunchInColumn);
                colIndex++;

                //ClockOut
                LorraniaDataGridTimeColumn clockOutColumn = new LorraniaDataGridTimeColumn();
                clockOutColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ClockOut"));
                clockOutColumn.ColumnMode = ColumnMode.Single;
                clockOutColumn.Binding = new System.Windows.Data.Binding("ClockOut");
                clockOutColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, clockOutColumn);
                colIndex++;

                //Lunch
                LorraniaDataGridDecimalColumn lunchHoursColumn = new LorraniaDataGridDecimalColumn();
                lunchHoursColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Lunch"));
                lunchHoursColumn.ColumnMode = ColumnMode.Single;
                // LunchHours and TotalHours are decimal columns read straight from the entry;
                // nothing is computed here.
                lunchHoursColumn.Binding = new System.Windows.Data.Binding("LunchHours");
                lunchHoursColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, lunchHoursColumn);
                colIndex++;

                //Total
                LorraniaDataGridDecimalColumn totalHoursColumn = new LorraniaDataGridDecimalColumn();
                totalHoursColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalHours"));
                totalHoursColumn.ColumnMode = ColumnMode.Single;
                totalHoursColumn.Binding = new System.Windows.Data.Binding("TotalHours");
                totalHoursColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, totalHoursColumn);
                colIndex++;

                //Clockin Scan
                LorraniaDataGridTimeColumn clockInScanColumn = new LorraniaDataGridTimeColumn();
                clockInScanColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ClockInScan"));
                clockInScanColumn.ColumnMode = ColumnMode.Single;
                // Scan columns bind the Scan properties, shown next to the ClockIn, lunch and
                // ClockOut columns that come before them.
                clockInScanColumn.Binding = new System.Windows.Data.Binding("ScanIn");
                clockInScanColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, clockInScanColumn);
                colIndex++;

                //Clockout Lunch Scan
                LorraniaDataGridTimeColumn lunchOutScanColumn = new LorraniaDataGridTimeColumn();
                lunchOutScanColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LunchOutScan"));
                lunchOutScanColumn.ColumnMode = ColumnMode.Single;
                lunchOutScanColumn.Binding = new System.Windows.Data.Binding("ScanLunchOut");
                lunchOutScanColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, lunchOutScanColumn);
                colIndex++;

                //ClockIn Lunch Sacn
                LorraniaDataGridTimeColumn lunchInScanColumn = new LorraniaDataGridTimeColumn();
                lunchInScanColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LunchInScan"));
                lunchInScanColumn.ColumnMode = ColumnMode.Single;
                lunchInScanColumn.Binding = new System.Windows.Data.Binding("ScanLunchIn");
                lunchInScanColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, lunchInScanColumn);
                colIndex++;
                
                //ClockOut Scan
                LorraniaDataGridTimeColumn clockOutScanColumn = new LorraniaDataGridTimeColumn();
                clockOutScanColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ClockOutScan"));
                clockOutScanColumn.ColumnMode = ColumnMode.Single;
                clockOutScanColumn.Binding = new System.Windows.Data.Binding("ScanOut");
                clockOutScanColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, clockOutScanColumn);
                colIndex++;
            }
            else
            {
                //Entry Type
                LorraniaDataGridTextColumn timeClockEntryTypeNameColumn = new LorraniaDataGridTextColumn();
                timeClockEntryTypeNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EntryType"));
                timeClockEntryTypeNameColumn.ColumnMode = ColumnMode.Single;
                timeClockEntryTypeNameColumn.Binding = new System.Windows.Data.Binding("TimeClockEntryType.Name");
                timeClockEntryTypeNameColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, timeClockEntryTypeNameColumn);
                colIndex++;

                //Shift
                LorraniaDataGridTextColumn shiftNameColumn = new LorraniaDataGridTextColumn();
                shiftNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Shift"));
                shiftNameColumn.ColumnMode = ColumnMode.Single;
                shiftNameColumn.Binding = new System.Windows.Data.Binding("Shift.Name");
                shiftNameColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, shiftNameColumn);
                colIndex++;

                // Date
                LorraniaDataGridDateColumn dateColumn = new LorraniaDataGridDateColumn();
                dateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
                dateColumn.ColumnMode = ColumnMode.Single;
                dateColumn.Binding = new System.Windows.Data.Binding("ClockIn");
                dateColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, dateColumn);
                colIndex++;

                //Clockin
                LorraniaDataGridTimeColumn clockInColumn = new LorraniaDataGridTimeColumn();
                clockInColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ClockIn"));
                clockInColumn.ColumnMode = ColumnMode.Single;
                clockInColumn.Binding = new System.Windows.Data.Binding("ClockIn");
                clockInColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, clockInColumn);
                colIndex++;

                //Clockout
                LorraniaDataGridTimeColumn clockOutColumn = new LorraniaDataGridTimeColumn();
                clockOutColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ClockOut"));
                clockOutColumn.ColumnMode = ColumnMode.Single;
                clockOutColumn.Binding = new System.Windows.Data.Binding("ClockOut");
                clockOutColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, clockOutColumn);
                colIndex++;

                //Total
                LorraniaDataGridDecimalColumn totalHoursColumn = new LorraniaDataGridDecimalColumn();
                totalHoursColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalHours"));
                totalHoursColumn.ColumnMode = ColumnMode.Single;
                totalHoursColumn.Binding = new System.Windows.Data.Binding("TotalHours");
                totalHoursColumn.Width = DataGridLength.Auto;
                this.userTimeDataGrid.Columns.Insert(colIndex, totalHoursColumn);
                colIndex++;
            }

            // Buttons are set only when the time-entry AccessPrivilege is true; the first
            // ShowButtons argument is false in every case, and the other two follow the modify and
            // delete rights.
            if (_timeEntryPermissions.AccessPrivilege == true)
            {
                userTimeDataGrid.ShowButtons(false, _timeEntryPermissions.ModifyPrivilege == true, _timeEntryPermissions.DeletePrivilege == true);
            }
            
            // User preferences are applied after the columns exist so that they act on the current
            // layout.
            userTimeDataGrid.LoadUserPreferences();
        }
            
        #endregion

        #region Events Methods


        /// <summary>
        /// Subscribed in SetupControls but left empty, so the Add event causes no action.
        /// </summary>
        private void UserTimeDataGrid_Add(object sender, RoutedEventArgs e)
        {
        }

        private void UserTimeDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            // The clicked entry arrives as e.OriginalSource; a posted entry is skipped with no
            // prompt and no deletion.
            TimeClockEntry selectedTimeClockEntry = (TimeClockEntry)e.OriginalSource;

            if ((bool)selectedTimeClockEntry.Posted)
                return;

            if (!this.ConfirmDeleteTimeEntry())
                return;
            
            // The index is saved before the reload because the reload replaces ItemsSource.
            _index = userTimeDataGrid.SelectedIndex;
            _timeClockEntryManager.Delete(selectedTimeClockEntry);
            LoadTimeEntryDataGridData();
            // If the old index still exists after the reload it is kept, otherwise the selection
            // moves up one; deleting row 4 of 5 rows leaves 4 rows, 4 >= 5 fails, so row 3 is
            // selected.
            if (userTimeDataGrid.Items.Count >= _index + 1)
                userTimeDataGrid.SelectedIndex = _index;
            else
                userTimeDataGrid.SelectedIndex = --_index;
        }

        private Boolean ConfirmDeleteTimeEntry()
        {
            // Returns the user's answer from the shared confirmation dialog, with the message text
            // read from the TimeClockMaintenance resources.
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("TimeClockMaintenance", "DeleteTimeEntryConfirmationDialogMessage"));
        }

        private void UserTimeDataGrid_Edit(object sender, RoutedEventArgs e)
        {
           _index = userTimeDataGrid.SelectedIndex;
            TimeClockEntry selectedTimeClockEntry = (TimeClockEntry)e.OriginalSource;
            // The dialog gets the entry with false as its second argument and whether the entry is
            // posted as its third; after it closes, the grid is reloaded from the manager.
            UIManager.UIManager.ShowEditTimeEntryWindowDialog(selectedTimeClockEntry, false, selectedTimeClockEntry.Posted == true);
            LoadTimeEntryDataGridData();
            // Same selection restore as in Delete: the saved index is kept while it is in range,
            // otherwise the row above is selected.
            if (userTimeDataGrid.Items.Count >= _index + 1)
                userTimeDataGrid.SelectedIndex = _index;
            else
                userTimeDataGrid.SelectedIndex = --_index;
        }

        protected override void ResetData()
        {
            // Clearing User also clears WorkingData before OpenExist(null) runs.
            User = null; 
            OpenExist(null);
        }

        private void DateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
                return;

            // The checked period mode snaps the range around the new start date; with the custom
            // mode nothing is adjusted and the picked range is used as it is.
            if ((bool)dayRadioButton.IsChecked)
                SetDayStartAndEnd(periodRangeDatePicker.StartDate.Value);
            else if ((bool)weekRadioButton.IsChecked)
                SetWeekStartAndEnd(periodRangeDatePicker.StartDate.Value);
            else if ((bool)monthRadioButton.IsChecked)
                SetMonthStartAndEnd(periodRangeDatePicker.StartDate.Value);


            LoadTimeEntryDataGridData();
        }

        private void DateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
                return;

            // Works like the start-date handler but anchors the period on the new end date, so
            // picking an end date in week mode selects that date's whole week.
            if ((bool)dayRadioButton.IsChecked)
                SetDayStartAndEnd(periodRangeDatePicker.EndDate.Value);
            else if ((bool)weekRadioButton.IsChecked)
                SetWeekStartAndEnd(periodRangeDatePicker.EndDate.Value);
            else if ((bool)monthRadioButton.IsChecked)
                SetMonthStartAndEnd(periodRangeDatePicker.EndDate.Value);


            LoadTimeEntryDataGridData();
        }

        private void MonthRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            // Month mode is anchored on the current start date, so switching modes keeps the same
            // month.
            SetMonthStartAndEnd(periodRangeDatePicker.StartDate.Value);
            LoadTimeEntryDataGridData();

        }

        private void WeekRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            // Week mode is anchored on the current start date.
            SetWeekStartAndEnd(periodRangeDatePicker.StartDate.Value);
            LoadTimeEntryDataGridData();

        }

        private void DayRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            SetDayStartAndEnd(periodRangeDatePicker.StartDate.Value);
            LoadTimeEntryDataGridData();

        }

        private void CustomRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            // Custom mode leaves the picker's dates as they are and only reloads.
            LoadTimeEntryDataGridData();
        }

        private void SetDayStartAndEnd(DateTime date)
        {
            // Start and end are the same day; the one-day query span comes from the AddDays(1) in
            // LoadTimeEntryDataGridData.
            periodRangeDatePicker.StartDate = date;
            periodRangeDatePicker.EndDate = date;
        }

        private void SetMonthStartAndEnd(DateTime date)
        {
            // Finds the last day from the month's length; for a 29-day February, the end is the
            // 1st plus 28 days, which is the 29th.
            int days = DateTime.DaysInMonth(date.Year, date.Month);
            DateTime start = new DateTime(date.Year, date.Month, 1);
            DateTime end = start.AddDays(days - 1);
            periodRangeDatePicker.StartDate = start;
            periodRangeDatePicker.EndDate = end;
        }

        private void SetWeekStartAndEnd(DateTime date)
        {
            // The time part is dropped first so the start lands on midnight.
            date = date.Date;
            // DayOfWeek counts Sunday as 0, so weeks run Sunday to Saturday; a Wednesday (3) moves
            // back 3 days to Sunday, and the end is 6 days after that.
            int weekDay = (int)date.DayOfWeek;
            periodRangeDatePicker.StartDate = date.AddDays(-weekDay);
            periodRangeDatePicker.EndDate = periodRangeDatePicker.StartDate.Value.AddDays(6);
        }

        private void TimeClockEntryTypeComobBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            // A type change also switches the column layout, since the reload rebuilds the
            // columns.
            LoadTimeEntryDataGridData();
        }

        private void SearchUsersButton_Click(object sender, RoutedEventArgs e)
        {
            // The search runs only when the button is clicked; editing the filter fields alone
            // does not refresh the list.
            FilterChanged();
        }
        
        private void FilterChanged()
        {
            this.IsProcessing = true;
            ObservableCollection<User> finalList = null;
            // When both names are empty, no department or shift is selected and the enabled-only
            // box is unchecked, the cached division list is shown without a server call.
            if (lastNameTextBox.Text.Length == 0 && firstNameTextBox.Text.Length == 0 && departmentComboBox.ComboBox.SelectedItem == null && shiftComboBox.ComboBox.SelectedItem == null && ((bool)!this.enabledUsersOnlyCheckBox.IsChecked))
            {
                finalList = _userList;
            }
            else
            {
                //Get filtered list
                Shift shift = shiftComboBox.ComboBox.SelectedItem as Shift;
                Department department = departmentComboBox.ComboBox.SelectedItem as Department;
                // Any filter value sends the full set to the server search, always limited to the
                // current division; the empty text fields are passed along as they are.
                List<User> usersList = _userManager.FindByTimeClockCondition((bool)enabledUsersOnlyCheckBox.IsChecked, department, shift, this.firstNameTextBox.Text
                    , this.lastNameTextBox.Text, UserContext.CurrentDivision.Id);
                finalList = new ObservableCollection<User>(usersList);
            }

            if (finalList != null)
            {
                // A new collection is bound, so the cached _userList itself is never the bound
                // source after a search.
                var filteredList = new ObservableCollection<User>(finalList);
                userListView.ItemsSource = filteredList;
            }
            // The list columns are rebuilt after the source is replaced.
            SetupMainListControl();
            IsProcessing = false;

        }
        #endregion

    }
}
