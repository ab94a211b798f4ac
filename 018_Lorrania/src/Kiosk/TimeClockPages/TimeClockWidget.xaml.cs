/*
 * Shows the current user's time-clock state and enables only the punch buttons that fit that
 * state. On load, SetData reads the user's most recent regular-hours entry and, when a clock-in
 * would be next, the current timecard. From these it sets the buttons, the error label and the
 * time labels. The shared punch handler picks the manager call by comparing the sender with the
 * four buttons, shows any returned error, and then reruns SetData so the screen matches the stored
 * entry.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using static Lorrania.BusinessObjects.Enums.TimeClockDictionary;
using Lorrania.Services.TimeClock.Service;
using Lorrania.Services;

namespace Lorrania.Kiosk.TimeClockPages
{
    /// <summary>
    /// Interaction logic for TimeClockWidget.xaml
    /// </summary>
    public partial class TimeClockWidget : UserControl
    {
        /// <summary>
        /// Both managers are resolved when the control is constructed, so ManagerFactory must be
        /// ready before the control is created.
        /// </summary>
        private ITimeClockEntryManager _timeclockEntryManager = ManagerFactory.GetInstance().GetManager<ITimeClockEntryManager>();
        private ITimeCardManager _timecardManager = ManagerFactory.GetInstance().GetManager<ITimeCardManager>();
        public TimeClockWidget ()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Data is loaded only at run time, because the designer has no current user or
            // services.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                SetData();
            }
        }

        private void SetData()
        {
            // The labels are cleared first so old times do not linger after a refresh; after a
            // clock-out they stay empty because the fill step below is skipped.
            ClockInLabel.Text = "";
            LunchOutLabel.Text = "";
            LunchInLabel.Text = "";
            ClockOutLabel.Text = "";

            var DayClockInfo = _timeclockEntryManager.GetRecentRegularHoursEntryByUserId(Lorrania.Client.UIManager.UIManager.CurrentUserContext.CurrentUser.Id);

            // With no entry, clock-in is enabled only if the user has a current timecard;
            // otherwise every button is disabled and "No Time Sheet" is shown.
            if (DayClockInfo == null)
            {
                var timecard = _timecardManager.GetEmployeeCurrentTimeCard(Lorrania.Client.UIManager.UIManager.CurrentUserContext.CurrentUser);
                if (timecard != null)
                {
                    SetButtonState(true, false, false, false, null);
                }
                else
                {
                    SetButtonState(false, false, false, false, "No Time Sheet");
                }
            }
            else
            {
                // A new clock-in is offered when the latest entry was never clocked in or is
                // already closed. For example, ClockIn 08:00 with ClockOut 17:00 gives true.
                var showClockIn = !DayClockInfo.ClockIn.HasValue || (DayClockInfo.ClockIn.HasValue && DayClockInfo.ClockOut.HasValue);

                if (showClockIn)
                {
                    var timecard = _timecardManager.GetEmployeeCurrentTimeCard(Lorrania.Client.UIManager.UIManager.CurrentUserContext.CurrentUser);
                    if (timecard != null)
                    {
                        SetButtonState(true, false, false, false, null);
                    }
                    else
                    {
                        SetButtonState(false, false, false, false, "No Time Sheet");
                    }
                }
                else
                {
                    // In this branch, the entry has a clock-in and no clock-out. With no lunch
                    // yet, LunchOut and ClockOut are enabled. After lunch out, only LunchIn is
                    // enabled. After lunch in, only ClockOut is enabled.
                    var showLunchOut = DayClockInfo.LunchOut == null && DayClockInfo.ClockOut == null;
                    var showLunchIn = DayClockInfo.LunchOut != null && DayClockInfo.LunchIn == null && DayClockInfo.ClockOut == null;
                    var showClockOut = DayClockInfo.LunchOut == null || (DayClockInfo.LunchOut != null && DayClockInfo.LunchIn != null);

                    SetButtonState(false, showLunchOut, showLunchIn, showClockOut, null);
                }
                

                // Times are shown only for an open entry, converted with ToLocalTime and formatted
                // as the full day name with 24-hour time, such as "Monday 08:05".
                if (DayClockInfo.ClockOut == null) //only display if the person is not clocked out
                {
                    //display the info
                    if (DayClockInfo.ClockIn != null)
                    {
                        ClockInLabel.Text = DayClockInfo.ClockIn.Value.ToLocalTime().ToString("dddd HH:mm");
                    }
                    if (DayClockInfo.LunchOut != null)
                    {
                        LunchOutLabel.Text = DayClockInfo.LunchOut.Value.ToLocalTime().ToString("dddd HH:mm");
                    }
                    if (DayClockInfo.LunchIn != null)
                    {
                        LunchInLabel.Text = DayClockInfo.LunchIn.Value.ToLocalTime().ToString("dddd HH:mm");
                    }
                }
            }
        }

        private void SetButtonState(bool clockIn, bool lunchOut, bool lunchIn, bool clockOut, string errorMessage)
        {
            ClockInButton.IsEnabled = clockIn;
            LunchOutButton.IsEnabled = lunchOut;
            LunchInButton.IsEnabled = lunchIn;
            ClockOutButton.IsEnabled = clockOut;
            ErrorLabel.Text = errorMessage;
            // Hidden, unlike Collapsed, keeps the label's layout space, so the buttons do not
            // shift when an error appears.
            ErrorLabel.Visibility = (errorMessage == null) ? Visibility.Hidden : Visibility.Visible;
        }


        private void ClockInButton_Click(object sender, RoutedEventArgs e)
        {
            // The handler expects its sender to be a Button and resets its opacity to fully
            // visible.
            Button btn = sender as Button;
            btn.Opacity = 1;
            // Defaulting to NoErrors means a sender that matches none of the buttons makes no call
            // and shows no message.
            TimeClockEntryError timeClockError = TimeClockEntryError.NoErrors;
            if (sender.Equals(ClockInButton)) timeClockError = _timeclockEntryManager.EmployeeClockIn(Lorrania.Client.UIManager.UIManager.CurrentUserContext.CurrentUser);
            else if (sender.Equals(LunchOutButton)) timeClockError = _timeclockEntryManager.EmployeeLunchOut(Lorrania.Client.UIManager.UIManager.CurrentUserContext.CurrentUser);
            else if (sender.Equals(LunchInButton)) timeClockError = _timeclockEntryManager.EmployeeLunchIn(Lorrania.Client.UIManager.UIManager.CurrentUserContext.CurrentUser);
            else if (sender.Equals(ClockOutButton)) timeClockError = _timeclockEntryManager.EmployeeClockOut(Lorrania.Client.UIManager.UIManager.CurrentUserContext.CurrentUser, Lorrania.Client.UIManager.UIManager.CurrentUserContext.CurrentDivision);

            if (timeClockError != TimeClockEntryError.NoErrors)
            {
                TimeClockEntryErrorHandler.ShowErrorMessage(timeClockError);
            }
            // The screen refreshes after every punch, whether it succeeded or not, so the buttons
            // reflect the stored state.
            SetData();
        }

        private void TimeSheetButton_Click(object sender, RoutedEventArgs e)
        {
            // Navigation goes through the Kiosk UIManager, not the Client UIManager used for the
            // current user elsewhere in this class.
            Lorrania.Kiosk.UIManager.UIManager.NavigateTimeSheetPage();
        }
    }
}
