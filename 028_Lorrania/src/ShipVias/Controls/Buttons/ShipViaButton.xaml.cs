/*
 * Wraps a drop-down button whose click opens the ship-via maintenance window through the UI
 * manager; the control keeps no state of its own.
 */
using Lorrania.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.ShipVias.Controls.Buttons
{
    public partial class ShipViaButton : LorraniaUserControl
    {
        public ShipViaButton()
        {
            InitializeComponent();
        }

        private void ShipViaButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowShipViaMaintenanceWindow();
        }
    }
}
