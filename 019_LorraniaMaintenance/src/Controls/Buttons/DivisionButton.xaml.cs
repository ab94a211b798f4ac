/*
 * A button control whose drop-down click handler opens the division maintenance window through
 * UIManager; it holds no state.
 */
using Lorrania.Controls;
using System.Windows;

namespace Lorrania.Maintenance.Controls.Buttons
{
    public partial class DivisionButton : LorraniaUserControl
    {
        public DivisionButton()
        {
            InitializeComponent();
        }

        private void DivisionButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowDivisionMaintenanceWindow();
        }
    }
}
