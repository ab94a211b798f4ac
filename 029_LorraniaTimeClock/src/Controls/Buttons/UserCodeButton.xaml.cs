using System.Windows.Controls;
using System.Windows;

using Lorrania.Client;
using Lorrania.Controls;
using Lorrania.TimeClock.UIManager;

namespace Lorrania.TimeClock.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for UserCodeButton.xaml
    /// </summary>
    public partial class UserCodeButton : LorraniaUserControl
    {
        public UserCodeButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the Click event of the UserCodeButtonDropDown control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void UserCodeButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowUserCodeMaintenanceWindow();
        }
    }
}
