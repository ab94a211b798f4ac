/*
 * Button control whose click asks the static UIManager to show the activity log report maintenance
 * window.
 */
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfRibbon;
using Lorrania.Controls;

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for ActivityLogReportButton.xaml
    /// </summary>
    public partial class ActivityLogReportButton : LorraniaUserControl
    {
        public ActivityLogReportButton()
        {
            // Loads the control's XAML content; it must run before anything defined in that markup
            // is used.
            InitializeComponent();
        }

        private void ActivityLogButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Sender and event arguments are ignored, so every click makes this same call.
            Lorrania.Maintenance.UIManager.UIManager.ShowActivityLogReportMaintenanceWindow();
        }
    }
}
