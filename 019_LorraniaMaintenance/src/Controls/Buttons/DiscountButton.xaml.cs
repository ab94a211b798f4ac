/*
 * A button control whose drop-down click handler opens the discount maintenance window through
 * UIManager; it holds no state.
 */
using Lorrania.Controls;
using System.Windows;

namespace Lorrania.Maintenance.Controls.Buttons
{
    public partial class DiscountButton : LorraniaUserControl
    {
        public DiscountButton()
        {
            InitializeComponent();
        }

        private void DiscountButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowDiscountMaintenanceWindow();
        }
    }
}
