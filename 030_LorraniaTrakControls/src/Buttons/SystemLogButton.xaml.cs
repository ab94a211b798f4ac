/*
 * A one-button control: the drop-down button declared in the markup sends its Click to a handler
 * that asks UIManager to show the system logs window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Lorrania.Client.UIManager;

namespace Lorrania.Trak.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for SystemLogButton.xaml
    /// </summary>
    public partial class SystemLogButton
    {

        public SystemLogButton()
        {
            InitializeComponent();
        }

        private void SystemLogButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.ShowSystemLogsWindow();
        }

    }
}
