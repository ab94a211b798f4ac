/*
 * Ribbon drop-down for department maintenance. Clicking it makes UIManager show the department
 * maintenance window. Its XAML footer button raises the DepartmentMaintenance ribbon command,
 * aimed at the same drop-down.
 */
using System.Windows;
using Lorrania.Controls;
using Lorrania.Maintenance.UIManager;

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for DepartmentButton.xaml
    /// </summary>
    public partial class DepartmentButton : LorraniaUserControl
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        public DepartmentButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event handler when mouse clicks on the department button (part of dropdown)
        /// </summary>
        /// <param name="sender">The object that fires the event</param>
        /// <param name="e">Parameters of the event</param>
        private void DepartmentButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowDepartmentMaintenanceWindow();
        }
    }
}
