/*
 * A user control whose single click handler opens the invoice report window through a static
 * UIManager call.
 */
#region Using Directives

using System.Windows;

using Lorrania.Controls;
using Lorrania.Invoices.UIManager;

#endregion

namespace Lorrania.Invoices.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for InvoiceReportWindowsButton.xaml
    /// </summary>
    public partial class InvoiceReportWindowsButton : LorraniaUserControl
    {
        #region Constructors
        public InvoiceReportWindowsButton()
        {
            // InitializeComponent loads the XAML layout; elements declared there are null until it
            // runs.
            this.InitializeComponent();
        }
        #endregion

        #region Event Handlers

        private void InvoiceReportWindowButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Each click calls this static method directly, so the control keeps no reference to
            // the window it opens.
            UIManager.UIManager.ShowInvoiceReportWindow();
        }

        #endregion
        
    }
}
