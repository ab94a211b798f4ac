/*
 * Shows a production overview of employees in the current division, filtered by department, shift
 * and work center, and flags who is not clocked in or is clocked in but not on a job. Initialize
 * fills the filter combo boxes and list columns, then loads the data and the saved refresh rate,
 * which starts a timer that reloads the data every few minutes on the UI thread. The _isProcessing
 * flag is raised while controls are filled from code, so their change handlers skip reloading or
 * saving. Clicking a column header sorts the list's default collection view and toggles an arrow
 * template.
 */
namespace Lorrania.WorkOrders
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;

    using Lorrania.Client.Setup;
    using Lorrania.Resources;
    using Lorrania.Client.Util;
    using Lorrania.Controls;
    using Lorrania.BusinessObjects;
    using Lorrania.Services;
    using Lorrania.Services.Maintenance.Service;
    using Lorrania.Services.WorkOrders.Service;
    using Lorrania.Services.Cache;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Lorrania.Client.UIManager;
    using Lorrania.Services.TimeClock.Service;
    using Lorrania.WorkOrders.Properties;
    using System.Timers;
    using System.Linq.Expressions;

    public partial class ProductionOverview : LorraniaWindowUserControl
    {
        #region Class Members

        /// <summary>
        /// Raised while combo boxes or the refresh box are filled from code, so the
        /// SelectionChanged and ValueChanged handlers below do not trigger LoadData or SaveSettings
        /// for those changes.
        /// </summary>
        private bool _isProcessing = false;

        /// <summary>
        /// Managers are fetched from the factory once, when the control is created, and reused by
        /// every load.
        /// </summary>
        private IWorkCenterManager _workcenterManager = ManagerFactory.GetInstance().GetManager<IWorkCenterManager>();
        private IWorkOrderCollectionManager _wocManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCollectionManager>();
        private IUserManager _userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
        private ITimeClockEntryManager _timeclockEntryManager = ManagerFactory.GetInstance().GetManager<ITimeClockEntryManager>();

        /// <summary>
        /// Remember the last sorted header and its direction, so a second click on the same header
        /// reverses the order.
        /// </summary>
        private System.Windows.Controls.GridViewColumnHeader _lastHeaderClicked = null;
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;

        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, not on the UI thread.
        /// </summary>
        private System.Timers.Timer _timer = new System.Timers.Timer();

        #endregion
       
        #region Constructors
        public ProductionOverview()
        {
            InitializeComponent();
        }
        #endregion

        #region Initialization
        public override void Initialize()
        {
            base.Initialize();

            // LoadWorkCenterComboBox reads the department selection, so departments are loaded
            // before work centers.
            LoadDepartmentComboBox();
            LoadShiftComboBox();
            LoadWorkCenterComboBox();
            SetupListViewColumns();

            // In the designer, no data is loaded and no timer is started.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                LoadData();
                LoadSettings();
            }
        }

        private void LoadSettings()
        {
            // The flag stops the ValueChanged handler from saving the value that was just read
            // back into the box. SetupTimer here starts the periodic reload.
            _isProcessing = true;
            RefreshTextBox.Value = Settings.Default.ProductionOverviewRefreshRate;
            SetupTimer();
            _isProcessing = false;
        }

        private void SaveSettings()
        {
            // Only a positive rate is stored. A null, zero or negative entry leaves the saved rate
            // and the running timer unchanged.
            if (RefreshTextBox.Value != null && (decimal)RefreshTextBox.Value > 0)
            {
                Settings.Default.ProductionOverviewRefreshRate = (decimal)RefreshTextBox.Value;
                Settings.Default.Save();
                SetupTimer();
            }
        }

        private void SetupTimer()
        {
            // A non-positive stored rate falls back to 1 minute. This change is kept in memory
            // only and is not saved here.
            if (Settings.Default.ProductionOverviewRefreshRate <= 0)
                Settings.Default.ProductionOverviewRefreshRate = 1;

            // The rate is in minutes and Interval is in milliseconds, so a rate of 2.5 gives 2.5 *
            // 1000 * 60 = 150000 ms.
            _timer.Interval = (double)Settings.Default.ProductionOverviewRefreshRate * 1000 * 60;

            // Removing before adding keeps a single subscription when SetupTimer runs again after
            // a save. Removing a handler that is not attached does nothing.
            _timer.Elapsed -= new ElapsedEventHandler(_timer_Elapsed);
            _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
            _timer.Start();
        }

        void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // LoadData touches controls, so the call is marshalled synchronously onto the UI
            // thread.
            Dispatcher.Invoke(new Action(() => { LoadData(); }), null);
        }

        /// <summary>
        /// Builds five columns whose binding paths are the ProductionOverviewData properties filled
        /// in LoadData. The counter i keeps them in left-to-right order.
        /// </summary>
        private void SetupListViewColumns()
        {
            GridView gridView = new GridView();
            int i = 0;
            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
                LorraniaGUILanguage.GetGUIText("Common", "Employee"), TextAlignment.Center, "EmployeeId", TextAlignment.Left);
            gridView.Columns.Insert(i++, gridViewColumn);

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
                LorraniaGUILanguage.GetGUIText("Common", "FirstName"), TextAlignment.Center, "EmployeeFirstName", TextAlignment.Left);
            gridView.Columns.Insert(i++, gridViewColumn);

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
                LorraniaGUILanguage.GetGUIText("Common", "LastName"), TextAlignment.Center, "EmployeeLastName", TextAlignment.Left);
            gridView.Columns.Insert(i++, gridViewColumn);

            gridViewColumn = Setup.AddListViewBooleanColumn(ColumnMode.Content,
                LorraniaGUILanguage.GetGUIText("WorkOrderMain", "EmployeeNotClockedIn"), TextAlignment.Center, "EmployeeNotClockedIn");
            gridView.Columns.Insert(i++, gridViewColumn);

            gridViewColumn = Setup.AddListViewBooleanColumn(ColumnMode.Content,
                LorraniaGUILanguage.GetGUIText("WorkOrderMain", "EmployeeInButNotClockedIntoJob"), TextAlignment.Center, "EmployeeInButNotClockedIntoJob");
            gridView.Columns.Insert(i++, gridViewColumn);

            productionListView.View = gridView;
        }

        #endregion
        
        #region Data Loading
        private void LoadDepartmentComboBox()
        {
            // Filling the box can change its selection, and the flag keeps that from reloading
            // data.
            _isProcessing = true;

            GenericUtil<Lorrania.BusinessObjects.Department>.LoadComboBoxCachedData(
                 CachedData.DepartmentFromCurrentDivisionList, DepartmentComboBox);
            // Items are shown sorted by Name, and the same property is used as the display text.
            DepartmentComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            DepartmentComboBox.DisplayMemberPath = "Name";

            _isProcessing = false;
        }

        private void LoadShiftComboBox()
        {
            _isProcessing = true;

            GenericUtil<Lorrania.BusinessObjects.Shift>.LoadComboBoxCachedData(
                 CachedData.ShiftListFromCurrentDivision, ShiftComboBox);
            ShiftComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            ShiftComboBox.DisplayMemberPath = "Name";

            _isProcessing = false;
        }

        private void LoadWorkCenterComboBox()
        {
            _isProcessing = true;

            // The old list is dropped first, so the previous work center selection is lost on
            // every reload.
            WorkCenterComboBox.ItemsSource = null;

            // With a department chosen, only its work centers are listed, sorted by Description.
            // Otherwise all work centers of the current division are listed in the order the
            // manager returns them.
            if (DepartmentComboBox.SelectedItem != null)
            {
                Department d = DepartmentComboBox.SelectedItem as Department;
                var workcenters = _workcenterManager.FindByDepartment(d.Id);
                workcenters = workcenters.OrderBy(wc => wc.Description).ToList();
                WorkCenterComboBox.ItemsSource = workcenters;
                WorkCenterComboBox.DisplayMemberPath = "Description";

            }
            else
            {
                var workcenters = _workcenterManager.FindByDivision(UIManager.UIManager.CurrentUserContext.CurrentDivision.Id);
                WorkCenterComboBox.ItemsSource = workcenters;
                WorkCenterComboBox.DisplayMemberPath = "Description";

            }

            _isProcessing = false;
        }

        #region LoadData
        /// <summary>
        /// Fetches the production rows that match the filters. When no work center is chosen, it
        /// also adds the users from the user lookup who have no row yet and classifies each one
        /// from their latest regular-hours time clock entry. The result replaces the list's source.
        /// </summary>
        private void LoadData()
        {
            
            // Clearing the source first means a failure in the calls below leaves the list empty.
            productionListView.ItemsSource = null;

            #region Filter
            Department d = DepartmentComboBox.SelectedItem as Department;
            Shift sh = ShiftComboBox.SelectedItem as Shift;
            WorkCenter wc = WorkCenterComboBox.SelectedItem as WorkCenter;

            // An empty selection is passed to the managers as null.
            int? deptid = d == null ? null : (int?)d.Id;
            int? shiftid = sh == null ? null : (int?)sh.Id;
            int? wcid = wc == null ? null : (int?)wc.Id;
            #endregion

            List<ProductionOverviewData> pods = _wocManager.FindProductionOverviewByFilter(deptid, shiftid, wcid);

            // The extra employees are added only without a work center filter. The user lookup
            // takes only department, shift and division.
            if (wc == null)
            {
                List<User> usersinbutnotclockedinto = new List<User>();
                usersinbutnotclockedinto = _userManager.FindForProductionOverview(
                    deptid,
                    shiftid,
                    UIManager.UIManager.CurrentUserContext.CurrentDivision.Id);

                List<User> usersInButNotClockedIntoJob = new List<User>();
                foreach (User user in usersinbutnotclockedinto)
                { 
                    // Users are matched to rows by EmployeeId == user.Id, and those already in a
                    // row are skipped.
                    if (!pods.Exists(pv => pv.EmployeeId == user.Id))
                    {
                        usersInButNotClockedIntoJob.Add(user);
                    }
                }

                foreach (User user in usersInButNotClockedIntoJob)
                {
                    ProductionOverviewData pod = new ProductionOverviewData();

                    pod.EmployeeId = user.Id;
                    pod.EmployeeFirstName = user.FirstName;
                    pod.EmployeeLastName = user.LastName;
                    // This default stays for users whose Salary is true. They skip the time clock
                    // check and are shown as in but not on a job.
                    pod.EmployeeInButNotClockedIntoJob = true;

                    // The check below runs when Salary is null or false.
                    if (user.Salary == null || !user.Salary.Value || !user.Salary.HasValue)
                    {

                        // The cutoff is 12 hours before now. At 14:00 the cutoff is 02:00, so an
                        // open clock-in at 03:00 counts as in and one at 01:00 counts as not
                        // clocked in.
                        DateTime today = DateTime.Now.AddHours(-12);

                        TimeClockEntry tce = _timeclockEntryManager.GetRecentRegularHoursEntryByUserId(user.Id);
                        // With no recent regular-hours entry, the employee is shown as not clocked
                        // in.
                        if (tce == null)
                        {
                            pod.EmployeeNotClockedIn = true;
                            pod.EmployeeInButNotClockedIntoJob = false;
                        }
                        else if (tce != null && tce.ClockIn != null && !tce.ClockOut.HasValue)
                        {
                            // An entry with no clock-out counts as present only if its clock-in
                            // falls inside the last 12 hours.
                            if (tce.ClockIn >= today)
                            {
                                pod.EmployeeInButNotClockedIntoJob = true;
                            }
                            else
                            {
                                pod.EmployeeNotClockedIn = true;
                                pod.EmployeeInButNotClockedIntoJob = false;
                            }
                        }
                        else
                        {
                            // An entry that already has a clock-out means the employee has left,
                            // so they are shown as not clocked in.
                            pod.EmployeeNotClockedIn = true;
                            pod.EmployeeInButNotClockedIntoJob = false;
                        }

                    }

                    // New rows are appended after the Exists pass has finished, so they do not
                    // affect which users were selected.
                    pods.Add(pod);
                }            
            }

            // Header sorting works on the default view of this list, so a reload replaces the list
            // with an unsorted one.
            productionListView.ItemsSource = pods;
        }

        #endregion

        #endregion
        
        #region Event Handlers

        /// <summary>
        /// A click on a new header sorts ascending, and repeated clicks on the same header
        /// alternate the direction. The padding header, the filler area past the last column, is
        /// ignored.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.GridViewColumnHeader headerClicked =
                e.OriginalSource as System.Windows.Controls.GridViewColumnHeader;
            if (headerClicked != null && headerClicked.Role != System.Windows.Controls.GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;
                if (headerClicked != _lastHeaderClicked)
                {
                    direction = ListSortDirection.Ascending;
                }
                else if (_lastDirection == ListSortDirection.Ascending)
                {
                    direction = ListSortDirection.Descending;
                }
                else
                {
                    direction = ListSortDirection.Ascending;
                }

                string sort_by = "";
                // The type test is exact, so only a LorraniaListViewColumn supplies its binding
                // path. Any other column sorts by its header text, used as a property name.
                if (headerClicked.Column.GetType().Equals(typeof(LorraniaListViewColumn)))
                {
                    LorraniaListViewColumn col = (LorraniaListViewColumn)headerClicked.Column;
                    sort_by = col.BindingText;
                }
                else
                {
                    sort_by = headerClicked.Column.Header as string;
                }

                // The sender is cast to ListView, so this handler must be attached to the list
                // view itself.
                Sort(sort_by, direction, (System.Windows.Controls.ListView)sender);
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
                    // Only the current sort column keeps an arrow.
                    _lastHeaderClicked.Column.HeaderTemplate = null;
                }

                _lastHeaderClicked = headerClicked;
                _lastDirection = direction;
            }
        }

        /// <summary>
        /// Replaces any existing sort with a single SortDescription on the list's default view and
        /// refreshes it. Any exception is caught and ignored, so the list keeps its previous order.
        /// </summary>
        private void Sort(string sortBy, ListSortDirection direction, System.Windows.Controls.ListView lv)
        {
            try
            {
                ICollectionView dataView =
                    System.Windows.Data.CollectionViewSource.GetDefaultView(lv.ItemsSource);
                dataView.SortDescriptions.Clear();

                SortDescription sd = new SortDescription(sortBy, direction);
                dataView.SortDescriptions.Add(sd);
                dataView.Refresh();
            }
            catch
            { 
            
            }
        }

        /// <summary>
        /// The work center list depends on the department, so it is rebuilt before the data reload.
        /// The rebuild clears the work center selection, so the reload runs without a work center
        /// filter.
        /// </summary>
        private void DepartmentComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (!_isProcessing)
            {
                LoadWorkCenterComboBox();
                LoadData();
            }
        }

        private void ShiftComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (!_isProcessing)
            {
                LoadData();
            }
        }

        private void WorkCenterComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (!_isProcessing)
                LoadData();
        }

        /// <summary>
        /// A value typed by the user is saved and the timer's interval is reset. Values set during
        /// LoadSettings are skipped.
        /// </summary>
        private void RefreshTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (!_isProcessing)
            {
                SaveSettings();
            }
        }
        /// <summary>
        /// A manual reload runs regardless of _isProcessing and does not change the timer.
        /// </summary>
        private void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            LoadData();
        }
        #endregion
    }
}
