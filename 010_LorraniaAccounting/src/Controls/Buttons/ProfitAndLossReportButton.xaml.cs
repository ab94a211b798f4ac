/*
 * Code-behind that loads the markup's single drop-down button and relays its Click to the static
 * UIManager call that shows the report window.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Accounting.UIManager;

namespace Lorrania.Accounting.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for ProfitAndLossReportButton.xaml
    /// </summary>
    public partial class ProfitAndLossReportButton : Lorrania.Controls.LorraniaUserControl
    {

        public ProfitAndLossReportButton()
        {
            // Builds the markup and hooks up the Click handler; without this call the button never
            // exists and clicks do nothing.
            InitializeComponent();
        }


        private void ProfitAndLossReportButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowProfitAndLossReportWindow();
        }
    }
}
