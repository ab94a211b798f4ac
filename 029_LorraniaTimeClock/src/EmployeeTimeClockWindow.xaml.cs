/*
 * Runs the employee time-clock window. It lists the current division's users that are flagged for
 * time keeping, each with a clock-in state, and shows the selected employee's photo and most
 * recent regular-hours entry. The clock and lunch buttons are enabled according to which punches
 * that entry already holds. Each button sends a punch through the time-clock entry manager, warns
 * on any returned error, and reloads the entry. Three pieces of state tie the methods together:
 * _userList, the selected User kept in WorkingData, and IsProcessing, which makes the search
 * handler ignore text the code writes itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Services.TimeClock.Service;
using Lorrania.Services.TimeClock;
using Lorrania.TimeClock.Control.ControlItem;
using Lorrania.Client.Dictionary;
using Lorrania.Resources;
using Lorrania.Persistence.TimeClock;
using Lorrania.Client.Util;
using Lorrania.Client.Setup;
using Lorrania.Controls;
using Lorrania.TimeClock.UIManager;
using CysaVio.Utilities;

namespace Lorrania.TimeClock
{
    /// <summary>
    /// Interaction logic for EmployeeTimeClockWindow.xaml
    /// </summary>
    public partial class EmployeeTimeClockWindow : LorraniaMaintenanceWindowUserControl
    {
        #region Public Constant Members
        public const int MAX_DAYS_IN_MONTH = 31;
        #endregion

        #region Private Members
        /// <summary>
        /// Both managers are fetched in Initialize and stay null before it runs, so every load and
        /// click method depends on Initialize having run first.
        /// </summary>
        private IPictureManager _pictureManager;
        private ITimeClockEntryManager _timeClockEntryManager;
        /// <summary>
        /// Employees currently listed; LoadControlsData and each search edit rebuild it from the
        /// cached division list, and LoadMainListControlData reads it.
        /// </summary>
        private List<User> _userList;
        private EmployeeListItem _employeeListItem;
        #endregion

        #region Private Properties
        /// <summary>
        /// The selected employee lives in the base class WorkingData; the cast yields null when
        /// WorkingData holds no User, and the search handler sets it to null to clear the
        /// selection.
        /// </summary>
        private User User { get { return WorkingData as User; } set { WorkingData = value; } }
        #endregion

        #region Constructors
        public EmployeeTimeClockWindow()
        {
            InitializeComponent();
        }
        #endregion

        #region Initialize

        /// <summary>
        /// The managers and MainListControl are assigned before base.Initialize so that anything
        /// the base triggers finds them set.
        /// </summary>
        public override void Initialize()
        {
            _pictureManager = ManagerFactory.GetInstance().GetManager<IPictureManager>();
            _timeClockEntryManager = ManagerFactory.GetInstance().GetManager<ITimeClockEntryManager>();
            MainListControl = emplyeeListView;
            base.Initialize();
        }
        #endregion

        #region Load Data Methods

        protected override void LoadControlsData()
        {
            // Seeds the clock from Util.GetServerDate rather than from the local machine clock.
            digitalClock.StartTimer = Util.GetServerDate();
            // The search handler repeats this ShowInTimeKeeper filter, so the two must change
            // together.
            _userList = CachedData.UserFromCurrentDivisionList.Where(u => u.ShowInTimeKeeper == true).ToList();
            base.LoadControlsData();
        }

        protected override void LoadMainListControlData()
        {
            // While IsProcessing is true, EmployeeSearchTextBox_TextChanged returns early.
            base.IsProcessing = true;
            emplyeeListView.ItemsSource = null;
            ObservableCollection<EmployeeListItem> employeeListItems = new ObservableCollection<EmployeeListItem>();
            foreach (User user in _userList)
            {
                EmployeeListItem employeeListItem = new EmployeeListItem();
                employeeListItem.User = user;
                employeeListItem.LastName = user.LastName;
                employeeListItem.FirstName = user.FirstName;
                // One manager lookup per listed user. ClockedIn maps to true, ClockedOut to false,
                // and any other state to null for the EmployeeClockInState column.
                EmployeeClockInState employeeClockInState = _timeClockEntryManager.GetClockInStateByUserId(user.Id);
                if (employeeClockInState == EmployeeClockInState.ClockedIn)
                {
                    employeeListItem.EmployeeClockInState = true;
                }
                else if (employeeClockInState == EmployeeClockInState.ClockedOut)
                {
                    employeeListItem.EmployeeClockInState = false;
                }
                else
                {
                    employeeListItem.EmployeeClockInState = null;
                }
                employeeListItems.Add(employeeListItem);
            }
            emplyeeListView.ItemsSource = employeeListItems;
            base.IsProcessing = false;
            base.LoadMainListControlData();
        }

        #endregion

        #region Setup Control Methods

        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            // The first column has an empty header and binds EmployeeClockInState, the
            // three-valued flag set while loading the list.
            GridViewColumn gridViewColumn = Setup.AddListViewGraphicCheckBoxColumn(ColumnMode.FileSize, "", TextAlignment.Center, "EmployeeClockInState", null, null, double.NaN, false);
            gridView.Columns.Add(gridViewColumn);
            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.FileSize, LorraniaGUILanguage.GetGUIText("Common", "FirstName"), TextAlignment.Center, "FirstName", TextAlignment.Left, null);
            gridView.Columns.Add(gridViewColumn);
            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.FileSize, LorraniaGUILanguage.GetGUIText("Common", "LastName"), TextAlignment.Center, "LastName", TextAlignment.Left, null);
            gridView.Columns.Add(gridViewColumn);
            emplyeeListView.View = gridView;
        }

        protected override void SetControlsStatus()
        {
            // Closes the window unless AccessPrivilege is exactly true.
            if (this.MaintenancePermission.AccessPrivilege != true)
                this.CloseWindow();
        }

        protected override void CreateData()
        {
            // With an empty list nothing is selected and User keeps whatever value it had before.
            if (emplyeeListView.Items.Count > 0)
            {
                emplyeeListView.SelectedIndex = 0;
                // Always the first row. For example, after a search matching three employees, the
                // first of the three becomes User.
                _employeeListItem = emplyeeListView.SelectedItem as EmployeeListItem;
                User = _employeeListItem.User;
            }
            base.CreateData();
        }

        protected override void LoadControlsDataForCreateNew()
        {
            base.IsProcessing = true;
            // The name is written while IsProcessing is true, so the resulting TextChanged event
            // does not refilter the list down to this one name.
            employeeSearchTextBox.Text = User.FullName;
            LoadIdPhotoImage();
            LoadRecentEntriesListView();
            base.IsProcessing = false;
        }

        protected override void SetupControlsForCreateNew()
        {

        }

        protected override bool ValidateSaveData()
        {
            // No validation: saving is never blocked here.
            return true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The button states work as a small state machine over the latest regular entry. Its
        /// blocks run in punch order, and each later block overrides the earlier ones. For example,
        /// an entry with only ClockIn and LunchOut ends with just Lunch In enabled, and an entry
        /// with all four punches ends with just Clock In enabled.
        /// </summary>
        private void LoadRecentEntriesListView()
        {
            recentEntriesListView.ItemsSource = null;
            // With no selected employee, no lookup is made and the entry counts as absent.
            TimeClockEntry recentRegularEntry = User != null ? _timeClockEntryManager.GetRecentRegularHoursEntryByUserId(User.Id) : null;
            ObservableCollection<ClockInRibbonListObject> entryListObjects = new ObservableCollection<ClockInRibbonListObject>();
            if(recentRegularEntry == null)
            {
                // No entry yet: only Clock In can be used, and only when an employee is selected.
                clockInButton.IsEnabled = User != null;
                clockOutButton.IsEnabled = false;
                lunchInButton.IsEnabled = false;
                lunchOutButton.IsEnabled = false;
            }
            else
            {
                // Inactive All
                clockInButton.IsEnabled = false;
                clockOutButton.IsEnabled = false;
                lunchInButton.IsEnabled = false;
                lunchOutButton.IsEnabled = false;
                // Clock In
                if (recentRegularEntry.ClockIn != null)
                {
                    // Rows are added in the fixed order ClockIn, LunchOut, LunchIn, ClockOut,
                    // whatever the stored times are.
                    ClockInRibbonListObject clockIn = new ClockInRibbonListObject();
                    clockIn.ClockInType = LorraniaGUILanguage.GetGUIText("Common", "ClockIn");
                    clockIn.ClockInTime = recentRegularEntry.ClockIn.Value;
                    entryListObjects.Add(clockIn);
                    // After clocking in, the employee may go to lunch or clock out.
                    lunchOutButton.IsEnabled = true;
                    clockOutButton.IsEnabled = true;
                }
                // Lunch Out
                if (recentRegularEntry.LunchOut != null)
                {
                    ClockInRibbonListObject lunchOut = new ClockInRibbonListObject();
                    lunchOut.ClockInType = LorraniaGUILanguage.GetGUIText("Common", "LunchOut");
                    lunchOut.ClockInTime = recentRegularEntry.LunchOut.Value;
                    entryListObjects.Add(lunchOut);
                    // While out at lunch, only Lunch In stays available.
                    lunchOutButton.IsEnabled = false;
                    clockOutButton.IsEnabled = false;
                    lunchInButton.IsEnabled = true;
                }
                // Lunch In
                if (recentRegularEntry.LunchIn != null)
                {
                    ClockInRibbonListObject lunchIn = new ClockInRibbonListObject();
                    lunchIn.ClockInType = LorraniaGUILanguage.GetGUIText("Common", "LunchIn");
                    lunchIn.ClockInTime = recentRegularEntry.LunchIn.Value;
                    entryListObjects.Add(lunchIn);
                    lunchInButton.IsEnabled = false;
                    // Back from lunch, clocking out is allowed again.
                    clockOutButton.IsEnabled = true;
                }
                // Clock Out
                if (recentRegularEntry.ClockOut != null)
                {
                    ClockInRibbonListObject clockOut = new ClockInRibbonListObject();
                    clockOut.ClockInType = LorraniaGUILanguage.GetGUIText("Common", "ClockOut");
                    clockOut.ClockInTime = recentRegularEntry.ClockOut.Value;
                    entryListObjects.Add(clockOut);
                    clockOutButton.IsEnabled = false;
                    lunchOutButton.IsEnabled = false;
                    // A completed entry lets a new clock-in start.
                    clockInButton.IsEnabled = true;
                }
            }
            recentEntriesListView.ItemsSource = entryListObjects;
            // The columns are rebuilt on every reload, after the items source has been replaced.
            SetupRecentEntriesListViewColumns();
        }

        private void SetupRecentEntriesListViewColumns()
        {
            GridView gridView = new GridView();
            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.FileSize, LorraniaGUILanguage.GetGUIText("EmployeeTimeClockWindow", "ClockInTypeLisViewColumn"), TextAlignment.Center, "ClockInType", TextAlignment.Left, null);
            gridView.Columns.Add(gridViewColumn);
            gridViewColumn = Setup.AddListViewDateColumn(ColumnMode.FileSize, LorraniaGUILanguage.GetGUIText("EmployeeTimeClockWindow", "ClockInDateLisViewColumn"), TextAlignment.Center, "ClockInTime", TextAlignment.Center, null);
            gridView.Columns.Add(gridViewColumn);
            // This column binds the same ClockInTime property, with the same arguments as the
            // previous column apart from the header key.
            gridViewColumn = Setup.AddListViewDateColumn(ColumnMode.FileSize, LorraniaGUILanguage.GetGUIText("EmployeeTimeClockWindow", "ClockInTimeLisViewColumn"), TextAlignment.Center, "ClockInTime", TextAlignment.Center, null);
            gridView.Columns.Add(gridViewColumn);
            
            recentEntriesListView.View = gridView;
        }

        /// <summary>
        /// Falls back to the No_Photo_ID resource image in three cases: no selected user, a user
        /// without PictureFK, or a PictureFK that FindById does not resolve.
        /// </summary>
        private void LoadIdPhotoImage()
        {
            if(User != null)
            {
                if (User.PictureFK != null)
                {
                    Picture picture = _pictureManager.FindById(User.PictureFK.Value);
                    if (picture != null)
                    {
                        idPhotoImage.Source = Util.GetImageFromBinary(picture.Photo);
                    }
                    else
                    {
                        idPhotoImage.Source = ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/No_Photo_ID.png");
                    }
                }
                else
                {
                    idPhotoImage.Source = ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/No_Photo_ID.png");
                }
            }
            else
            {
                idPhotoImage.Source = ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/No_Photo_ID.png");
            }
        }

        private void ViewEntriesButton_Click(object sender, RoutedEventArgs e)
        {
            // Without a selected employee the click does nothing.
            if(User != null)
            {
                UIManager.UIManager.ShowEmployeeViewTimeEntriesWindow(User);
            }
        }

        private void ClockInButton_Click(object sender, RoutedEventArgs e)
        {
            // The manager returns an error code instead of throwing. The entry is reloaded
            // whatever the outcome, so the buttons follow the stored punches.
            ShowErrorMessage(_timeClockEntryManager.EmployeeClockIn(User));
            LoadRecentEntriesListView();
        }

        private void LunchInButton_Click(object sender, RoutedEventArgs e)
        {
            ShowErrorMessage(_timeClockEntryManager.EmployeeLunchIn(User));
            LoadRecentEntriesListView();
        }

        private void ClockOutButton_Click(object sender, RoutedEventArgs e)
        {
            // Clock-out is the only punch that also passes the current user context's division.
            ShowErrorMessage(_timeClockEntryManager.EmployeeClockOut(User, Client.UIManager.UIManager.CurrentUserContext.CurrentDivision));
            LoadRecentEntriesListView();
        }

        private void LunchOutButton_Click(object sender, RoutedEventArgs e)
        {
            ShowErrorMessage(_timeClockEntryManager.EmployeeLunchOut(User));
            LoadRecentEntriesListView();
        }

        private void ShowErrorMessage(Lorrania.BusinessObjects.Enums.TimeClockDictionary.TimeClockEntryError errorType)
        {
            // NoError shows nothing.
            if (errorType == Lorrania.BusinessObjects.Enums.TimeClockDictionary.TimeClockEntryError.NoError)
                return;

            // The message is looked up by indexer, so every error value other than NoError needs
            // an entry in TimeClockEntryErrorList.
            string message = TimeClockEntryErrorDictionary.TimeClockEntryErrorList[errorType];
            Client.UIManager.UIManager.ShowWarningMessageBox(message);
        }

        #endregion

        #region Event Handlers
        private void EmployeeSearchTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Skips text written by the code itself, as in LoadControlsDataForCreateNew.
            if (IsProcessing)
                return;

            if (employeeSearchTextBox.Text == string.Empty)
                _userList = CachedData.UserFromCurrentDivisionList.Where(u => u.ShowInTimeKeeper == true).ToList();
            else
                _userList = CachedData.UserFromCurrentDivisionList.Where(u => u.ShowInTimeKeeper == true && u.FullName.Contains(employeeSearchTextBox.Text)).ToList();
            // Clearing the selection before reloading leaves every punch button disabled and shows
            // the placeholder photo, because LoadRecentEntriesListView and LoadIdPhotoImage both
            // treat a null User as no selection.
            User = null;
            LoadMainListControlData();
            LoadRecentEntriesListView();
            LoadIdPhotoImage();
        }
        #endregion
    }
}
