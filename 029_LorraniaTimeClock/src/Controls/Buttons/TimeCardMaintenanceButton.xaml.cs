/*
 * Code-behind for a stateless button control whose click handler only forwards to a static
 * UIManager method.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.TimeClock.UIManager;

namespace Lorrania.TimeClock.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for TimeCardMaintenanceButton.xaml
    /// </summary>
    public partial class TimeCardMaintenanceButton : Lorrania.Controls.LorraniaUserControl
    {
        public TimeCardMaintenanceButton()
        {
            InitializeComponent();
        }

        private void timeCardButton_Click(object sender, RoutedEventArgs e)
        {
            // Written as UIManager.UIManager because a bare UIManager here resolves to the
            // namespace.
            UIManager.UIManager.ShowTimeCardMaintenanceWindow();
        }
    }
}
