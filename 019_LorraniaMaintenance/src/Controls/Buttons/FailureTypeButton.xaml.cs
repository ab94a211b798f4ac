/*
 * Code-behind for a button whose drop-down click opens the failure type maintenance window.
 */
using System.Windows;

using Lorrania.Maintenance.UIManager;

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for FailureTypeButton.xaml
    /// </summary>
    public partial class FailureTypeButton
    {
        public FailureTypeButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sender and event arguments are ignored; each click makes exactly one call to UIManager.
        /// </summary>
        private void FailureTypeButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowFailureTypeMaintenanceWindow();
        }
    }
}
