/*
 * Ribbon drop-down for calendar maintenance. Its click handler asks UIManager to show the calendar
 * maintenance window. The footer button raises the CalendarMaintenance command against the
 * drop-down named CalendarButtonDropDown, with a capital C that the binding must match.
 */
using System.Windows;
using Lorrania.Controls;
using Lorrania.Maintenance.UIManager;

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for CalendarButton.xaml
    /// </summary>
    public partial class CalendarButton : LorraniaUserControl
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        public CalendarButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event handler when mouse clicks on the calendar button (part of dropdown)
        /// </summary>
        /// <param name="sender">The object that fires the event</param>
        /// <param name="e">Parameters of the event</param>
        private void CalendarButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowCalendarMaintenanceWindow();
        }
    }
}
