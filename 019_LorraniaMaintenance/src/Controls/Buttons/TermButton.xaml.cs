/*
 * A user control that, when its drop-down is clicked, opens the term maintenance window through
 * the shared UI manager; its constructor only builds the layout defined in the XAML.
 */
using System.Windows;
using System.Windows.Controls;

using Lorrania.Client.UIManager;

using Lorrania.Controls;

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for TermButton.xaml
    /// </summary>
    public partial class TermButton : LorraniaUserControl
    {
        public TermButton()
        {
            InitializeComponent();
        }

        #region Events
        private void TermButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowTermMaintenanceWindow();
        }
        #endregion
    }
}
