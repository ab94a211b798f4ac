/*
 * Ribbon drop-down for commodity maintenance. Clicking it makes UIManager show the commodity
 * maintenance window. Its XAML footer button raises the CommodityMaintenance ribbon command, aimed
 * at the same drop-down.
 */
using System.Windows;
using Lorrania.Controls;
using Lorrania.Maintenance.UIManager;

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for CommodityButton.xaml
    /// </summary>
    public partial class CommodityButton : LorraniaUserControl
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        public CommodityButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event handler when mouse clicks on the commodity button (part of dropdown)
        /// </summary>
        /// <param name="sender">The object that fires the event</param>
        /// <param name="e">Parameters of the event</param>
        private void CommodityButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowCommodityMaintenanceWindow();
        }
    }
}
