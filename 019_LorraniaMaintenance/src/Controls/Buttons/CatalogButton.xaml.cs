/*
 * A button control whose drop-down click handler opens the catalog maintenance window through
 * UIManager; it holds no state.
 */
using Lorrania.Controls;
using System.Windows;

namespace Lorrania.Maintenance.Controls.Buttons
{
    public partial class CatalogButton : LorraniaUserControl
    {
        public CatalogButton()
        {
            InitializeComponent();
        }

        private void CatalogButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowCatalogMaintenanceWindow();
        }
    }
}
