/*
 * A button control whose drop-down click handler opens the operation maintenance window through
 * UIManager; it holds no state.
 */
using Lorrania.Controls;
using System.Windows;

namespace Lorrania.Maintenance.Controls.Buttons
{
    public partial class OperationButton : LorraniaUserControl
    {
        public OperationButton()
        {
            InitializeComponent();
        }

        private void OperationButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowOperationMaintenanceWindow();
        }
    }
}
