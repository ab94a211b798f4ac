/*
 * A user control whose click handler asks the maintenance UI manager to open the lookup table type
 * maintenance window; the constructor only loads the XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;

using Lorrania.Maintenance.UIManager;

namespace Lorrania.Maintenance.Controls.Buttons
{
    public partial class LookupTableTypeButton : Lorrania.Controls.LorraniaUserControl
    {
        #region Constructors
        public LookupTableTypeButton()
        {
            InitializeComponent();
        }
        #endregion

        #region Button Events
        private void LookupTableTypeButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The doubled name selects the UIManager type inside the UIManager namespace; nothing
            // is passed, so the window opens in its own default state.
            UIManager.UIManager.ShowLookupTableTypeMaintenanceWindow();
        }
        #endregion
    }
}
