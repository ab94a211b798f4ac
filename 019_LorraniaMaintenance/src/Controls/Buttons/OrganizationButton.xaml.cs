/*
 * Code-behind for a button control; clicking its drop-down opens the organization maintenance
 * window through the static UIManager helper.
 */
using Lorrania.Controls;
using Lorrania.Maintenance.UIManager;
using System.Windows;

namespace Lorrania.Maintenance.Controls.Buttons
{
    public partial class OrganizationButton : LorraniaUserControl
    {
        public OrganizationButton()
        {
            InitializeComponent();
        }

        private void OrganizationButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowOrganizationMaintenanceWindow();
        }
    }
}
