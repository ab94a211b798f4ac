/*
 * Button control whose click handler opens the evaluation type maintenance window through the
 * time-clock UIManager; the constructor only builds the layout defined in XAML.
 */
using System.Windows;
using Lorrania.Controls;

namespace Lorrania.TimeClock.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for EvaluationMaintenanceButton.xaml
    /// </summary>
    public partial class EvaluationMaintenanceButton : LorraniaUserControl
    {
        public EvaluationMaintenanceButton()
        {
            InitializeComponent();
        }

        private void EvaluationMaintenanceButton_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowEvaluationTypeMaintenanceWindow();
        }
    }
}
