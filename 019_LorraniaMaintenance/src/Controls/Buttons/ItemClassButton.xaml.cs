/*
 * Code-behind for a button control whose drop-down click opens the item class maintenance window
 * through the static UIManager.
 */
using Lorrania.Controls;
using Lorrania.Maintenance.UIManager;
using System.Windows;

namespace Lorrania.Maintenance.Controls.Buttons
{
    public partial class ItemClassButton : LorraniaUserControl
    {
        public ItemClassButton()
        {
            InitializeComponent();
        }

        private void ItemClassButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowItemClassMaintenanceWindow();
        }
    }
}
