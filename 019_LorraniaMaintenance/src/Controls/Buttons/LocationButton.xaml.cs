/*
 * Ribbon drop-down that opens location maintenance. Clicking it shows the location maintenance
 * window through UIManager. The footer image button in its XAML raises the LocationMaintenance
 * ribbon command, with the drop-down as target.
 */
using System.Windows;
using Lorrania.Controls;
using Lorrania.Maintenance.UIManager;

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for LocationButton.xaml
    /// </summary>
    public partial class LocationButton : LorraniaUserControl
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        public LocationButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event handler when mouse clicks on the location button (part of dropdown)
        /// </summary>
        /// <param name="sender">The object that fires the event</param>
        /// <param name="e">Parameters of the event</param>
        private void LocationButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The name is qualified twice because a bare UIManager here resolves to the
            // Lorrania.Maintenance.UIManager namespace, not the class.
            UIManager.UIManager.ShowLocationMaintenanceWindow();
        }
    }
}
