/*
 * WPF user control with no state of its own; its click handler passes control to a static
 * UIManager method that opens the maintenance schedule window.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;
using Lorrania.PreventiveMaintenance.UIManager;

namespace Lorrania.PreventiveMaintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for MaintenanceScheduleButton.xaml
    /// </summary>
    public partial class MaintenanceScheduleButton : LorraniaUserControl
    {
        public MaintenanceScheduleButton()
        {
            InitializeComponent();        
        }

        private void MaintenanceScheduleButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The doubled UIManager qualification picks the class out of the namespace that has
            // the same name.
            UIManager.UIManager.ShowMaintenanceScheduleMaintenanceWindow();     
        }
    }
}
