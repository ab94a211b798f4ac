using System.Windows;

using Lorrania.Accounting.UIManager;

using Lorrania.Controls;

namespace Lorrania.Accounting.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for BillPaymentButton.xaml
    /// </summary>
    public partial class BillPaymentButton : LorraniaUserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the BillPaymentButton class
        /// </summary>
        public BillPaymentButton()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        private void BillPaymentButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowBillPaymentMaintenanceWindow();
        }

        #endregion
    }
}
