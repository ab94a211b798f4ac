/*
 * A button control whose drop-down click handler opens the catalog category maintenance window
 * through UIManager; it holds no state.
 */
using Lorrania.Controls;
using System.Windows;

namespace Lorrania.Maintenance.Controls.Buttons
{
    public partial class CatalogCategoryButton : LorraniaUserControl
    {
        public CatalogCategoryButton()
        {
            InitializeComponent();
        }

        private void CatalogCategoryButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowCatalogCategoryMaintenanceWindow();
        }
    }
}
