/*
 * A user control whose click handler opens the employee HR maintenance window through the
 * time-clock UI manager; beyond loading its markup it holds no state and does nothing else.
 */
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfRibbon;
using Lorrania.Resources;
using Lorrania.TimeClock.UIManager;
using Lorrania.Controls;
using Lorrania.Client.UIManager;

namespace Lorrania.TimeClock.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for EmployeeMaintenanceButton.xaml
    /// </summary>
    public partial class EmployeeMaintenanceButton : LorraniaUserControl
    {
        #region Constructors
        public EmployeeMaintenanceButton()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        private void EmploymentTypeButton_Click(object sender, RoutedEventArgs e)
        {
            // No arguments are passed, so the opened window receives nothing from this control.
            UIManager.UIManager.ShowEmployeeHRMaintenanceWindow();
        }
        #endregion
    }
}
