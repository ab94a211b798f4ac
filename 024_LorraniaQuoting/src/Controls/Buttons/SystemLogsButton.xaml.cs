/*
 * A button control whose drop-down click opens the system logs window through UIManager.
 */
namespace Lorrania.Quoting.Controls.Buttons
{
    using System.Windows;
    using Lorrania.Client.UIManager;
    using Lorrania.Controls;

    /// <summary>
    /// Interaction logic for SystemLogsButton.xaml
    /// </summary>
    public partial class SystemLogsButton : LorraniaUserControl
    {
        public SystemLogsButton()
        {
            this.InitializeComponent();
        }

        private void SystemLogsButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The sender and event arguments are ignored, so every click opens the logs window the
            // same way.
            UIManager.ShowSystemLogsWindow();
        }
    }
}
