/*
 * Code-behind for a button control whose click handler asks the static UIManager to open the
 * invoice window.
 */
using System.Windows;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Controls;
using Lorrania.Invoices.UIManager;

namespace Lorrania.Invoices.Controls.Buttons
{
    public partial class InvoiceWindowButton : LorraniaUserControl
    {
        public InvoiceWindowButton()
        {
            InitializeComponent();
        }

        private void InvoiceWindowButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The repeated name reaches the UIManager type inside the UIManager namespace. The
            // window is requested in normal mode.
            UIManager.UIManager.ShowInvoiceWindow(InvoiceMode.Normal);
        }
    }
}
