/*
 * User control whose drop-down click opens the report group maintenance window through UIManager;
 * compiler warning 1591 for missing XML docs is silenced.
 */
#pragma warning disable 1591

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// ReportGroupButton.xaml 的型別後置程式碼。
    /// </summary>
    public partial class ReportGroupButton : Lorrania.Controls.LorraniaUserControl
    {
        public ReportGroupButton()
        {
            // Loads the paired XAML markup, which must happen before the control is shown.
            this.InitializeComponent();
        }

        private void ReportGroupButtonDropDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            UIManager.UIManager.ShowReportGroupMaintenanceWindow();
        }
    }
}
