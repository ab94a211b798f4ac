/*
 * A user control whose click handler opens the employment type maintenance dialog through the
 * shared UIManager; it keeps no state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Resources;
using Lorrania.Controls;
using CysaVio;
using Lorrania.Client;
using Lorrania.TimeClock.UIManager;

namespace Lorrania.TimeClock.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for EmploymentTypeButton.xaml
    /// </summary>
    public partial class EmploymentTypeButton : LorraniaUserControl
    {
        public EmploymentTypeButton()
        {
            InitializeComponent();
        }

        private void EmploymentTypeButton_Click(object sender, RoutedEventArgs e)
        {
            // UIManager is both a namespace and a class here, so the doubled name is needed to
            // reach the class's static method instead of the namespace.
            UIManager.UIManager.ShowEmploymentTypeMaintenanceDialog();
        }
    }
}
