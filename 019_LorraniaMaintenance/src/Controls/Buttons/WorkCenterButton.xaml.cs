/*
 * User control whose drop-down click opens the work center maintenance window through UIManager;
 * compiler warning 1591 for missing XML docs is silenced.
 */
#pragma warning disable 1591

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// WorkCenterButton.xaml 的型別後置程式碼。
    /// </summary>
    public partial class WorkCenterButton : Lorrania.Controls.LorraniaUserControl
    {
        public WorkCenterButton()
        {
            // Loads the paired XAML markup, which must happen before the control is shown.
            this.InitializeComponent();
        }

        private void WorkCenterButtonDropDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            UIManager.UIManager.ShowWorkCenterMaintenanceWindow();
        }
    }
}
