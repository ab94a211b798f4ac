/*
 * A user control whose drop-down click opens the account transaction report window through
 * UIManager.
 */
using System.Windows;
using Lorrania.Controls;

namespace Lorrania.Accounting.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for AccountTransactionReportButton.xaml
    /// </summary>
    public partial class AccountTransactionReportButton : LorraniaUserControl
    {
        public AccountTransactionReportButton()
        {
            InitializeComponent();
        }

        private void AccountTransactionReportButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The window is opened by UIManager, so this control keeps no reference to it.
            UIManager.UIManager.ShowAccountTransactionReportWindow();
        }
    }
}
