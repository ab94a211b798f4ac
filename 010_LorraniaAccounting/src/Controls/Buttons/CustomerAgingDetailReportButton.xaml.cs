/*
 * Code-behind for a user control whose drop-down click opens the customer aging detail report
 * window by calling a static method on UIManager.
 */
using Lorrania.Accounting.UIManager;

using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;
namespace Lorrania.Accounting.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for CustomerAgingDetailReportButton.xaml
    /// </summary>
    public partial class CustomerAgingDetailReportButton : LorraniaUserControl
    {
        #region Constructors

        public CustomerAgingDetailReportButton()
        {
            // Builds the element tree declared in the XAML; without this call the control shows no
            // content.
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        private void CustomerAgingDetailReportButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // UIManager is written twice because it names both the imported namespace and the
            // class inside it; sender and event arguments are ignored.
            UIManager.UIManager.ShowCustomerAgingDetailReportWindow();
        }

        #endregion
    }
}
