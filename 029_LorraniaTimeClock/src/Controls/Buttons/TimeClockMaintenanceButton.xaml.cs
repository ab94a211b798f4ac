/*
 * Stateless button code-behind whose click handler just calls
 * UIManager.UIManager.ShowTimeClockMaintenanceWindow.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.TimeClock.UIManager;

namespace Lorrania.TimeClock.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for TimeClockMaintenanceButton.xaml
    /// </summary>
    public partial class TimeClockMaintenanceButton : Lorrania.Controls.LorraniaUserControl
    {
        public TimeClockMaintenanceButton()
        {
            // Loads the content declared in the paired XAML file, so it must run before any named
            // element is touched.
            InitializeComponent();
        }

        private void timeClockMaintenanceButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowTimeClockMaintenanceWindow();
        }
    }
}
