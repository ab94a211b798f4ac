/*
 * A user control whose click handler opens the employee HR maintenance window through the static
 * UIManager.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.TimeClock.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for HumanResourceButton.xaml
    /// </summary>
    public partial class HumanResourceButton : Lorrania.Controls.LorraniaUserControl
    {
        public HumanResourceButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sender and event args go unused, so every click makes the same UIManager call.
        /// </summary>
        private void EmploymentTypeButton_Click(object sender, RoutedEventArgs e)
        {
             Lorrania.TimeClock.UIManager.UIManager.ShowEmployeeHRMaintenanceWindow();
        }
 
      
    }
}
