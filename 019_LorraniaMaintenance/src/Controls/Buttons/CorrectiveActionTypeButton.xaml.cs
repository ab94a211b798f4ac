/*
 * Code-behind for a button whose drop-down click opens the corrective action type maintenance
 * window.
 */
using System.Windows;

using Lorrania.Maintenance.UIManager;

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for CorrectiveActionTypeButton.xaml
    /// </summary>
    public partial class CorrectiveActionTypeButton
    {
        public CorrectiveActionTypeButton()
        {
            // Builds the control's XAML-declared content; named elements from markup are null
            // before this call.
            InitializeComponent();
        }

        private void CorrectiveActionTypeButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowCorrectiveActionTypeMaintenanceWindow();
        }
    }
}
