/*
 * A button control whose drop-down click handler opens the project maintenance window through
 * UIManager; it holds no state.
 */
using Lorrania.Controls;
using System.Windows;

namespace Lorrania.Maintenance.Controls.Buttons
{
    public partial class ProjectMaintenanceButton : LorraniaUserControl
    {
        public ProjectMaintenanceButton()
        {
            InitializeComponent();
        }

        private void ProjectMaintenanceButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowProjectMaintenanceWindow();
        }
    }
}
