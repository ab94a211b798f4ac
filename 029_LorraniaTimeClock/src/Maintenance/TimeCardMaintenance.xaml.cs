/*
 * Drives a WPF maintenance screen that lists pay periods, the time cards in the chosen pay period,
 * and the entries, hour totals and flagged error entries behind those cards. The pay period list
 * is filtered by payroll cycle, posted state and a date range. The current pay period lives in the
 * base class's WorkingData and the selected card lives in _timecard; LoadMainListControlData calls
 * LoadTimeCardsListView, which calls LoadErrorList, and a card selection calls
 * SetupTimeCardDetails. Edits go through modal dialogs, after which handlers store the selected
 * card row in _index and call OpenExist so SetupControlsForOpenExist can restore it. Posting,
 * deleting and reporting reload data through the managers fetched in Initialize, so Initialize has
 * to run before anything else uses them.
 */
namespace Lorrania.TimeClock.Maintenance
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Collections.ObjectModel;

    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.Enums;
    using Lorrania.Client;
    using Lorrania.Client.Controls;
    using Lorrania.Client.Util;
    using Lorrania.Client.Security;
    using Lorrania.Client.Setup;
    using Lorrania.Controls;
    using Lorrania.Controls.AdvControls;
    using Lorrania.Controls.LorraniaMessageBox;
    using Lorrania.Persistence;
    using Lorrania.Resources;
    using Lorrania.Services;
    using Lorrania.Services.Cache;
    using Lorrania.Services.TimeClock.Service;
    using Lorrania.TimeClock.Report.Design;
    using Lorrania.TimeClock.UIManager;

    /// <summary>
    /// Interaction logic for TimeCardMaintenance.xaml
    /// </summary>
    public partial class TimeCardMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /*******************************************************************
         * Service Declarations
         *******************************************************************/
        private IPayPeriodManager _payperiodManager;
        /// <summary>
        /// Set only in Initialize, like the other managers. GetData, LoadTimeCardsListView and
        /// LoadErrorList test their manager for null before using it, while the other methods call
        /// their manager directly.
        /// </summary>
        private ITimeCardManager _timeCardManager;
        private ITimeCardTotalManager _timeCardTotalManager;
        private ITimeClockEntryManager _timeClockEntryManager;
        /*******************************************************************
         * Security Declarations
         *******************************************************************/
        private SecurityGroupModulePermission _postPayPeriod;
        /*******************************************************************
         * Private Members
         *******************************************************************/
        private TimeCard _timecard;
        /// <summary>
        /// Header that was sorted last, shared by every list view wired to
        /// GridViewColumnHeaderClickedHandler. Clicking it again flips _lastDirection, and clicking
        /// another header clears its arrow template.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClicked;
        private ListSortDirection _lastDirection;
        /// <summary>
        /// Row of timeCardsListView to reselect after a dialog reload. A value of -1 means none;
        /// the edit handlers store it just before OpenExist, and SetupControlsForOpenExist consumes
        /// it and resets it to -1.
        /// </summary>
        private int _index = -1;

        /*******************************************************************
         * Properties
         *******************************************************************/
        private PayPeriod PayPeriod
        {
            // The pay period being worked on is kept in the base class's WorkingData; it reads
            // null when WorkingData holds anything other than a PayPeriod, and every method here
            // that needs the current period goes through this property.
            get { return WorkingData as PayPeriod; }
            set { WorkingData = value; }
        }

        /*******************************************************************
         * Constructors
         *******************************************************************/
        public TimeCardMaintenance()
        {
            InitializeComponent();
        }

        /*******************************************************************
         * API Methods
         *******************************************************************/
        public override void Initialize()
        {
            //Initialize Service
            _payperiodManager = ManagerFactory.GetInstance().GetManager<IPayPeriodManager>();
            _timeCardManager = ManagerFactory.GetInstance().GetManager<ITimeCardManager>();
            _timeCardTotalManager = ManagerFactory.GetInstance().GetManager<ITimeCardTotalManager>();
            _timeClockEntryManager = ManagerFactory.GetInstance().GetManager<ITimeClockEntryManager>();
            //Setup Module configuration
            MaintenanceModuleCode = "409";
            // The module code "409" also prefixes the post permission "409005" read in
            // LoadSecurityPermissions, and the report group "029" matches the prefix of every
            // report type code handled in CreateReport, LoadSubReport and LoadReportData.
            MaintenanceModulePermissionCode = "409001";
            ReportGroupCode = "029";
            // Registers the pay period list as the main list the base class works with;
            // SetupMainListControl builds its columns and LoadMainListControlData fills it.
            MainListControl = payPeriodsListView;
            //Initial Date value
            SetDates(Util.GetServerDate());
            // The date range and managers are set before base.Initialize, so anything it triggers
            // already finds a search range of one month back to two months ahead and non-null
            // managers.
            base.Initialize();
        }

        /// <summary>
        /// The payroll cycle combo is filled before the base call, so that its selection already
        /// exists when the pay period list is filtered by it.
        /// </summary>
        protected override void LoadControlsData()
        {
            //Load combobox item sources
            LoadPayrollCycleComboBox();
            //Call Base to load rest of combo boxes
            base.LoadControlsData();
        }

        /// <summary>
        /// Fills the payroll cycle combo from the cached cycle list, shows each cycle's Name and
        /// sorts the items by Name ascending. The selected cycle later becomes the first filter
        /// argument in LoadMainListControlData.
        /// </summary>
        private void LoadPayrollCycleComboBox()
        {
            ////Form still being opened, initialize components
            IsProcessing = true;
            GenericUtil<PayrollCycle>.LoadComboBoxCachedData(CachedData.PayrollCycleList, new ComboBox[] { payrollCycleComboBox.ComboBox });
            payrollCycleComboBox.DisplayMemberPath = "Name";
            payrollCycleComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            IsProcessing = false;
        }

        /// <summary>
        /// Only "409005" is read here. SetMainButtonsStatus enables the post button only when this
        /// permission's AccessPrivilege is true, and only then for an unposted pay period.
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            //Load extra Security permissions needed for controls
            _postPayPeriod = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision,
                "409", "409005");
            //Call base to laod rest of securities
            base.LoadSecurityPermissions();
        }

        /// <summary>
        /// Refetches the pay period by Id so the base class works on stored data rather than the
        /// list item. It returns null when existData is not a PayPeriod or when Initialize has not
        /// yet set the manager.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;
            //Cast
            PayPeriod localData = existData as PayPeriod;
            //Verify object
            if (localData != null && _payperiodManager != null)
            {
                //Find by id
                data = _payperiodManager.FindById(localData.Id);
            }

            return data;
        }

        /// <summary>
        /// Rebuilds the pay period list from the three filters, reselects the current pay period,
        /// lets the base class finish, and then reloads the time cards, their error list and its
        /// tab header for that pay period.
        /// </summary>
        protected override void LoadMainListControlData()
        {

            IsProcessing = true;

            payPeriodsListView.ItemsSource = null;
            // All is the fallback when neither radio button is checked. Posted wins if both report
            // checked, because it is tested first.
            ShowPayPeriod permissionValue = ShowPayPeriod.All;

            if (showPostedRadioButton.IsChecked == true)
            {
                permissionValue = ShowPayPeriod.Posted;
            }
            else if (showNotPostedRadioButton.IsChecked == true)
            {
                permissionValue = ShowPayPeriod.Not_Posted;
            }

            // The selected item is cast directly, so with nothing selected a null cycle is passed
            // to the manager.
            List<PayPeriod> data =
                _payperiodManager.GetPayPeriodWithFilter((PayrollCycle)payrollCycleComboBox.ComboBox.SelectedItem, permissionValue, searchDateRangePicker.StartDate, searchDateRangePicker.EndDate);
            // A null result leaves the list empty, because ItemsSource was cleared above.
            if (data != null)
            {
                ObservableCollection<PayPeriod> source = new ObservableCollection<PayPeriod>(data);
                payPeriodsListView.ItemsSource = source;
                // WPF matches this value against the new items by equality, so the current pay
                // period stays highlighted when an equal item is in the refreshed list.
                payPeriodsListView.SelectedItem = PayPeriod;
            }

            base.LoadMainListControlData();

            //Time Cards List View
            LoadTimeCardsListView();
            IsProcessing = false;

        }

        /// <summary>
        /// Builds three derived columns for the pay period list: a centered boolean Posted column
        /// and left-aligned Name and Description text columns, each with a localized header.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            GridViewColumn column;
            column = Setup.AddListViewBooleanColumn(ColumnMode.Derived, LorraniaGUILanguage.GetGUIText("Common", "Posted"), TextAlignment.Center, "Posted");
            gridView.Columns.Add(column);
            column = Setup.AddListViewTextColumn(ColumnMode.Derived, LorraniaGUILanguage.GetGUIText("Common", "Name"),
                               TextAlignment.Center, "Name", TextAlignment.Left);
            gridView.Columns.Add(column);

            column = Setup.AddListViewTextColumn(ColumnMode.Derived, LorraniaGUILanguage.GetGUIText("Common", "Description"),
                               TextAlignment.Center, "Description", TextAlignment.Left);
            gridView.Columns.Add(column);

            payPeriodsListView.View = gridView;
        }

        /// <summary>
        /// All four action buttons start disabled and are re-enabled only for an unposted pay
        /// period. Export follows the opposite rule. For example, Posted null, post privilege true
        /// and three time cards enables delete, post, add card and holiday, and disables export.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            //Post PayPeriod
            postPayPeriodButton.IsEnabled = false;
            //Holiday
            addHolidayButton.IsEnabled = false;
            //Add Time Card
            addTimeCardButton.IsEnabled = false;
            //Delete Pay Period
            deletePayPeriodButton.IsEnabled = false;
            if (PayPeriod != null)
            {
                // A null Posted value counts as not posted, the same as false.
                if (PayPeriod.Posted == null || PayPeriod.Posted == false)
                {
                    //Delete 
                    deletePayPeriodButton.IsEnabled = true;
                    //Post
                    postPayPeriodButton.IsEnabled = _postPayPeriod.AccessPrivilege == true ? true : false;
                    //Time Card
                    addTimeCardButton.IsEnabled = true;
                    //Holiday

                    addHolidayButton.IsEnabled = PayPeriod.TimeCardList.Count > 0 ? true : false;
                }
            }
            // Export is enabled only when Posted is exactly true; null, false and no pay period
            // all disable it.
            if (PayPeriod != null)
            {
                if (PayPeriod.Posted == true)
                {
                    //Posted
                    //Export
                    exportButton.IsEnabled = true;
                }
                else
                {
                    exportButton.IsEnabled = false;
                }
            }
            else
            {
                exportButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Closes the screen when the maintenance permission grants no access, with null treated
        /// the same as false.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (MaintenancePermission.AccessPrivilege == null || MaintenancePermission.AccessPrivilege == false)
            {
                CloseWindow();
            }
        }

        /// <summary>
        /// Subscribes the time entry grid's Add, Delete and Edit events, adds the error list
        /// columns, and then applies the button and permission rules.
        /// </summary>
        protected override void SetupControls()
        {
            employeeTimeEntryDataGrid.Add += new RoutedEventHandler(EmployeeTimeEntryDataGrid_Add);
            employeeTimeEntryDataGrid.Delete += new RoutedEventHandler(EmployeeTimeEntryDataGrid_Delete);
            employeeTimeEntryDataGrid.Edit += new RoutedEventHandler(EmployeeTimeEntryDataGrid_Edit);

            SetupErrorListView();

            SetMainButtonsStatus();
            SetControlsStatus();
        }

        /// <summary>
        /// Appends columns to the GridView that errorListView already carries. The paths bind to
        /// TimeClockEntry properties and mirror SetupEmployeeTimeEntryDataGrid with an extra
        /// leading Employee column. Widths are fixed: 100 for the employee, 75 for type and shift,
        /// 125 for clock-in, and 60 for the rest.
        /// </summary>
        private void SetupErrorListView()
        {
            GridView gridView = errorListView.View as GridView;

            //Employee
            string header = LorraniaGUILanguage.GetGUIText("Common", "Employee");
            LorraniaListViewColumn column = Setup.TextBorderColumn(header, 100, "User.FullName");
            gridView.Columns.Add(column);

            //Type
            header = LorraniaGUILanguage.GetGUIText("Common", "Type");
            column = Setup.TextBorderColumn(header, 75, "TimeClockEntryType.Name");
            gridView.Columns.Add(column);

            //Shift
            header = LorraniaGUILanguage.GetGUIText("Common", "Shift");
            column = Setup.TextBorderColumn(header, 75, "Shift.Name");
            gridView.Columns.Add(column);

            //ClockIn
            header = LorraniaGUILanguage.GetGUIText("Common", "ClockIn");
            // Clock-in uses a text column, while lunch out, lunch in and clock-out below use the
            // time column.
            column = Setup.TextBorderColumn(header, 125, "ClockIn");
            gridView.Columns.Add(column);

            //Lunch Out
            header = LorraniaGUILanguage.GetGUIText("Common", "LunchOut");
            column = Setup.TimeBorderColumn(header, 60, "LunchOut");
            gridView.Columns.Add(column);

            //Lunch In
            header = LorraniaGUILanguage.GetGUIText("Common", "LunchIn");
            column = Setup.TimeBorderColumn(header, 60, "LunchIn");
            gridView.Columns.Add(column);

            //ClockOut
            header = LorraniaGUILanguage.GetGUIText("Common", "ClockOut");
            column = Setup.TimeBorderColumn(header, 60, "ClockOut");
            gridView.Columns.Add(column);

            //LunchHoursDisplay
            header = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "LunchHoursDataGridColumnHeader");
            column = Setup.TextBorderColumn(header, 60, "LunchHoursDisplay");
            gridView.Columns.Add(column);

            //TotalHoursDisplay
            header = LorraniaGUILanguage.GetGUIText("Common", "TotalHours");
            column = Setup.TextBorderColumn(header, 60, "TotalHoursDisplay");
            gridView.Columns.Add(column);

            //RegularHoursDisplay
            header = LorraniaGUILanguage.GetGUIText("Common", "RegularHours");
            column = Setup.TextBorderColumn(header, 60, "RegularHoursDisplay");
            gridView.Columns.Add(column);

            //Overtime1HoursDisplay
            header = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "Overtime1DataGridColumnHeader");
            column = Setup.TextBorderColumn(header, 60, "Overtime1HoursDisplay");
            gridView.Columns.Add(column);

            //Overtime2HoursDisplay
            header = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "Overtime2DataGridColumnHeader");
            column = Setup.TextBorderColumn(header, 60, "Overtime2HoursDisplay");
            gridView.Columns.Add(column);

            //Overtime3HoursDisplay
            header = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "Overtime3DataGridColumnHeader");
            column = Setup.TextBorderColumn(header, 60, "Overtime3HoursDisplay");
            gridView.Columns.Add(column);

            //UnpaidHoursDisplay
            header = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "UnpaidHoursDataGridColumnHeader");
            column = Setup.TextBorderColumn(header, 60, "UnpaidHoursDisplay");
            gridView.Columns.Add(column);
        }



        #region implemented abstract members of LorraniaWindowUserControl

        /// <summary>
        /// Adds nothing to the base behavior when a new record is started.
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            base.LoadControlsDataForCreateNew();
        }

        protected override void SetupControlsForCreateNew()
        {
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// The time cards are loaded before the base call, so that SetupControlsForOpenExist can
        /// select a row by index in a populated list.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            LoadTimeCardsListView();
            base.LoadControlsDataForOpenExist();
        }

        protected override void SetupControlsForOpenExist()
        {
            // _index is set when the reload comes from a dialog or delete handler, and it restores
            // the same row position. Otherwise the card selection and the details pane are
            // cleared, with IsProcessing raised around the reset.
            if (_index > -1)
            {
                // The selection is restored by position, not by card, so if the list order or
                // length changed, another card, or none, ends up selected.
                timeCardsListView.SelectedIndex = _index;
                _index = -1;

            }
            else 
            {
                IsProcessing = true;
                timeCardsListView.SelectedIndex = -1;
                _timecard = null;
                SetupTimeCardDetails();

                IsProcessing = false;
            }
            base.SetupControlsForOpenExist();
        }


        #endregion
        /// <summary>
        /// The time of day is dropped first, so both ends fall at midnight. AddMonths clamps to the
        /// month's last day, so a day-31 date whose previous month is shorter starts the range on
        /// that month's last day.
        /// </summary>
        private void SetDates(DateTime date) { 
            date = date.Date;
            searchDateRangePicker.StartDate = date.AddMonths(-1);
            searchDateRangePicker.EndDate = date.AddMonths(2);
        }


        /*******************************************************************
         * Time Cards List View
         *******************************************************************/
        private void LoadTimeCardsListView()
        {


            // Shows the current pay period's time cards and then refreshes its error list. With no
            // pay period the list stays empty and the name label and error list are left as they
            // were.
            IsProcessing = true;
            // load time cards list view from pay perioyd
            timeCardsListView.ItemsSource = null;

            if (PayPeriod == null)
            {
                IsProcessing = false;
                return;
            }


            PayPeriodNameLabel.Content = PayPeriod.Name;

            // A saved pay period refetches its cards. A new pay period keeps whatever is already
            // in TimeCardList. A null fetch also keeps the previous collection.
            if (!PayPeriod.IsNew && _timeCardManager != null)
            {
                List<TimeCard> data = _timeCardManager.FindByPayPeriod(PayPeriod.Id);
                if (data != null)
                {
                    PayPeriod.TimeCardList = new ObservableCollection<TimeCard>(data);
                }
            }

            // Guarantees a non-null collection for the list and for the TimeCardList.Count check
            // in SetMainButtonsStatus.
            if (PayPeriod.TimeCardList == null)
            {
                PayPeriod.TimeCardList = new ObservableCollection<TimeCard>();
            }
            timeCardsListView.ItemsSource = PayPeriod.TimeCardList;

            SetupTimeCardsListView();

            LoadErrorList();

            IsProcessing = false;
        }

        /// <summary>
        /// Loads the pay period's flagged entries sorted by clock-in and counts them into the tab
        /// header. For example, five entries of which two are ManagerReviewed give "Error : 3
        /// Resolved : 2" with localized words. PostPayPeriod reads this list, so it is also the
        /// gate for posting.
        /// </summary>
        private void LoadErrorList()
        {
            errorListView.ItemsSource = null;

            if (errorListView != null && _timeClockEntryManager != null && PayPeriod != null)
            {
                IsProcessing = true;
                List<TimeClockEntry> timeClockEntryList = _timeClockEntryManager.FindErrorEntries(PayPeriod);
                ObservableCollection<TimeClockEntry> data = new ObservableCollection<TimeClockEntry>();
                // The entries are copied into an ObservableCollection for display; the counting
                // loop below still walks the original list.
                foreach(TimeClockEntry timeEntry in timeClockEntryList)
                {
                    data.Add(timeEntry);
                }

                errorListView.ItemsSource = data;

                errorListView.Items.SortDescriptions.Add(new SortDescription("ClockIn", ListSortDirection.Ascending));

                int reviewed = 0;

                int unReviewed = 0;

                // ManagerReviewed splits the entries, so reviewed and unReviewed always add up to
                // the number of entries.
                foreach (TimeClockEntry entry in timeClockEntryList)
                {
                    if (entry.ManagerReviewed)
                    {
                        reviewed++;
                    }
                    else
                    {
                        unReviewed++;
                    }
                }
                string header = LorraniaGUILanguage.GetGUIText("Common","Error") + " : " + unReviewed + "   " + LorraniaGUILanguage.GetGUIText("Common","Resolved") + " : " + reviewed;
                errorTab.Header = header;
                IsProcessing = false;
            } 
        }

        /// <summary>
        /// Rebuilds a single reorderable Employee column bound to User.FullName each time the time
        /// cards load.
        /// </summary>
        private void SetupTimeCardsListView()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;

            gridView.Columns.Clear();

            //Employee

            GridViewColumn colums = Setup.AddListViewTextColumn(ColumnMode.Derived, LorraniaGUILanguage.GetGUIText("Common", "Employee"),
                                                            TextAlignment.Left, "User.FullName", TextAlignment.Left);
            gridView.Columns.Insert(0, colums);

            timeCardsListView.View = gridView;
        }

        /// <summary>
        /// Tracks the selected card and refreshes the details pane. Delete is enabled only for an
        /// unposted card, with null Posted counting as unposted. This reflects only SelectedItem,
        /// even though DeleteTimeCardButton_Click works on all selected items.
        /// </summary>
        private void TimeCardsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _timecard = timeCardsListView.SelectedItem as TimeCard;
            DeleteTimeCardButton.IsEnabled = (_timecard != null && (_timecard.Posted == null || _timecard.Posted == false)) ? true : false;
            SetupTimeCardDetails();
        }

        /// <summary>
        /// Refreshes the totals, the entries and the title for _timecard; with no card each part
        /// shows its empty state and the title falls back to the generic Employee text.
        /// </summary>
        private void SetupTimeCardDetails()
        {
            LoadEmployeeHoursTotalListView();
            LoadEmployeeTimeEntryDataGrid();
            //Title
            if (_timecard != null)
            {
                EmployeeTimeEnryLabel.Content = _timecard.User.FullName;
            
            } else {
                EmployeeTimeEnryLabel.Content = LorraniaGUILanguage.GetGUIText("Common", "Employee");
            }

        }
        /*******************************************************************
         * Employee Hours total
         *******************************************************************/

        private void LoadEmployeeHoursTotalListView()
        {
            
            // Orders the totals as regular and overtime rows first, then a synthetic total row,
            // then the other entry types after a blank separator row. For example, Regular 40,
            // Overtime1 2, Vacation 8 and Sick 0 give Regular, Overtime1, Total, blank, Vacation.
            // Sick is dropped because only positive hours are kept.
            IsProcessing = true;

            employeeHoursTotalListView.ItemsSource = null;
            if (_timecard != null)
            {
                // load only regular hours total and other hours
                List<TimeCardTotal> timeCardTotalList = _timeCardTotalManager.FindTimeCardTotalsByTimeCard(_timecard.Id);
                // Index 0 is reserved for the blank TimeCardTotal added next, which acts as the
                // separator row.
                List<TimeCardTotal> overTimeList = new List<TimeCardTotal>();

                //Add total label
                TimeCardTotal totalLabel = new TimeCardTotal();

                overTimeList.Add(totalLabel);

                // A null list from the manager leaves ItemsSource null instead of showing an empty
                // collection.
                if (timeCardTotalList != null)
                {
                    TimeCardTotal total = new TimeCardTotal();

                    TimeClockEntryType totalEntryType = new TimeClockEntryType();
                    totalEntryType.Name = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "TotalHourLabel");
                    total.TimeClockEntryType = totalEntryType;

                    // The total row's hours come from the full list, including rows hidden below
                    // for having zero hours.
                    total.TotalHours = TimeClockUtil.TimeEntryUtil.TimeCardTotalHours(timeCardTotalList);
                    
                    ObservableCollection<TimeCardTotal> totalsList = new ObservableCollection<TimeCardTotal>();

                    int counter = timeCardTotalList.Count;
                    for (int i = 0; i < counter; i++)
                    {
                        TimeCardTotal summary = timeCardTotalList[i];

                        // A row is kept only with positive hours, and it goes into the first group
                        // when its type has any of the four hour flags set.
                        if (summary.TotalHours > 0 && (summary.TimeClockEntryType.RegularHours || 
                                                        summary.TimeClockEntryType.Overtime1 || 
                                                        summary.TimeClockEntryType.Overtime2 || 
                                                        summary.TimeClockEntryType.Overtime3))
                        {

                            totalsList.Add(summary);

                        }
                        else if (summary.TotalHours > 0)
                        {
                            overTimeList.Add(summary);
                        }

                    }

                    totalsList.Add(total);
                    counter = overTimeList.Count;

                    // The threshold is more than one because of the separator row; the blank row
                    // and the other types are appended only when at least one other type has
                    // hours.
                    if (overTimeList.Count > 1)
                    {
                        for (int i = 0; i < counter; i++)
                        {
                            TimeCardTotal summary = overTimeList[i];



                            totalsList.Add(summary);


                        }
                    }

                    employeeHoursTotalListView.ItemsSource = totalsList;

                }
            }
            else
            {
                ObservableCollection<TimeCardTotal> data = new ObservableCollection<TimeCardTotal>();
                employeeHoursTotalListView.ItemsSource = data;
            }

            SetupEmployeeHoursTotalListView();
            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds two columns, entry type name and TotalHoursDisplay, so the synthetic total row
        /// shows its label in the type column.
        /// </summary>
        private void SetupEmployeeHoursTotalListView()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;

            gridView.Columns.Clear();

            GridViewColumn colums = Setup.AddListViewTextColumn(ColumnMode.Derived, LorraniaGUILanguage.GetGUIText("Common", "EntryType"),
                                                            TextAlignment.Center, "TimeClockEntryType.Name", TextAlignment.Left);
            gridView.Columns.Insert(0, colums);

            colums = Setup.AddListViewTextColumn(ColumnMode.Derived, LorraniaGUILanguage.GetGUIText("Common", "Hours"),
                                                           TextAlignment.Center, "TotalHoursDisplay", TextAlignment.Left);
            gridView.Columns.Insert(1, colums);
            employeeHoursTotalListView.View = gridView;

        }

        /*******************************************************************
         * Employee Time Entry
         *******************************************************************/

        private void LoadEmployeeTimeEntryDataGrid()
        {
            
            // Loads the selected card's entries and prepares the override box. The box is hidden
            // and reset unless the card is posted; a card already marked PostOverrided shows it
            // checked and locked.
            List<TimeClockEntry> timeClockEntries = new List<TimeClockEntry>();

            IsProcessing = true;
            employeeTimeEntryDataGrid.ItemsSource = null;

            overridePostCheckBox.IsChecked = false;
            overridePostCheckBox.IsEnabled = true;
            overridePostCheckBox.Visibility = Visibility.Hidden;

            if (_timecard != null)
            {
                timeClockEntries = _timeClockEntryManager.FindByTimeCard(_timecard.Id);

                if (_timecard.Posted == true)
                {
                    overridePostCheckBox.Visibility = Visibility.Visible;
                }

                if (_timecard.PostOverrided == true)
                {
                    overridePostCheckBox.IsChecked = true;
                    overridePostCheckBox.IsEnabled = false;
                }

            }

            // With no card the grid gets an empty collection, not null.
            employeeTimeEntryDataGrid.ItemsSource = new ObservableCollection<TimeClockEntry>(timeClockEntries);
            SetupEmployeeTimeEntryDataGrid();
            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the 13 grid columns each time, and then decides whether the add, edit and
        /// delete buttons appear for the current posted and override state.
        /// </summary>
        private void SetupEmployeeTimeEntryDataGrid()
        {
            employeeTimeEntryDataGrid.Columns.Clear();
            // pos advances after each insert, so the columns keep the order written here.
            int pos = 0;
            //EntryType
            LorraniaDataGridTextColumn entryTypeColumn = new LorraniaDataGridTextColumn();
            entryTypeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Type"));
            entryTypeColumn.ColumnMode = ColumnMode.Derived;
            entryTypeColumn.Binding = new System.Windows.Data.Binding("TimeClockEntryType.Name");
            entryTypeColumn.Width = DataGridLength.Auto;
            employeeTimeEntryDataGrid.Columns.Insert(pos, entryTypeColumn);
            pos++;

            //Shift
            LorraniaDataGridTextColumn shiftColumn = new LorraniaDataGridTextColumn();
            shiftColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Shift"));
            shiftColumn.ColumnMode = ColumnMode.Derived;
            shiftColumn.Binding = new System.Windows.Data.Binding("Shift.Name");
            shiftColumn.Width = DataGridLength.Auto;
            employeeTimeEntryDataGrid.Columns.Insert(pos, shiftColumn);
            pos++;

            //ClockIn
            LorraniaDataGridDateTimeColumn clockInColumn = new LorraniaDataGridDateTimeColumn();
            clockInColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ClockIn"));
            clockInColumn.ColumnMode = ColumnMode.Derived;
            clockInColumn.Binding = new System.Windows.Data.Binding("ClockIn");
            clockInColumn.Width = DataGridLength.Auto;
            employeeTimeEntryDataGrid.Columns.Insert(pos, clockInColumn);
            pos++;

            //Lunch Out
            LorraniaDataGridTimeColumn lunchOutColumn = new LorraniaDataGridTimeColumn();
            lunchOutColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LunchOut"));
            lunchOutColumn.ColumnMode = ColumnMode.Derived;
            lunchOutColumn.Binding = new System.Windows.Data.Binding("LunchOut");
            lunchOutColumn.Width = DataGridLength.Auto;
            employeeTimeEntryDataGrid.Columns.Insert(pos, lunchOutColumn);
            pos++;

            //Lunch In
            LorraniaDataGridTimeColumn lunchInColumn = new LorraniaDataGridTimeColumn();
            lunchInColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LunchIn"));
            lunchInColumn.ColumnMode = ColumnMode.Derived;
            lunchInColumn.Binding = new System.Windows.Data.Binding("LunchIn");
            lunchInColumn.Width = DataGridLength.Auto;
            employeeTimeEntryDataGrid.Columns.Insert(pos, lunchInColumn);
            pos++;

            //ClockOut
            LorraniaDataGridTimeColumn clockOutColumn = new LorraniaDataGridTimeColumn();
            clockOutColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ClockOut"));
            clockOutColumn.ColumnMode = ColumnMode.Derived;
            clockOutColumn.Binding = new System.Windows.Data.Binding("ClockOut");
            clockOutColumn.Width = DataGridLength.Auto;
            employeeTimeEntryDataGrid.Columns.Insert(pos, clockOutColumn);
            pos++;
            //LunchHoursDisplay
            LorraniaDataGridTextColumn lunchHoursColumn = new LorraniaDataGridTextColumn();
            lunchHoursColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "LunchHoursDataGridColumnHeader"));
            lunchHoursColumn.ColumnMode = ColumnMode.Derived;
            lunchHoursColumn.Binding = new System.Windows.Data.Binding("LunchHoursDisplay");
            lunchHoursColumn.Width = DataGridLength.Auto;
            employeeTimeEntryDataGrid.Columns.Insert(pos, lunchHoursColumn);
            pos++;

            //TotalHoursDisplay
            LorraniaDataGridTextColumn totalHoursColumn = new LorraniaDataGridTextColumn();
            totalHoursColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalHours"));
            totalHoursColumn.ColumnMode = ColumnMode.Derived;
            totalHoursColumn.Binding = new System.Windows.Data.Binding("TotalHoursDisplay");
            totalHoursColumn.Width = DataGridLength.Auto;
            employeeTimeEntryDataGrid.Columns.Insert(pos, totalHoursColumn);
            pos++;

            //RegularHoursDisplay
            LorraniaDataGridTextColumn regularHoursColumn = new LorraniaDataGridTextColumn();
            regularHoursColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RegularHours"));
            regularHoursColumn.ColumnMode = ColumnMode.Derived;
            regularHoursColumn.Binding = new System.Windows.Data.Binding("RegularHoursDisplay");
            regularHoursColumn.Width = DataGridLength.Auto;
            employeeTimeEntryDataGrid.Columns.Insert(pos, regularHoursColumn);
            pos++;

            //Overtime1HoursDisplay
            LorraniaDataGridTextColumn overtime1Column = new LorraniaDataGridTextColumn();
            overtime1Column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "Overtime1DataGridColumnHeader"));
            overtime1Column.ColumnMode = ColumnMode.Derived;
            overtime1Column.Binding = new System.Windows.Data.Binding("Overtime1HoursDisplay");
            overtime1Column.Width = DataGridLength.Auto;
            employeeTimeEntryDataGrid.Columns.Insert(pos, overtime1Column);
            pos++;

            //Overtime2HoursDisplay
            LorraniaDataGridTextColumn overtime2Column = new LorraniaDataGridTextColumn();
            overtime2Column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "Overtime2DataGridColumnHeader"));
            overtime2Column.ColumnMode = ColumnMode.Derived;
            overtime2Column.Binding = new System.Windows.Data.Binding("Overtime2HoursDisplay");
            overtime2Column.Width = DataGridLength.Auto;
            employeeTimeEntryDataGrid.Columns.Insert(pos, overtime2Column);
            pos++;

            //Overtime3HoursDisplay
            LorraniaDataGridTextColumn overtime3Column = new LorraniaDataGridTextColumn();
            overtime3Column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "Overtime3DataGridColumnHeader"));
            overtime3Column.ColumnMode = ColumnMode.Derived;
            overtime3Column.Binding = new System.Windows.Data.Binding("Overtime3HoursDisplay");
            overtime3Column.Width = DataGridLength.Auto;
            employeeTimeEntryDataGrid.Columns.Insert(pos, overtime3Column);
            pos++;

            //UnpaidHoursDisplay
            LorraniaDataGridTextColumn unpaidHoursColumn = new LorraniaDataGridTextColumn();
            unpaidHoursColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "UnpaidHoursDataGridColumnHeader"));
            unpaidHoursColumn.ColumnMode = ColumnMode.Derived;
            unpaidHoursColumn.Binding = new System.Windows.Data.Binding("UnpaidHoursDisplay");
            unpaidHoursColumn.Width = DataGridLength.Auto;
            employeeTimeEntryDataGrid.Columns.Insert(pos, unpaidHoursColumn);
            pos++;

            bool checkBoxChecked = false;
            // The override counts as on when it is stored on the card or ticked by the user. For
            // example, in a posted pay period with PostOverrided false, ticking the box shows the
            // buttons and unticking hides them again.
            if (_timecard != null && 
                ((_timecard.PostOverrided != null && _timecard.PostOverrided == true) || 
                 (overridePostCheckBox.IsChecked != null && overridePostCheckBox.IsChecked == true)))
            {
                checkBoxChecked = true;
            }

            // Writes the result back, so the box is always cleared when no card is selected.
            overridePostCheckBox.IsChecked = checkBoxChecked;

            // Grid buttons are hidden only when the pay period itself is posted and no override
            // applies; an unposted pay period always shows them.
            if (PayPeriod.Posted == true && checkBoxChecked == false) //do not print buttons if post period is true.
            {
                employeeTimeEntryDataGrid.ShowButtons(false, false, false);
            }
            else
            {
                employeeTimeEntryDataGrid.ShowButtons(true, true, true);
            }

            // Preferences are applied after the columns are rebuilt, because the columns were just
            // recreated.
            employeeTimeEntryDataGrid.LoadUserPreferences();
        }

        /*******************************************************************
         * Employee Time Entry Button's Events
         *******************************************************************/
        private void EmployeeTimeEntryDataGrid_Add(object sender, RoutedEventArgs e)
        {
            // Adding needs a selected card; without one the user only gets a warning. The second
            // dialog argument is true only when the card's Posted is true.
            if (this._timecard == null)
            {
                LorraniaMessageWindow.ShowWarningMessage(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "NoTimeCardSelectedMessage"));

                return;
            }


            UIManager.ShowEditTimeEntryWindowDialog(this._timecard, (this._timecard.Posted != null && this._timecard.Posted == true) ? true : false);

            //Reload timeclockentry list based on timecard.
            _index = timeCardsListView.SelectedIndex;

            // _index is captured first, so that SetupControlsForOpenExist can reselect the same
            // card row after the reload.
            OpenExist(PayPeriod);
        }

        private void EmployeeTimeEntryDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            // The grid passes the affected entry as OriginalSource; the cast fails if anything
            // else arrives.
            TimeClockEntry timeEntry = (TimeClockEntry)e.OriginalSource;
            DeleteTimeEntry(timeEntry);
            _index = timeCardsListView.SelectedIndex;
            // Reloads even when the delete was declined in DeleteTimeEntry's confirmation.
            OpenExist(PayPeriod);
        }

        private void EmployeeTimeEntryDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            TimeClockEntry timeEntry = (TimeClockEntry)e.OriginalSource;

            // The dialog's last argument is true only for an entry whose Posted is true.
            UIManager.ShowEditTimeEntryWindowDialog(timeEntry, false, (timeEntry.Posted != null && timeEntry.Posted == true) ? true : false);
            _index = timeCardsListView.SelectedIndex;
            OpenExist(PayPeriod);
        }

        /// <summary>
        /// Double-clicking a row opens the same edit dialog with the arguments true and false. The
        /// row's bound item must be a TimeClockEntry.
        /// </summary>
        private void TimeEntryDoubleClicked(object sender, MouseButtonEventArgs e)
        {
            DataGridRow row = sender as DataGridRow;
            TimeClockEntry timeEntry = (TimeClockEntry)row.Item;

            UIManager.ShowEditTimeEntryWindowDialog(timeEntry, true, false);
            _index = timeCardsListView.SelectedIndex;
            OpenExist(PayPeriod);
        }

        /// <summary>
        /// Deletes only after the user confirms, and then refreshes the totals and entries for the
        /// current card; a null entry does nothing.
        /// </summary>
        public void DeleteTimeEntry(TimeClockEntry timeEntry)
        {
            if (timeEntry != null && ConfirmDeleteTimeEntry())
            {
                _timeClockEntryManager.Delete(timeEntry);

                SetupTimeCardDetails();
            }
        }

        private bool ConfirmDeleteTimeEntry()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "ConfirmDeleteMessage"));
        }

        /*******************************************************************
         * Time Card Report
         *******************************************************************/

        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            // Maps the report type code to a report class. An unknown code, or a division without
            // a report, returns null.
            LorraniaReport report = null;

            if (reportDivision != null && reportDivision.Report != null)
            {
                switch (reportDivision.Report.ReportType.Code)
                {
                    case "029001":
                        report = new PayPeriodReport();
                        break;
                    case "029002":
                        report = new PayPeriodSummaryReport();
                        break;
                    case "029003":
                        report = new TimeCardReport();
                        break;
                    default:
                        break;
                }

            }

            return report;
        }

        /// <summary>
        /// Only the individual time card report ("029003") gets a subreport. A TimeCardTotalsReport
        /// is attached to the nested control "totalsSubreport" and shares the main report's data;
        /// if the control is missing, nothing is attached.
        /// </summary>
        protected override void LoadSubReport(ReportDivision reportDivision, LorraniaReport report, object reportData)
        {
            if (reportDivision.Report.ReportType.Code == "029003")
            {
                // Individual report has 1 subreport to total
                DevExpress.XtraReports.UI.XRSubreport subreport = report.FindControl("totalsSubreport", true) as DevExpress.XtraReports.UI.XRSubreport;

                if (subreport != null)
                {
                    TimeCardTotalsReport subreportReport = new TimeCardTotalsReport();
                    subreportReport.DataSource = reportData;
                    subreport.ReportSource = subreportReport;
                }

            }
        }
        /// <summary>
        /// Builds the report data source as a one-item collection: the pay period for "029001" and
        /// "029002", or the selected time card for "029003". Any other code, or no selection,
        /// returns null; a missing selection also shows a warning.
        /// </summary>
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            object data = null;
            if (reportDivision.Report.ReportType.Code == "029001" ||
                reportDivision.Report.ReportType.Code == "029002")
            {
                if (PayPeriod == null)
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "ReportNoPayPeriodSelected"));
                    return data;
                }
                //Main Report
                PayPeriod payPeriodInformation = _payperiodManager.FindById(PayPeriod.Id);
                // Cancel loading entities, prevents loading subtables
                payPeriodInformation.TimeCards = new EntitySet<TimeCard>();
                // Each card gets its totals attached by hand below, so the report sees exactly
                // these cards and totals.
                List<TimeCard> timeCards = _timeCardManager.FindByPayPeriod(PayPeriod.Id);
                //Load nested entities
                foreach (TimeCard timeCard in timeCards)
                {
                    //time card total
                    List<TimeCardTotal> timeCardTotals = _timeCardTotalManager.FindTimeCardTotalsByTimeCard(timeCard.Id);
                    // A fresh EntitySet makes the card hold only the totals fetched here.
                    timeCard.TimeCardTotals = new EntitySet<TimeCardTotal>();
                    foreach (TimeCardTotal timeCardTotal in timeCardTotals)
                    {
                        timeCard.TimeCardTotals.Add(timeCardTotal);
                    }

                    payPeriodInformation.TimeCards.Add(timeCard);
                }

                // The report receives a collection holding just this one pay period.
                data = new ObservableCollection<PayPeriod>{
                    payPeriodInformation
                    };

            }
            else if (reportDivision.Report.ReportType.Code == "029003")
            {
                // Check necessary information
                if (_timecard == null)
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "ReportNoTimeCardSelected"));
                    return data;
                }
                // Obtain complete information from database
                TimeCard timeCardInformation = _timeCardManager.FindById(_timecard.Id);
                // Cancel loading entities, prevents loading subtables
                timeCardInformation.TimeClockEntries = new EntitySet<TimeClockEntry>();

                // The entries and totals are refetched by _timecard.Id, so the report shows stored
                // values rather than what the grid shows.
                List<TimeClockEntry> timeClockEntries = _timeClockEntryManager.FindByTimeCard(_timecard.Id);
                foreach (TimeClockEntry timeClockEntry in timeClockEntries)
                {
                    timeCardInformation.TimeClockEntries.Add(timeClockEntry);
                }

                List<TimeCardTotal> timeCardTotals = _timeCardTotalManager.FindTimeCardTotalsByTimeCard(_timecard.Id);
                timeCardInformation.TimeCardTotals = new EntitySet<TimeCardTotal>();
                foreach (TimeCardTotal timeCardTotal in timeCardTotals)
                {
                    timeCardInformation.TimeCardTotals.Add(timeCardTotal);
                }


                data = new ObservableCollection<TimeCard>{
                timeCardInformation
                };
            }

            return data;
        }

        /*******************************************************************
         * Pay Period & Time Card Button's Events
         *******************************************************************/
        private void AddTimeCardButton_Click(object sender, RoutedEventArgs e)
        {

            // The dialog may return an updated pay period, which then replaces WorkingData; null
            // keeps the current one. The card list is reloaded in either case.
            PayPeriod payPeriod = UIManager.ShowAddTimeCardToPayPeriodWindowDialog(PayPeriod);

            if (payPeriod != null)
            {
                PayPeriod = payPeriod;
            }
            LoadTimeCardsListView();
        }

        private void AddHolidayButton_Click(object sender, RoutedEventArgs e)
        {
            // Only the details of the selected card are refreshed afterwards, not the card list or
            // the error list.
            UIManager.ShowPayPeriodHolidayWindowWindowDialog(PayPeriod);
            SetupTimeCardDetails();
        }

        private void CreatePayPeriodButton_Click(object sender, RoutedEventArgs e)
        {

            OpenCreateNewPayPeriodWindow();

        }

        private void OpenCreateNewPayPeriodWindow()
        {
            // A created pay period becomes current, then the filtered list is rebuilt and
            // reselects it if it matches the filters. LoadData and the time card reload follow.
            PayPeriod payPeriod = UIManager.ShowPayPeriodCreationDialog();
            if (payPeriod != null)
            {
                PayPeriod = payPeriod;
                LoadMainListControlData();
                LoadData();
                LoadTimeCardsListView();
            }
        }

        private void PostPayPeriodButton_Click(object sender, RoutedEventArgs e)
        {
            PostPayPeriod(PayPeriod);
        }

        /// <summary>
        /// Posting runs four checks in order: every flagged error must be manager reviewed, every
        /// entry of every card must have both clock-in and clock-out, the user must confirm, and
        /// the manager must post the period. The first two checks stop with a warning; a failed
        /// post warns and still refreshes the list.
        /// </summary>
        private void PostPayPeriod(PayPeriod payperiod)
        {
            if (payperiod == null)
            {
                return;
            }

            bool readyToPostPeriod = true;

            // This reads the displayed error list, so it reflects the last LoadErrorList for this
            // pay period.
            if (errorListView.Items.Count > 0)
            {

                foreach (TimeClockEntry error in errorListView.Items)
                {
                    if (!error.ManagerReviewed)
                    {
                        readyToPostPeriod = false;
                    }
                }

            }
            if (!readyToPostPeriod)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox("Resolve all reported errors before posting pay period");
                return;
            }

            TimeClockEntry clockInClockOut = null;
            // A null result counts as no cards or no entries. The search stops at the first card
            // that has an entry missing either time.
            foreach (TimeCard card in _timeCardManager.FindByPayPeriod(payperiod.Id) ?? new List<TimeCard>())
            {
                List<TimeClockEntry> data = _timeClockEntryManager.FindByTimeCard(card.Id) ?? new List<TimeClockEntry>();
                clockInClockOut = data.Where(c => c.ClockIn == null || c.ClockOut == null).FirstOrDefault();
                if (clockInClockOut != null)
                {
                    break;
                }
            }
            if (clockInClockOut != null)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "OpenClockInOrOut"));
                return;
            }

            if (!Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "ConfirmPostPayPeriod")))
            { return; }

            if (!_payperiodManager.PostPayPeriod(payperiod))
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "FailPostPayPeriod"));
            }

            // The Posted filter is switched on even after a failed post, in which case the pay
            // period no longer appears in the list.
            showPostedRadioButton.IsChecked = true;
            LoadMainListControlData();
            // The list is reloaded twice: the first load applies the Posted filter so the period
            // can be found and selected, and the second reruns the whole load after that
            // selection.
            foreach (PayPeriod period in payPeriodsListView.Items)
            {
                // Matching by PayPeriodPK finds an item with the same key even when it is a
                // different object from payperiod.
                if (period.PayPeriodPK == payperiod.PayPeriodPK)
                {
                    payPeriodsListView.SelectedItem = period;
                }
            }

            LoadMainListControlData();


        }

        private void SearchUsersButton_Click(object sender, RoutedEventArgs e)
        {
            LoadMainListControlData();
        }

        /// <summary>
        /// Deletes every selected card after a yes from the nullable confirmation. A posted card
        /// stops the loop, so earlier cards are deleted and later ones kept. For example, selecting
        /// A unposted, B posted and C unposted deletes A, reports B, and leaves C.
        /// </summary>
        private void DeleteTimeCardButton_Click(object sender, RoutedEventArgs e)
        {
            if (timeCardsListView.SelectedItems.Count == 0)
            {
                return;
            }

            bool? result = Lorrania.Client.UIManager.UIManager.ShowConfirmationInputMessageBox(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "ConfirmDeleteTimeCardMessage"));
            if (result != null && result == true)
            {
                foreach (TimeCard timeCard in timeCardsListView.SelectedItems)
                {
                    try
                    {
                        if (timeCard.Posted != null && timeCard.Posted == true)
                        {
                            LorraniaMessageWindow.ShowErrorMessage(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "CannotDeletePostedTimeCards"));
                            break;
                        }
                        // A failing delete is swallowed and the loop moves on to the next selected
                        // card.
                        _timeCardManager.Delete(timeCard);
                    }
                    catch
                    {
                    }
                }

                LoadTimeCardsListView();
            }
        }

        private void DeletePayPeriodButton_Click(object sender, RoutedEventArgs e)
        {
            if (PayPeriod == null)
            {
                return;
            }

            // The user confirms before the posted check, so a posted period still asks first and
            // then reports that it can't be deleted.
            if (Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "ConfirmDeletePayPeriod")))
            {
                //Delete Pay Periods
                try
                {
                    if (PayPeriod.Posted != null && PayPeriod.Posted == true)
                    {
                        LorraniaMessageWindow.ShowErrorMessage(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "CannotDeletePostedPayPeriod"));
                        // This return skips both reloads below, unlike a failed delete.
                        return;
                    }

                    _payperiodManager.Delete(PayPeriod);
                }
                catch
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "FailDeletingPayPeriod"));
                }
                // Runs after a successful or failed delete. The list reload also reloads the time
                // cards, and the second call repeats that.
                LoadMainListControlData();
                LoadTimeCardsListView();

            }

        }

        /*******************************************************************
         * Change Events
         *******************************************************************/
        private void Search_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Ignores changes raised before the control is loaded, so values set during setup do
            // not start a query.
            if (IsLoaded)
            {
                LoadMainListControlData();
            }
        }
        
        private void Search_Click(object sender, RoutedEventArgs e)
        {
            LoadMainListControlData();

        }
        /// <summary>
        /// The clicked button carries its entry in ObjectData. Only the error list is refreshed
        /// afterwards, which updates the reviewed counts in the tab header.
        /// </summary>
        private void viewButton_Click(object sender, RoutedEventArgs e)
        {
            // clicking on data grid view to show details
            LorraniaDataGridButton button = sender as LorraniaDataGridButton;
            TimeClockEntry timeEntry = button.ObjectData as TimeClockEntry;

            UIManager.ShowEditTimeEntryWindowDialog(timeEntry, false, false);
            LoadErrorList();
        }


        /// <summary>
        /// A new header sorts ascending, and the same header again flips the direction. For
        /// example, Name gives ascending, Name again gives descending, and then Posted gives
        /// ascending and removes Name's arrow. Padding headers are ignored.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            if (headerClicked != null)
            {
                if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
                {
                    ListSortDirection direction;
                    if (headerClicked != _lastHeaderClicked)
                    {
                        direction = ListSortDirection.Ascending;

                    }
                    else
                    {
                        if (_lastDirection == ListSortDirection.Ascending)
                        {

                            direction = ListSortDirection.Descending;

                        }
                        else
                        {

                            direction = ListSortDirection.Ascending;

                        }
                    }

                    string sortByStr = "";
                    // Only an exact LorraniaListViewColumn uses its BindingText. Any other column,
                    // including a subclass, falls back to a string header, which is null for a
                    // non-string header.
                    if (headerClicked.Column.GetType().Equals(typeof(LorraniaListViewColumn)))
                    {
                        LorraniaListViewColumn lorraniaColumn = (LorraniaListViewColumn)headerClicked.Column;
                        sortByStr = lorraniaColumn.BindingText;
                    }
                    else
                    {
                        sortByStr = headerClicked.Column.Header as string;
                    }


                    // The sender must be the ListView whose items are sorted; the cast fails for
                    // anything else.
                    Sort(sortByStr, direction, (ListView)sender);

                    if (direction == ListSortDirection.Ascending)
                    {
                        headerClicked.Column.HeaderTemplate =
                          Resources["HeaderTemplateArrowUp"] as DataTemplate;
                    }
                    else
                    {
                        headerClicked.Column.HeaderTemplate =
                          Resources["HeaderTemplateArrowDown"] as DataTemplate;
                    }

                    // Remove arrow from previously sorted header
                    if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked)
                    {
                        _lastHeaderClicked.Column.HeaderTemplate = null;
                    }


                    _lastHeaderClicked = headerClicked;
                    _lastDirection = direction;
                }
            }
        }

        /// <summary>
        /// Replaces any existing sort on the default view of the ItemsSource with this single key,
        /// then refreshes. Any exception, such as when there is no ItemsSource, leaves the list as
        /// it was.
        /// </summary>
        private void Sort(string sortBy, ListSortDirection direction, ListView lv)
        {
            try
            {



                ICollectionView dataView =
                    CollectionViewSource.GetDefaultView(lv.ItemsSource);

                dataView.SortDescriptions.Clear();
                SortDescription sd = new SortDescription(sortBy, direction);
                dataView.SortDescriptions.Add(sd);
                dataView.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Toggling the box reruns the column rebuild, which reevaluates the override and shows or
        /// hides the grid buttons.
        /// </summary>
        private void overridePostCheckBox_Click(object sender, RoutedEventArgs e)
        {
            SetupEmployeeTimeEntryDataGrid();
        }

        private void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            // Passes the selected time card, which is null when none is selected.
            UIManager.ShowAccountingExportDialog(_timecard);
        }



    }
}
