/*
 * A WPF user control whose click handler opens the customer group maintenance window through the
 * shared UIManager, and holds no state of its own.
 */
using System.Windows.Controls;
using System.Windows;
using Lorrania.Client.Setup;
using Lorrania.Controls;

namespace Lorrania.Maintenance.Controls.Buttons
{
    public partial class CustomerGroupButton : LorraniaUserControl
    {
        #region -- Constructors --

        public CustomerGroupButton()
        {
            this.InitializeComponent();
        }

        #endregion

        #region -- Methods --

        #region -- Events --

        private void CustomerGroupButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The handler ignores its sender and event arguments, so every click opens the same
            // window.
            UIManager.UIManager.ShowCustomerGroupMaintenanceWindow();
        }
        #endregion

        #endregion
    }
}
