/*
 * A user control whose click handler hands off to the static UIManager to show the employee time
 * clock window.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.TimeClock.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for EmployeeTimeClockButton.xaml
    /// </summary>
    public partial class EmployeeTimeClockButton : Lorrania.Controls.LorraniaUserControl
    {
        public EmployeeTimeClockButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sender and event args go unused, so every click makes the same call.
        /// </summary>
        private void employeeTimeClockButton_Click(object sender, RoutedEventArgs e)
        {
            Lorrania.TimeClock.UIManager.UIManager.ShowEmployeeTimeClockWindow();
        }
    }
}
