/*
 * A button control whose drop-down click handler opens the machine setup maintenance window
 * through UIManager; it holds no state.
 */
using Lorrania.Controls;
using System.Windows;

namespace Lorrania.Maintenance.Controls.Buttons
{
    public partial class MachineSetupButton : LorraniaUserControl
    {
        public MachineSetupButton()
        {
            InitializeComponent();
        }

        private void MachineSetupButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowMachineSetupMaintenanceWindow();
        }
    }
}
