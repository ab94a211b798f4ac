using System.Windows;

using Lorrania.Accounting.UIManager;

using Lorrania.Controls;

namespace Lorrania.Accounting.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for CustomerAgingSummaryReportButton.xaml
    /// </summary>
    public partial class CustomerAgingSummaryReportButton : LorraniaUserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the CustomerAgingSummaryReportButton class
        /// </summary>
        public CustomerAgingSummaryReportButton()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        private void CustomerAgingSummaryReportButtonDropDown_Click(object sender,
            RoutedEventArgs e)
        {
            UIManager.UIManager.ShowCustomerAgingSummaryReportWindow();
        }

        #endregion
    }
}
