/*
 * Code-behind for a control whose drop-down button click hands off to the static UI manager to
 * show the schedule maintenance window.
 */
using System.Windows.Controls;

namespace Lorrania.WorkOrders.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for ScheduleMaintenanceButton
    /// </summary>
    public partial class ScheduleMaintenanceButton : Lorrania.Controls.LorraniaUserControl
    {
        public ScheduleMaintenanceButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sender and event arguments are ignored, so every click does the same thing.
        /// </summary>
        private void ButtonDropDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Lorrania.WorkOrders.UIManager.UIManager.ShowScheduleMaintenanceWindow();
        }
    }
}
