/*
 * Ribbon button whose drop-down click opens the preventive maintenance window through UIManager;
 * the control keeps no state of its own.
 */
namespace Lorrania.PreventiveMaintenance.Controls.Buttons
{
    public partial class PreventiveMaintenanceButton
    {
        #region "Constructor"

        public PreventiveMaintenanceButton()
        {
            InitializeComponent();
        }

        #endregion

        #region "Methods"

        private void PreventiveMaintenanceButtonDropDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            UIManager.UIManager.ShowPreventiveMaintenanceWindow();
        }

        #endregion
    }
}
