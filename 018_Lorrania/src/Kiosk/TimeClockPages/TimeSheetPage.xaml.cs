/*
 * A kiosk page that shows a logged-in user's time cards and the timesheet for one card. The user's
 * current card is fetched in the constructor. When the page loads, both lists are filled and that
 * card is selected. Selecting another card replaces the current card and reloads the timesheet.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Client.Util;
using Lorrania.Services.TimeClock.Service;
using Lorrania.Controls;
using Lorrania.Client;

namespace Lorrania.Kiosk.TimeClockPages
{
    /// <summary>
    /// Interaction logic for TimeSheetPage.xaml
    /// </summary>
    public partial class TimeSheetPage : LorraniaPage
    {
        /// <summary>
        /// The manager comes from the field initializer, so it is set before the constructor body
        /// uses it.
        /// </summary>
        private ITimeCardManager _timeCardManager = ManagerFactory.GetInstance().GetManager<ITimeCardManager>();
        private User _loggedUser;
        private TimeCard _currentTimeCard;

        public TimeSheetPage(User loggedUser)
        {
            InitializeComponent();

            this._loggedUser = loggedUser;
            this._currentTimeCard = _timeCardManager.GetEmployeeCurrentTimeCard(_loggedUser);
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            KioskUtil.LoadTimeCardListView(this.TimeCardListView, this._loggedUser.Id);

            KioskUtil.LoadTimeSheetListView(this.TimesheetListView, this._currentTimeCard);

            // Selecting the current card can raise TimeCardListView_SelectionChanged, which
            // reloads the timesheet for the selected card.
            this.TimeCardListView.SelectedItem = this._currentTimeCard;
        }

        private void menuButton_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void menuButton_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void TimeCardListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The as cast gives null when the selection is cleared or is not a TimeCard, and that
            // null is passed to the timesheet loader.
            _currentTimeCard = TimeCardListView.SelectedItem as TimeCard;
            KioskUtil.LoadTimeSheetListView(this.TimesheetListView, this._currentTimeCard);
        }
    }
}
