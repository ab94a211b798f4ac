/*
 * A button control whose click handler opens the time clock entry type maintenance window through
 * UIManager.
 */
using System.Windows;
using Lorrania.Controls;
using Lorrania.TimeClock.UIManager;

namespace Lorrania.TimeClock.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for TimeClockEntryTypeButton.xaml
    /// </summary>
    public partial class TimeClockEntryTypeButton : LorraniaUserControl
    {
        public TimeClockEntryTypeButton()
        {
            // InitializeComponent loads the XAML and must run before any of its named elements are
            // used.
            InitializeComponent();
        }

        private void TimeClockEntryTypeButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowTimeClockEntryTypeMaintenanceWindow();
        }
    }
}
