/*
 * Code-behind for the home screen; clicking the work center label opens the work center
 * maintenance window, and the create schedule label has an empty handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;

namespace Lorrania.PreventiveMaintenance
{
    /// <summary>
    /// Interaction logic for HomeScreen.xaml
    /// </summary>
    public partial class HomeScreen : LorraniaWindowUserControl
    {
        public HomeScreen()
        {
            InitializeComponent();
        }

        private void WorkCenterLabel_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // This uses the Maintenance module's UIManager, not the client one used elsewhere.
            Maintenance.UIManager.UIManager.ShowWorkCenterMaintenanceWindow();
        }

        private void CreateScheduleLabel_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
