/*
 * Ribbon button whose drop-down click opens the machine category maintenance window through
 * UIManager; the control keeps no state of its own.
 */
namespace Lorrania.PreventiveMaintenance.Controls.Buttons
{
    public partial class MachineCategoryButton
    {
        #region "Constructor"

        public MachineCategoryButton()
        {
            InitializeComponent();
        }

        #endregion

        #region "Methods"

        private void MachineCategoryButtonDropDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            UIManager.UIManager.ShowMachineCategoryMaintenanceWindow();
        }

        #endregion
    }
}
