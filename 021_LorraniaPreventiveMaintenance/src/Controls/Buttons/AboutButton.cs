/*
 * Handles the About button's drop-down click by opening the shared about dialog, passing it a
 * fixed version number and the maintenance license customer.
 */
using Lorrania.Client.Util;
using Lorrania.PreventiveMaintenance.Controls.Buttons;

namespace Lorrania.PreventiveMaintenance.Controls.Buttons
{
    public partial class AboutButton
    {
        #region "Constructor"

        public AboutButton()
        {
            InitializeComponent();
        }

        #endregion

        #region "Methods"

        private void AboutButtonDropDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The version text comes from the double 2011.1018, so its decimal separator follows
            // the current culture.
            Lorrania.Client.UIManager.UIManager.ShowAboutDialog(false, 2011.1018.ToString(), LicenseMaintenance.LIC_CUSTOMER);
        }

        #endregion
    }
}
