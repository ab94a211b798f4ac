/*
 * A WPF user control whose click handler opens the report maintenance window through the shared
 * UIManager, and keeps no state between clicks.
 */
using System.Windows.Controls;
using System.Windows;
using Lorrania.Client.Setup;
using Lorrania.Controls;

namespace Lorrania.Maintenance.Controls.Buttons
{
    public partial class ReportButton : LorraniaUserControl
    {
        #region -- Constructors --

        public ReportButton()
        {
            this.InitializeComponent();
        }

        #endregion

        #region -- Methods --

        #region -- Events --

        private void ReportButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Sender and arguments go unused, so each click makes the same call.
            UIManager.UIManager.ShowReportMaintenanceWindow();
        }

        #endregion
        #endregion
    }
}
