/*
 * Ribbon drop-down for rejection type maintenance. Its click handler asks UIManager to open the
 * rejection type maintenance window. The footer image button in the XAML raises the
 * RejectionTypeMaintenance ribbon command, aimed at this drop-down.
 */
using System.Windows;
using Lorrania.Controls;
using Lorrania.Maintenance.UIManager;

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for RejectionTypeButton.xaml
    /// </summary>
    public partial class RejectionTypeButton : LorraniaUserControl
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        public RejectionTypeButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event handler when mouse clicks on the rejectiontype button (part of dropdown)
        /// </summary>
        /// <param name="sender">The object that fires the event</param>
        /// <param name="e">Parameters of the event</param>
        private void RejectionTypeButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowRejectionTypeMaintenanceWindow();
        }
    }
}
