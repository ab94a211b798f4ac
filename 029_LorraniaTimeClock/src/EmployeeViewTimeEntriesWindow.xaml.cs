/*
 * Shows one employee's regular-hours time clock entries for a chosen date range and lets them
 * clock in, lunch out, lunch in and clock out. The user passed to the constructor goes into
 * EditData, and GetData swaps it for the cached user with the same Id. On open, the range is set
 * to the current server week and the grid is filled. The range radio buttons and the date picker
 * handlers snap the range to a day, week or month, then reload the grid; they return early while
 * IsProcessing is true. Each clock button calls the manager, shows any error, reloads the grid and
 * updates which clock buttons are enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.Services.TimeClock.Service;
using Lorrania.Services;
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.TimeClock
{
    public partial class EmployeeViewTimeEntriesWindow : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Taken from ManagerFactory in Initialize; every entry query and clock action in this
        /// window goes through it.
        /// </summary>
        private ITimeClockEntryManager _timeClockEntryManager;
        /// <summary>
        /// Users of the current division from the cache; GetData and the clock button handlers look
        /// the window's user up here by Id.
        /// </summary>
        private ObservableCollection<User> _userList;
        /// <summary>
        /// The first cached entry type with RegularHours set, in list order. When null, the grid
        /// stays empty and SetupClockButtons enables all four buttons.
        /// </summary>
        private TimeClockEntryType _defaultEntryType;

        /// <summary>
        /// Reads WorkingData as a User, so it is null when WorkingData holds any other type.
        /// </summary>
        private User User { get { return WorkingData as User; } set { WorkingData = value; } }

        public EmployeeViewTimeEntriesWindow(User user)
        {
            // Stored before InitializeComponent; GetData later maps it to the matching cached
            // user.
            EditData = user;
            InitializeComponent();
        }

        public override void Initialize()
        {
            _timeClockEntryManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.TimeClock.Service.ITimeClockEntryManager>();
            _userList = CachedData.UserFromCurrentDivisionList;
            // FirstOrDefault returns null when no type has RegularHours, which the load and button
            // code check for.
            _defaultEntryType = CachedData.TimeClockEntryTypeList.Where(tc => tc.RegularHours).FirstOrDefault();

            // Both codes are assigned before base.Initialize runs; MaintenancePermission in
            // SetControlsStatus is read after this setup.
            MaintenanceModuleCode = "409";
            MaintenanceModulePermissionCode = "409001";

            base.Initialize();
        }

        protected override Lorrania.BusinessObjects.BusinessEntityBase GetData(Lorrania.BusinessObjects.BusinessEntityBase existData)
        {
            User selectedUser = existData as User;
            // Returns the cached instance rather than the passed object. The result is null when
            // the list is missing or no user has the same Id.
            if (selectedUser != null && _userList != null)
                return _userList.Where(u => u.Id == selectedUser.Id).FirstOrDefault();

            return null;
        }

        protected override void SetupControlsForCreateNew()
        {
            nameTextBox.Text = string.Empty;
            base.SetupControlsForCreateNew();
        }

        protected override void LoadControlsDataForOpenExist()
        {
            // While IsProcessing is true, setting the picker dates and checking the week button
            // make the handlers below return at once, so the grid loads only once here.
            IsProcessing = true;
            // Snaps to the Sunday-to-Saturday week holding the server date; a Wednesday the 10th
            // gives the 7th to the 13th.
            SetWeekStartAndEnd(Lorrania.Client.Util.Util.GetServerDate());
            weekRadioButton.IsChecked = true;

            LoadTimeEntryDataGridData();

            IsProcessing = false;
        }

        protected override void SetupControlsForOpenExist()
        {
            nameTextBox.Text = User.FullName;
            base.SetupControlsForOpenExist();
        }

        protected override void SetBinding()
        {
        }

        protected override void SetControlsStatus()
        {
            // Closes the window when AccessPrivilege is false or null; GetValueOrDefault already
            // maps null to false.
            if (!MaintenancePermission.AccessPrivilege.GetValueOrDefault() || MaintenancePermission.AccessPrivilege == null)
            {
                CloseWindow();
            }
        }

        private void LoadTimeEntryDataGridData()
        {
            IsProcessing = true;
            // Cleared first, so a missing entry type or a null query result leaves the grid empty
            // rather than showing the previous range.
            userTimeDataGrid.ItemsSource = null;

            if (_defaultEntryType == null)
            {
                IsProcessing = false;
                return;
            }

            // The upper bound is midnight after the end date, so entries during the last day fall
            // before it; a range of the 7th to the 13th queries the 7th 00:00 to the 14th 00:00.
            List<TimeClockEntry> userTimeEntryList = _timeClockEntryManager.GetTimeClockEntries(
                _defaultEntryType, User, searchDateRangePicker.StartDate.Value.Date, searchDateRangePicker.EndDate.Value.Date.AddDays(1));

            // A null result keeps the grid empty, but the columns are still rebuilt below.
            if (userTimeEntryList != null)
                userTimeDataGrid.ItemsSource = new ObservableCollection<TimeClockEntry>(userTimeEntryList);

            SetupTimeEntriesDataGrid();
            IsProcessing = false;
        }

        private void SetupTimeEntriesDataGrid()
        {
            // Columns are rebuilt on every load, so they are cleared first to keep each column
            // from being added twice.
            userTimeDataGrid.Columns.Clear();

            // Each column is inserted at the next index, so the grid shows Day, Date, Clock In,
            // Lunch Out, Lunch In, Clock Out in that order.
            int index = 0;
            // Both the Day and the Date columns bind to ClockIn, so an entry's day and date come
            // from its clock-in time.
            LorraniaDataGridDateColumn dateDataGridDateColumn = new LorraniaDataGridDateColumn();
            dateDataGridDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Day"));
            dateDataGridDateColumn.ColumnMode = ColumnMode.Display;
            dateDataGridDateColumn.Binding = new System.Windows.Data.Binding("ClockIn");
            dateDataGridDateColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            userTimeDataGrid.Columns.Insert(index, dateDataGridDateColumn);
            index += 1;

            LorraniaDataGridDateColumn dateLorraniaDataGridDateColumn = new LorraniaDataGridDateColumn();
            dateLorraniaDataGridDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
            dateLorraniaDataGridDateColumn.ColumnMode = ColumnMode.Display;
            dateLorraniaDataGridDateColumn.Binding = new System.Windows.Data.Binding("ClockIn");
            dateLorraniaDataGridDateColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            userTimeDataGrid.Columns.Insert(index, dateLorraniaDataGridDateColumn);
            index += 1;

            LorraniaDataGridTimeColumn dateClockInDataGridTimeColumn = new LorraniaDataGridTimeColumn();
            dateClockInDataGridTimeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ClockIn"));
            dateClockInDataGridTimeColumn.ColumnMode = ColumnMode.Display;
            dateClockInDataGridTimeColumn.Binding = new System.Windows.Data.Binding("ClockIn");
            dateClockInDataGridTimeColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            userTimeDataGrid.Columns.Insert(index, dateClockInDataGridTimeColumn);
            index += 1;

            LorraniaDataGridTimeColumn dateLunchOutDataGridTimeColumn = new LorraniaDataGridTimeColumn();
            dateLunchOutDataGridTimeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LunchOut"));
            dateLunchOutDataGridTimeColumn.ColumnMode = ColumnMode.Display;
            dateLunchOutDataGridTimeColumn.Binding = new System.Windows.Data.Binding("LunchOut");
            dateLunchOutDataGridTimeColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            userTimeDataGrid.Columns.Insert(index, dateLunchOutDataGridTimeColumn);
            index += 1;

            LorraniaDataGridTimeColumn dateLunchInDataGridTimeColumn = new LorraniaDataGridTimeColumn();
            dateLunchInDataGridTimeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LunchIn"));
            dateLunchInDataGridTimeColumn.ColumnMode = ColumnMode.Display;
            dateLunchInDataGridTimeColumn.Binding = new System.Windows.Data.Binding("LunchIn");
            dateLunchInDataGridTimeColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            userTimeDataGrid.Columns.Insert(index, dateLunchInDataGridTimeColumn);
            index += 1;

            LorraniaDataGridTimeColumn dateClockOutDataGridTimeColumn = new LorraniaDataGridTimeColumn();
            dateClockOutDataGridTimeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ClockOut"));
            dateClockOutDataGridTimeColumn.ColumnMode = ColumnMode.Display;
            dateClockOutDataGridTimeColumn.Binding = new System.Windows.Data.Binding("ClockOut");
            dateClockOutDataGridTimeColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            userTimeDataGrid.Columns.Insert(index, dateClockOutDataGridTimeColumn);
            index += 1;

            userTimeDataGrid.ShowButtons(false, true, false);
            // Runs after all six columns have been inserted.
            userTimeDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Snaps the range to the day, week or month holding the new start date, then reloads. With
        /// the custom button checked, no branch matches and the picked range is used as it is.
        /// </summary>
        private void SearchDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
                return;

            if (dayRadioButton.IsChecked.Value)
            {
                SetDayStartAndEnd(searchDateRangePicker.StartDate.Value);
            }
            else if (weekRadioButton.IsChecked.Value)
            {
                SetWeekStartAndEnd(searchDateRangePicker.StartDate.Value);
            }
            else if (monthRadioButton.IsChecked.Value)
            {
                SetMonthStartAndEnd(searchDateRangePicker.StartDate.Value);
            }

            LoadTimeEntryDataGridData();
        }

        /// <summary>
        /// Same as the start date handler, but the period is built around the new end date; in week
        /// mode, a Saturday end date gives the week from the Sunday before it.
        /// </summary>
        private void SearchDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
                return;

            if (dayRadioButton.IsChecked.Value)
            {
                SetDayStartAndEnd(searchDateRangePicker.EndDate.Value);
            }
            else if (weekRadioButton.IsChecked.Value)
            {
                SetWeekStartAndEnd(searchDateRangePicker.EndDate.Value);
            }
            else if (monthRadioButton.IsChecked.Value)
            {
                SetMonthStartAndEnd(searchDateRangePicker.EndDate.Value);
            }

            LoadTimeEntryDataGridData();
        }

        /// <summary>
        /// On a mode switch, the new range is built around the current start date.
        /// </summary>
        private void MonthRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            SetMonthStartAndEnd(searchDateRangePicker.StartDate.Value);

            LoadTimeEntryDataGridData();
        }

        private void WeekRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            SetWeekStartAndEnd(searchDateRangePicker.StartDate.Value);

            LoadTimeEntryDataGridData();
        }

        private void DayRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            SetDayStartAndEnd(searchDateRangePicker.StartDate.Value);

            LoadTimeEntryDataGridData();
        }

        /// <summary>
        /// Custom mode keeps whatever dates the picker holds and only reloads.
        /// </summary>
        private void CustomRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            LoadTimeEntryDataGridData();
        }

        private void SetDayStartAndEnd(DateTime date)
        {
            // Start and end are the same date; the extra day added in the query makes the range
            // cover that whole day.
            searchDateRangePicker.StartDate = date;
            searchDateRangePicker.EndDate = date;
        }

        /// <summary>
        /// Gives the first to the last day of the date's month; for a 30-day month, firstDay is the
        /// 1st and lastDay is the 1st plus 29 days, the 30th.
        /// </summary>
        private void SetMonthStartAndEnd(DateTime date)
        {
            int year = date.Year;
            int month = date.Month;
            // DaysInMonth accounts for leap years, so February gives 28 or 29 days.
            int daysInMonth = DateTime.DaysInMonth(year, month);
            DateTime firstDay = new DateTime(year, month, 1);
            DateTime lastDay = firstDay.AddDays(daysInMonth - 1);

            searchDateRangePicker.StartDate = firstDay;
            searchDateRangePicker.EndDate = lastDay;
        }

        /// <summary>
        /// Weeks run Sunday to Saturday because DayOfWeek.Sunday is 0; a Thursday (4) moves back 4
        /// days to Sunday, and the end is 6 days later.
        /// </summary>
        private void SetWeekStartAndEnd(DateTime date)
        {
            // Dropping the time of day makes the start date midnight.
            date = date.Date;
            DayOfWeek weekday = date.DayOfWeek;
            int daysToSubtract = (int)weekday;

            searchDateRangePicker.StartDate = date.AddDays(-daysToSubtract);
            searchDateRangePicker.EndDate = searchDateRangePicker.StartDate.Value.AddDays(6);
        }

        private void ClockInButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Looks the user up again in the cached list by Id; FirstOrDefault gives null if the
            // user is not there, and that value is passed on as it is.
            User user = _userList.Where(u => u.Id == User.Id).FirstOrDefault();
            // The manager's result goes straight to the error handler, which shows a message for
            // it.
            TimeClockEntryErrorHandler.ShowErrorMessage(_timeClockEntryManager.EmployeeClockIn(user));

            // The grid is reloaded before the buttons are updated, so it shows the new stamp.
            LoadTimeEntryDataGridData();
            SetupClockButtons();
        }

        private void LunchInButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            User user = _userList.Where(u => u.Id == User.Id).FirstOrDefault();
            TimeClockEntryErrorHandler.ShowErrorMessage(_timeClockEntryManager.EmployeeLunchIn(user));

            LoadTimeEntryDataGridData();
            SetupClockButtons();
        }

        private void ClockOutButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            User user = _userList.Where(u => u.Id == User.Id).FirstOrDefault();
            // Unlike the other three actions, clock out also passes the current division from the
            // user context.
            TimeClockEntryErrorHandler.ShowErrorMessage(_timeClockEntryManager.EmployeeClockOut(
                user, UIManager.UIManager.CurrentUserContext.CurrentDivision));

            LoadTimeEntryDataGridData();
            SetupClockButtons();
        }

        private void LunchOutButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            User user = _userList.Where(u => u.Id == User.Id).FirstOrDefault();
            TimeClockEntryErrorHandler.ShowErrorMessage(_timeClockEntryManager.EmployeeLunchOut(user));

            LoadTimeEntryDataGridData();
            SetupClockButtons();
        }

        /// <summary>
        /// Turns the latest regular-hours entry into button states. All four are disabled first,
        /// then each later stamp overrides: ClockIn enables lunch out and clock out, LunchOut
        /// leaves only lunch in, LunchIn enables clock out, and ClockOut leaves only clock in. An
        /// entry with ClockIn and LunchOut but no LunchIn enables only lunch in.
        /// </summary>
        private void SetupClockButtons()
        {
            if (_defaultEntryType == null)
            {
                clockInButton.IsEnabled = true;
                clockOutButton.IsEnabled = true;
                lunchInButton.IsEnabled = true;
                lunchOutButton.IsEnabled = true;

                return;
            }

            // Fetched from the manager on each call, not taken from the grid's rows.
            TimeClockEntry recentEntry = _timeClockEntryManager.GetRecentRegularHoursEntryByUserId(User.Id);
            // With no recent entry, the other three buttons are disabled and clock in keeps
            // whatever state it already had.
            if (recentEntry == null)
            {
                clockOutButton.IsEnabled = false;
                lunchInButton.IsEnabled = false;
                lunchOutButton.IsEnabled = false;
                return;
            }
            clockInButton.IsEnabled = false;
            clockOutButton.IsEnabled = false;
            lunchInButton.IsEnabled = false;
            lunchOutButton.IsEnabled = false;
            if (recentEntry.ClockIn != null)
            {
                lunchOutButton.IsEnabled = true;
                clockOutButton.IsEnabled = true;
            }
            if (recentEntry.LunchOut != null)
            {
                lunchOutButton.IsEnabled = false;
                clockOutButton.IsEnabled = false;
                lunchInButton.IsEnabled = true;
            }
            if (recentEntry.LunchIn != null)
            {
                lunchInButton.IsEnabled = false;
                clockOutButton.IsEnabled = true;
            }
            if (recentEntry.ClockOut != null)
            {
                clockOutButton.IsEnabled = false;
                clockInButton.IsEnabled = true;
            }
        }

        private void ReportError_Clicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Does nothing unless a row is selected; after the report window is opened, the grid
            // is reloaded.
            TimeClockEntry entry = userTimeDataGrid.SelectedItem as TimeClockEntry;
            if (entry == null)
                return;

            UIManager.UIManager.ShowReportTimeClockEntryErrorWindow(entry);
            LoadTimeEntryDataGridData();
        }
    }
}
