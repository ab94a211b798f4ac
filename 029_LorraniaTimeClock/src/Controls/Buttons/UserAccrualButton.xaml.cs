/*
 * A button control whose click handler opens the user accrual maintenance window through
 * UIManager.
 */
using System.Windows;
using Lorrania.Controls;
using Lorrania.TimeClock.UIManager;

namespace Lorrania.TimeClock.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for UserAccrualButton.xaml
    /// </summary>
    public partial class UserAccrualButton : LorraniaUserControl
    {
        public UserAccrualButton()
        {
            InitializeComponent();
        }

        private void UserAccrualButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The doubled name picks out the UIManager class rather than the namespace of the same
            // name.
            UIManager.UIManager.ShowUserAccrualMaintenanceWindow();
        }
    }
}
