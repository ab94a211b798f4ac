/*
 * Shows the current user's own time cards in a WPF maintenance screen, with each card's hour
 * totals and clock entries and a tab of flagged entries to review. Initialize fills the payroll
 * cycle, shift and department filters and the error list, then makes timecardListView the main
 * list before calling base.Initialize. Filter changes reload the card list through FindByFilter
 * for UserContext.CurrentUser. When a card becomes WorkingData, SetBinding binds the detail fields
 * and reloads its totals and entries. Loaders raise the shared IsProcessing flag while they work,
 * and Filter_Changed does nothing while it is raised. Header clicks sort whichever ListView raised
 * them, using one remembered header and direction for all lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.TimeClock.UIManager;

namespace Lorrania.TimeClock
{
    /// <summary>
    /// Interaction logic for PersonalTimeClockManagement.xaml
    /// </summary>
    public partial class PersonalTimeClockManagement : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Each service manager is fetched from the factory singleton when the control is
        /// constructed; LoadMainListControlData, LoadErrorList and GetData check their manager for
        /// null and skip their work when it is missing.
        /// </summary>
        private Lorrania.Services.TimeClock.Service.IShiftManager _shiftManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.TimeClock.Service.IShiftManager>();
        private Lorrania.Services.TimeClock.Service.IPayrollCycleManager _payrollCycleManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.TimeClock.Service.IPayrollCycleManager>();
        private Lorrania.Services.Maintenance.Service.IDepartmentManager _departmentManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IDepartmentManager>();
        private Lorrania.Services.TimeClock.Service.ITimeCardManager _timecardManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.TimeClock.Service.ITimeCardManager>();
        private Lorrania.Services.TimeClock.Service.ITimeClockEntryManager _timeclockEntryManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.TimeClock.Service.ITimeClockEntryManager>();
        private Lorrania.Services.TimeClock.Service.ITimeCardTotalManager _timecardTotalManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.TimeClock.Service.ITimeCardTotalManager>();

        /// <summary>
        /// Typed view of the base WorkingData; it gives null when nothing is selected or
        /// WorkingData holds another type, and SetBinding and the detail loaders treat null as "no
        /// card".
        /// </summary>
        private TimeCard TimeCard
        {
            get { return this.WorkingData as TimeCard; }
            set { this.WorkingData = value; }
        }

        public PersonalTimeClockManagement()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Combos and the error list are filled while MainListControl is still null, and
        /// LoadMainListControlData does nothing until it is set, so no timecard query can run
        /// before the filters hold their data.
        /// </summary>
        public override void Initialize()
        {
            LoadDepartmentComboBox();
            LoadPayrollCycleComboBox();
            LoadShiftComboBox();
            LoadErrorList();
            this.MainListControl = this.timecardListView;
            base.Initialize();
        }

        private void LoadDepartmentComboBox()
        {
            // IsProcessing stays raised while the combo is filled, so any Filter_Changed raised by
            // the fill returns without reloading the card list.
            this.IsProcessing = true;
            LoadControlDataUtil.DepartmentComboBox(departmentComboBox.ComboBox);
            this.IsProcessing = false;
        }

        private void LoadPayrollCycleComboBox()
        {
            this.IsProcessing = true;
            LoadControlDataUtil.PayrollCycleComboBox(payrollCycleComboBox.ComboBox);
            this.IsProcessing = false;
        }

        private void LoadShiftComboBox()
        {
            this.IsProcessing = true;
            LoadControlDataUtil.ShiftComboBox(shiftComboBox.ComboBox);
            this.IsProcessing = false;
        }

        #region Load Data Region
        /// <summary>
        /// The entries and error grids receive their columns once here; calling these setup methods
        /// again would append a second set of columns to the same GridViews.
        /// </summary>
        protected override void SetupControls()
        {
            this.SetupEmployeeTimeEntryListView();
            this.SetupErrorListView();

            this.SetControlsStatus();
        }

        /// <summary>
        /// Both checks must pass: a missing timecard manager or a MainListControl not yet assigned
        /// by Initialize leaves the list untouched.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            if (_timecardManager != null && this.MainListControl != null)
            {
                this.IsProcessing = true;
                // A combo with no selection yields null here, and that null filter is passed
                // unchanged to FindByFilter.
                PayrollCycle cycle = (PayrollCycle)this.payrollCycleComboBox.ComboBox.SelectedItem;
                Shift shift = (Shift)this.shiftComboBox.ComboBox.SelectedItem;
                Department department = (Department)this.departmentComboBox.ComboBox.SelectedItem;
                List<TimeCard> timecards = _timecardManager.FindByFilter(UserContext.CurrentUser, cycle, shift, department, searchDateRangePicker.StartDate, searchDateRangePicker.EndDate);
                ObservableCollection<TimeCard> lst = new ObservableCollection<TimeCard>();
                foreach (TimeCard s in timecards)
                {
                    lst.Add(s);
                }
                timecardListView.ItemsSource = null;
                timecardListView.ItemsSource = lst;
                this.IsProcessing = false;
                // Orders cards with the newest StartDate first; a later header click clears the
                // default view's sort descriptions and applies its own through Sort.
                timecardListView.Items.SortDescriptions.Add(new SortDescription("StartDate", ListSortDirection.Descending));
                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// Fetches the current user's flagged entries, shows them oldest ClockIn first, and writes
        /// a count of unreviewed and reviewed entries into the error tab header. It runs from
        /// Initialize and again after the report and resolve buttons.
        /// </summary>
        private void LoadErrorList()
        {
            if (this.errorListView != null && _timeclockEntryManager != null)
            {
              
                this.IsProcessing = true;
                List<Lorrania.BusinessObjects.TimeClockEntry> lst = _timeclockEntryManager.FindErrorEntries(UserContext.CurrentUser);
                ObservableCollection<Lorrania.BusinessObjects.TimeClockEntry> removeLst = new ObservableCollection<Lorrania.BusinessObjects.TimeClockEntry>();
                foreach (Lorrania.BusinessObjects.TimeClockEntry s in lst)
                {
                    removeLst.Add(s);
                }
                errorListView.ItemsSource = null;
                errorListView.ItemsSource = removeLst;
                errorListView.Items.SortDescriptions.Add(new SortDescription("ClockIn", ListSortDirection.Ascending));
                int reviewedCount = 0;
                int unReviewedCount = 0;
         
                // Counts over the same list bound to the grid, so the header always matches the
                // rows shown; an entry is counted as resolved only when ManagerReviewed is true.
                foreach (TimeClockEntry tc in lst)
                {
                     if(tc.ManagerReviewed)
                     {
                         reviewedCount += 1;
                     }
                     else
                     {
                         unReviewedCount += 1;
                     }
                }
                // For example, five entries with two marked ManagerReviewed give a header of the
                // localized Error label, " : 3", three spaces, then the Resolved label and " : 2".
                string text = LorraniaGUILanguage.GetGUIText("Common", "Error") + " : " + unReviewedCount + "   " + LorraniaGUILanguage.GetGUIText("Common", "Resolved") + " : " + reviewedCount;
                errorTab.Header = text;
                this.IsProcessing = false;
            }
        }

        #region MainListControl Setup & Bind

        /// <summary>
        /// Builds a fresh three-column GridView (start date, end date, posted flag) and replaces
        /// the list's View, so any columns already on timecardListView are discarded.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn column = Setup.AddListViewTextColumn(ColumnMode.Control, LorraniaGUILanguage.GetGUIText("Common", "StartDate"), TextAlignment.Center, "StartDate", TextAlignment.Left, null);
            gridView.Columns.Insert(0, column);

            column = Setup.AddListViewDateColumn(ColumnMode.Control, LorraniaGUILanguage.GetGUIText("Common", "EndDate"), TextAlignment.Center, "EndDate", TextAlignment.Left, null);
            gridView.Columns.Insert(1, column);

            column = Setup.AddListViewBooleanColumn(ColumnMode.Control, LorraniaGUILanguage.GetGUIText("Common", "Posted"), TextAlignment.Center, "Posted");
            gridView.Columns.Insert(2, column);


            timecardListView.View = gridView;
        }



        /// <summary>
        /// Sets the binding.
        /// </summary>
        protected override void SetBinding()
        {
            // With no card selected, no bindings are made and the totals and entries grids are not
            // reloaded.
            if (TimeCard == null)
                return;

            // The string-path overload of SetBinding resolves each path against the control's
            // DataContext, so nested paths such as PayrollCycle.Name show nothing when the card's
            // PayrollCycle is null.
            payrollCycleTextBox.SetBinding(LorraniaTextBox.TextProperty, "PayrollCycle.Name");
            shiftTextBox.SetBinding(LorraniaTextBox.TextProperty, "Shift.Name");
            departmentTextBox.SetBinding(LorraniaTextBox.TextProperty, "Department.Name");
            startTextBox.SetBinding(LorraniaTextBox.TextProperty, "StartDate");
            endTextBox.SetBinding(LorraniaTextBox.TextProperty, "EndDate");
            postedCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Posted");

            // The totals and entries grids are reloaded every time a card is bound, so they follow
            // the selected card.
            this.SetupTimeCardDetails();
        }
        #endregion

        private void SetupTimeCardDetails()
        {
            this.LoadEmployeeHoursTotalListView();
            this.LoadEmployeeTimeEntryDataGrid();
        }

        /// <summary>
        /// With a card, the grid shows every total above zero followed by one added total row. With
        /// no card it shows an empty collection. If the manager returns null for a card,
        /// ItemsSource stays null from the reset above.
        /// </summary>
        private void LoadEmployeeHoursTotalListView()
        {
            this.IsProcessing = true;
            this.employeeHoursTotalListView.ItemsSource = null;
            if (this.TimeCard != null)
            {
                List<TimeCardTotal> totals = _timecardTotalManager.FindTimeCardTotalsByTimeCard(this.TimeCard.Id);
                if (totals != null)
                {
                    // The summary row is built in memory only and is never saved. Its entry type
                    // carries only the localized label, and its hours come from TimeCardTotalHours
                    // applied to the full list, zero-hour rows included.
                    TimeCardTotal totalHours = new TimeCardTotal();
                    TimeClockEntryType totalHoursEntryType = new TimeClockEntryType();
                    totalHoursEntryType.Name = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "TotalHourLabel");
                    totalHours.TimeClockEntryType = totalHoursEntryType;
                    totalHours.TotalHours = TimeClockUtil.TimeEntryUtil.TimeCardTotalHours(totals);

                    ObservableCollection<TimeCardTotal> lst = new ObservableCollection<TimeCardTotal>();
                    foreach (TimeCardTotal total in totals)
                    {
                        // Rows with zero or negative hours are hidden. For example, totals of 32,
                        // 0 and 8 hours show two rows plus the summary row.
                        if(total.TotalHours > 0) // display only non-zero hour types
                            lst.Add(total);
                    }
                    // Added after the loop, and no sort is set on this grid, so the summary row is
                    // always the last row.
                    lst.Add(totalHours); // total hours row

                    employeeHoursTotalListView.ItemsSource = lst;
                }
            }
            else
            {
                ObservableCollection<TimeCardTotal> lst = new ObservableCollection<TimeCardTotal>();
                employeeHoursTotalListView.ItemsSource = lst;
            }

            // The two-column GridView is rebuilt on every load, whether or not a card is selected,
            // so its columns are never duplicated.
            this.SetupEmployeeHoursTotalListView();
            this.IsProcessing = false;
        }

        private void SetupEmployeeHoursTotalListView()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn column = Setup.AddListViewTextColumn(ColumnMode.Control, LorraniaGUILanguage.GetGUIText("Common", "EntryType"), TextAlignment.Center, "TimeClockEntryType.Name", TextAlignment.Left, null);
            gridView.Columns.Insert(0, column);

            column = Setup.AddListViewTextColumn(ColumnMode.Control, LorraniaGUILanguage.GetGUIText("Common", "Hours"), TextAlignment.Center, "TotalHoursDisplay", TextAlignment.Left, null);
            gridView.Columns.Insert(1, column);

            employeeHoursTotalListView.View = gridView;
        }
        
        private void LoadEmployeeTimeEntryDataGrid()
        {
            // Starting from an empty list means the grid gets an empty collection, not null, when
            // no card is selected.
            List<TimeClockEntry> entries = new List<TimeClockEntry>();
            this.IsProcessing = true;
            this.timeclockEntriesListView.ItemsSource = null;
            if (this.TimeCard != null)
            {
                entries = _timeclockEntryManager.FindByTimeCard(this.TimeCard.Id);

            }
            // The ObservableCollection constructor copies the list and requires it to be non-null,
            // so FindByTimeCard must return a list, even an empty one.
            this.timeclockEntriesListView.ItemsSource = new ObservableCollection<TimeClockEntry>(entries);
            this.IsProcessing = false;
        }

        /// <summary>
        /// Appends thirteen columns to the GridView defined in the markup; the as-cast means
        /// timeclockEntriesListView.View must already be a GridView. The binding path given to each
        /// column is also the property name used when its header is clicked to sort.
        /// </summary>
        private void SetupEmployeeTimeEntryListView()
        {
            GridView gridView = (this.timeclockEntriesListView.View) as GridView;

            String header = LorraniaGUILanguage.GetGUIText("Common", "Type");
            LorraniaListViewColumn column = Setup.TextBorderColumn(header, 75, "TimeClockEntryType.Name");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("Common", "Shift");
            column = Setup.TextBorderColumn(header, 75, "Shift.Name");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("Common", "ClockIn");
            // ClockIn uses a wider text column (125) showing the full value, while the lunch and
            // clock-out columns below use time columns of width 60.
            column = Setup.TextBorderColumn(header, 125, "ClockIn");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("Common", "LunchOut");
            column = Setup.TimeBorderColumn(header, 60, "LunchOut");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("Common", "LunchIn");
            column = Setup.TimeBorderColumn(header, 60, "LunchIn");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("Common", "ClockOut");
            column = Setup.TimeBorderColumn(header, 60, "ClockOut");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "LunchHoursDataGridColumnHeader");
            column = Setup.TextBorderColumn(header, 60, "LunchHoursDisplay");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("Common", "TotalHours");
            column = Setup.TextBorderColumn(header, 60, "TotalHoursDisplay");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("Common", "RegularHours");
            column = Setup.TextBorderColumn(header, 60, "RegularHoursDisplay");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "Overtime1DataGridColumnHeader");
            column = Setup.TextBorderColumn(header, 60, "Overtime1HoursDisplay");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "Overtime2DataGridColumnHeader");
            column = Setup.TextBorderColumn(header, 60, "Overtime2HoursDisplay");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "Overtime3DataGridColumnHeader");
            column = Setup.TextBorderColumn(header, 60, "Overtime3HoursDisplay");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "UnpaidHoursDataGridColumnHeader");
            column = Setup.TextBorderColumn(header, 60, "UnpaidHoursDisplay");
            gridView.Columns.Add(column);
        }

        /// <summary>
        /// Adds the same thirteen columns, with the same widths and paths, to errorListView's
        /// GridView from the markup, so flagged entries look the same as in the entries grid.
        /// </summary>
        private void SetupErrorListView()
        {
            GridView gridView = (this.errorListView.View) as GridView;

            String header = LorraniaGUILanguage.GetGUIText("Common", "Type");
            LorraniaListViewColumn column = Setup.TextBorderColumn(header, 75, "TimeClockEntryType.Name");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("Common", "Shift");
            column = Setup.TextBorderColumn(header, 75, "Shift.Name");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("Common", "ClockIn");
            column = Setup.TextBorderColumn(header, 125, "ClockIn");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("Common", "LunchOut");
            column = Setup.TimeBorderColumn(header, 60, "LunchOut");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("Common", "LunchIn");
            column = Setup.TimeBorderColumn(header, 60, "LunchIn");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("Common", "ClockOut");
            column = Setup.TimeBorderColumn(header, 60, "ClockOut");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "LunchHoursDataGridColumnHeader");
            column = Setup.TextBorderColumn(header, 60, "LunchHoursDisplay");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("Common", "TotalHours");
            column = Setup.TextBorderColumn(header, 60, "TotalHoursDisplay");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("Common", "RegularHours");
            column = Setup.TextBorderColumn(header, 60, "RegularHoursDisplay");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "Overtime1DataGridColumnHeader");
            column = Setup.TextBorderColumn(header, 60, "Overtime1HoursDisplay");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "Overtime2DataGridColumnHeader");
            column = Setup.TextBorderColumn(header, 60, "Overtime2HoursDisplay");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "Overtime3DataGridColumnHeader");
            column = Setup.TextBorderColumn(header, 60, "Overtime3HoursDisplay");
            gridView.Columns.Add(column);

            header = LorraniaGUILanguage.GetGUIText("TimeCardMaintenance", "UnpaidHoursDataGridColumnHeader");
            column = Setup.TextBorderColumn(header, 60, "UnpaidHoursDisplay");
            gridView.Columns.Add(column);
        }
        #endregion

        /// <summary>
        /// Re-reads the card by Id so the form works on a fresh copy. Returns null when the
        /// existing data is not a TimeCard or the timecard manager is missing.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase entity = null;
            if (existData is TimeCard && _timecardManager != null)
            {
                TimeCard timecard = (TimeCard)existData;
                entity = _timecardManager.FindById(timecard.Id);
            }
            return entity;
        }

        private void viewButton_Click(object sender, RoutedEventArgs e)
        {
            // Each row button carries its TimeClockEntry in ObjectData; this handler only opens
            // the edit dialog and reloads nothing afterwards.
            LorraniaDataGridButton button = sender as LorraniaDataGridButton;
            TimeClockEntry te = button.ObjectData as TimeClockEntry;
            UIManager.UIManager.ShowEditTimeEntryWindowDialog(te, true, false);
        }

        /// <summary>
        /// Once the report window call returns, both the error list and the selected card's entries
        /// are reloaded, so both reflect whatever the report changed.
        /// </summary>
        private void reportErrorButton_Click(object sender, RoutedEventArgs e)
        {
            LorraniaDataGridButton button = sender as LorraniaDataGridButton;
            TimeClockEntry te = button.ObjectData as TimeClockEntry;
            UIManager.UIManager.ShowReportTimeClockEntryErrorWindow(te);
            LoadErrorList();
            LoadEmployeeTimeEntryDataGrid();
        }

        /// <summary>
        /// Only the error list is reloaded after ResolveIssue, so the tab header counts update; the
        /// entries grid keeps its current rows.
        /// </summary>
        private void resolveErrorButton_Click(object sender, RoutedEventArgs e)
        {
            LorraniaDataGridButton button = sender as LorraniaDataGridButton;
            TimeClockEntry te = button.ObjectData as TimeClockEntry;
            _timeclockEntryManager.ResolveIssue(te);
            LoadErrorList();
        }
        #region GridHeaderSorting
        /// <summary>
        /// The first click on a column sorts ascending, and repeated clicks on it toggle the
        /// direction. The header then shows an up or down arrow template and the previously sorted
        /// header loses its arrow. Padding headers (the filler past the last column) are ignored.
        /// The sender must be the ListView, since it is cast and passed to Sort.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            if (headerClicked != null && headerClicked.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;
                // Comparing with the last header clicked anywhere means a click in another list
                // always starts ascending, and it clears the arrow left in the other list.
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
                string columnBinding = "";

                // Only an exact LorraniaListViewColumn supplies its BindingText as the sort
                // property; any other column, subclasses included, falls back to its header text
                // used as a property name.
                if (headerClicked.Column.GetType().Equals(typeof(LorraniaListViewColumn)))
                {
                    LorraniaListViewColumn column = (LorraniaListViewColumn)headerClicked.Column;
                    columnBinding = column.BindingText;
                }
                else
                    columnBinding = headerClicked.Column.Header as string;

                Sort(columnBinding, direction, (ListView)sender);

                if (direction == ListSortDirection.Ascending)
                {
                    headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowUp"] as DataTemplate;
                }
                else
                {
                    headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowDown"] as DataTemplate;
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

        /// <summary>
        /// One remembered header and direction serve every list that routes its header clicks here.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClicked = null;
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;

        /// <summary>
        /// Replaces all sort descriptions on the items' default view with the single one given, so
        /// an earlier sort (such as the StartDate order) is dropped. Any exception is caught and
        /// discarded without a message.
        /// </summary>
        private void Sort(string sortBy, ListSortDirection direction, ListView lv)
        {
            try
            {
                ICollectionView dataView = CollectionViewSource.GetDefaultView(lv.ItemsSource);
                dataView.SortDescriptions.Clear();
                SortDescription sd = new SortDescription(sortBy, direction);
                dataView.SortDescriptions.Add(sd);
                dataView.Refresh();
            }
            catch
            {
            }

        }
        
        #endregion

        /// <summary>
        /// Reloads the card list only when no load is in progress, so filter changes raised while
        /// combos are being filled are ignored.
        /// </summary>
        private void Filter_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (!this.IsProcessing)
            {
                LoadMainListControlData();
            }
        }
    }
}
