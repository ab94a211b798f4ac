/*
 * Shows the signed-in user's photo, name, department and current time card, and enables the
 * clock-in, lunch-out, lunch-in and clock-out buttons from the user's most recent regular-hours
 * entry. The constructor gets the managers from the manager factory. On load, the widget fetches
 * the current time card and builds the display. Each button click records a punch through the time
 * clock entry manager and then recomputes the button states.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.Client.StartupScreen
{
    /// <summary>
    /// Interaction logic for TimeClockWidget.xaml
    /// </summary>
    public partial class TimeClockWidget : Lorrania.Client.Controls.LorraniaWidgetUserControl
    {
        private IUserManager _userManager;
        private IPictureManager _pictureManager;
        private ITimeCardManager _timeCardManager;
        private ITimeClockEntryManager _timeClockEntryManager;
        private Picture _picture;
        /// <summary>
        /// Set once on load and never refetched. While it is null, every button stays disabled.
        /// </summary>
        private TimeCard _currentUserTimeCard;
        /// <summary>
        /// The field initializer runs when the widget is created, so this holds whichever user was
        /// current at that moment.
        /// </summary>
        private Lorrania.BusinessObjects.User _user = UIManager.UIManager.CurrentUserContext.CurrentUser;

        public TimeClockWidget()
        {
            InitializeComponent();

            _pictureManager = ManagerFactory.GetInstance().GetManager<IPictureManager>();
            _userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
            _timeCardManager = ManagerFactory.GetInstance().GetManager<ITimeCardManager>();
            _timeClockEntryManager = ManagerFactory.GetInstance().GetManager<ITimeClockEntryManager>();
        }

        private void timeClockWidget_Loaded(object sender, RoutedEventArgs e)
        {
            // This must run before SetupGUI, because SetButtonStatus reads the time card to decide
            // whether any button may be enabled.
            _currentUserTimeCard = _timeCardManager.GetEmployeeCurrentTimeCard(UserContext.CurrentUser);
            SetupGUI();
        }

        private void SetupGUI()
        {
            // The image is cleared both when the user has no picture key and when the key finds no
            // picture.
            if (_user != null && _user.PictureFK != null)
            {
                _picture = _pictureManager.FindById(_user.PictureFK.Value);
                if (_picture != null)
                {
                    userImage.Source = Util.Util.GetImageFromBinary(_picture.Photo);
                }
                else
                {
                    userImage.Source = null;
                }
            }
            else
            {
                userImage.Source = null;
            }

            NameLabel.Content = _user.FullName;
            DepartmentLabel.Content = _user.Department == null ? "" : _user.Department.Name;
            timecardLabel.Content = _currentUserTimeCard == null ? "N/A" : _currentUserTimeCard.StartEndDates;
            SetButtonStatus();
        }

        private void DisableAllButtons()
        {
            clockInButton.IsEnabled = false;
            lunchOutButton.IsEnabled = false;
            lunchInButton.IsEnabled = false;
            clockOutButton.IsEnabled = false;
        }

        /// <summary>
        /// Both early returns leave the four time labels unchanged, so they keep whatever an
        /// earlier call wrote.
        /// </summary>
        private void SetButtonStatus()
        {
            if (_currentUserTimeCard == null)
            {
                DisableAllButtons();
                return;
            }

            // If there is no entry yet, clock-in is the only action offered.
            TimeClockEntry recentEntry = _timeClockEntryManager.GetRecentRegularHoursEntryByUserId(this.UserContext.CurrentUser.Id);
            if (recentEntry == null)
            {
                DisableAllButtons();
                clockInButton.IsEnabled = true;
                return;
            }

            // The buttons start disabled so that only the ones chosen below end up enabled.
            DisableAllButtons();
            if (recentEntry.ClockIn == null)
            {
                clockInButton.IsEnabled = true;
            }
            else
            {
                // Given a clock-in but no lunch-out, the user may either go to lunch or clock out.
                if (recentEntry.LunchOut == null)
                {
                    lunchOutButton.IsEnabled = true;
                    clockOutButton.IsEnabled = true;
                }
                else
                {
                    lunchInButton.IsEnabled = true;
                }

                // The checks run in order and later ones override earlier ones. If clock-in,
                // lunch-out and lunch-in are all set, only clock-out stays enabled. Once clock-out
                // is set, only clock-in is enabled, whatever the lunch fields hold.
                if (recentEntry.LunchIn != null)
                {
                    DisableAllButtons();
                    clockOutButton.IsEnabled = true;
                }

                if (recentEntry.ClockOut != null)
                {
                    DisableAllButtons();
                    clockInButton.IsEnabled = true;
                }

            }

            // Each label shows the stamp as a short time, or blank when that punch is missing.
            clockInLabel.Content = recentEntry.ClockIn == null ? "" : recentEntry.ClockIn.Value.ToShortTimeString();
            lunchOutLabel.Content = recentEntry.LunchOut == null ? "" : recentEntry.LunchOut.Value.ToShortTimeString();
            lunchInLabel.Content = recentEntry.LunchIn == null ? "" : recentEntry.LunchIn.Value.ToShortTimeString();
            clockOutLabel.Content = recentEntry.ClockOut == null ? "" : recentEntry.ClockOut.Value.ToShortTimeString();
        }

        /// <summary>
        /// One handler serves all four buttons and tells them apart by the sender. The refresh
        /// afterwards reads a fresh entry but reuses the time card cached at load.
        /// </summary>
        private void timeClockButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender.Equals(clockInButton))
            {
                _timeClockEntryManager.EmployeeClockIn(UserContext.CurrentUser);
            }
            else if (sender.Equals(lunchOutButton))
            {
                _timeClockEntryManager.EmployeeLunchOut(UserContext.CurrentUser);
            }
            else if (sender.Equals(lunchInButton))
            {
                _timeClockEntryManager.EmployeeLunchIn(UserContext.CurrentUser);
            }
            else if (sender.Equals(clockOutButton))
            {
                // Clock-out is the only punch that also passes the current division.
                _timeClockEntryManager.EmployeeClockOut(UserContext.CurrentUser, UIManager.UIManager.CurrentUserContext.CurrentDivision);
            }

            SetButtonStatus();
        }
    }
}
