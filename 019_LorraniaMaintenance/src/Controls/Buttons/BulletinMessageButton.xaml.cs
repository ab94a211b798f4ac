/*
 * Code-behind for a button whose drop-down click opens the bulletin message maintenance window.
 */
using System.Windows;

using Lorrania.Maintenance.UIManager;

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for BulletinMessageButton.xaml
    /// </summary>
    public partial class BulletinMessageButton
    {
        public BulletinMessageButton()
        {
            this.InitializeComponent();
        }

        private void BulletinMessageButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Plain UIManager names the namespace here, so the class needs the UIManager.UIManager
            // form.
            UIManager.UIManager.ShowBulletinMessageMaintenanceWindow();
        }
    }
}
