/*
 * Code-behind for a button control; clicking its drop-down opens the operation formula maintenance
 * window through the static UIManager helper.
 */
using Lorrania.Controls;
using Lorrania.Maintenance.UIManager;
using System.Windows;

namespace Lorrania.Maintenance.Controls.Buttons
{
    public partial class OperationFormulaButton : LorraniaUserControl
    {
        public OperationFormulaButton()
        {
            InitializeComponent();
        }

        private void OperationFormulaButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowOperationFormulaMaintenanceWindow();
        }
    }
}
