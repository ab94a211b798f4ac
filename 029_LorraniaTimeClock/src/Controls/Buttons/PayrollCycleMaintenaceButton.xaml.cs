/*
 * Button control that opens the payroll cycle maintenance window through the static UIManager
 * class when clicked, keeping no state.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;
using Lorrania.TimeClock.UIManager;

namespace Lorrania.TimeClock.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for PayrollCycleMaintenanceButton.xaml
    /// </summary>
    public partial class PayrollCycleMaintenaceButton : LorraniaUserControl
    {
        public PayrollCycleMaintenaceButton()
        {
            InitializeComponent();
        }

        private void PayrollCycleButton_Click(object sender, RoutedEventArgs e)
        {
            // Navigation stays in UIManager, so this control holds no reference to the window it
            // opens.
            UIManager.UIManager.ShowPayrollCycleMaintenanceWindow();
        }
    }
}
