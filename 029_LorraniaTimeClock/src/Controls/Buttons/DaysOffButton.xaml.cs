/*
 * Button control that, when clicked, asks the time-clock UIManager to open the days-off
 * maintenance window; it keeps no state.
 */
using System.Windows;
using Lorrania.Controls;

namespace Lorrania.TimeClock.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for DaysOffButton.xaml
    /// </summary>
    public partial class DaysOffButton : LorraniaUserControl
    {
        public DaysOffButton()
        {
            InitializeComponent();
        }

        private void DaysOffButton_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowDaysOffMaintenanceWindow();
        }
    }
}
