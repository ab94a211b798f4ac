/*
 * Ribbon button whose drop-down click opens the maintenance schedule request list window through
 * UIManager; the control keeps no state of its own.
 */
namespace Lorrania.PreventiveMaintenance.Controls.Buttons
{
    public partial class MaintenanceScheduleRequestButton
    {
        #region "Constructor"

        public MaintenanceScheduleRequestButton()
        {
            InitializeComponent();
        }

        #endregion

        #region "Methods"

        private void MaintenanceScheduleRequestButtonDropDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            UIManager.UIManager.ShowMaintenanceScheduleRequestListWindow();
        }

        #endregion
    }
}
