/*
 * Ribbon drop-down for general ledger account maintenance. Its click handler asks UIManager to
 * show that maintenance window. The footer image button in the XAML raises the
 * GeneralLedgerAccountMaintenance ribbon command, aimed at this drop-down.
 */
using System.Windows;
using Lorrania.Controls;
using Lorrania.Maintenance.UIManager;

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for GeneralLedgerAccountButton.xaml
    /// </summary>
    public partial class GeneralLedgerAccountButton : LorraniaUserControl
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        public GeneralLedgerAccountButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event handler when mouse clicks on the generalledgeraccount button (part of dropdown)
        /// </summary>
        /// <param name="sender">The object that fires the event</param>
        /// <param name="e">Parameters of the event</param>
        private void GeneralLedgerAccountButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowGeneralLedgerAccountMaintenanceWindow();
        }
    }
}
