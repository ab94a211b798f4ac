/*
 * Opens the machine type maintenance window when this button's drop-down is clicked, passing no
 * data to it.
 */
namespace Lorrania.PreventiveMaintenance.Controls.Buttons
{
    public partial class MachineTypeButton
    {
        #region "Constructor"

        public MachineTypeButton()
        {
            // Builds the button's declared visual content, which must exist before any click can
            // reach the handler below.
            InitializeComponent();
        }

        #endregion

        #region "Methods"

        private void MachineTypeButtonDropDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            UIManager.UIManager.ShowMachineTypeMaintenanceWindow();
        }

        #endregion
    }
}
