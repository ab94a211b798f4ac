/*
 * Code-behind for a button control whose click handler calls the UI manager's static method for
 * showing the company benefits maintenance window.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.TimeClock.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for CompanyBenefitsButton.xaml
    /// </summary>
    public partial class CompanyBenefitsButton : Lorrania.Controls.LorraniaUserControl
    {
        #region Constructors

        public CompanyBenefitsButton()
        {
            // Builds the control from its XAML; nothing in this code subscribes the click handler
            // below, so that markup must attach it.
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        private void CompanyBenefitsButton_Click(object sender, RoutedEventArgs e)
        {
            // The sender and event arguments are ignored, so every click makes this same static
            // call.
            UIManager.UIManager.ShowCompanyBenefitsMaintenanceWindow();
        }

        #endregion
    }
}
