/*
 * Code-behind for a user control whose click handler opens the request-for-quote report window.
 */
using System.Windows;

using DevComponents.WpfRibbon;
using System.Windows.Controls;
using Lorrania.Controls;
using Lorrania.Quoting.UIManager;
namespace Lorrania.Quoting.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for RequestForQuoteReportButton.xaml
    /// </summary>
    public partial class RequestForQuoteReportButton : LorraniaUserControl
    {
        public RequestForQuoteReportButton()
        {
            InitializeComponent();
        }

        private void RequestForQuoteReportButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The sender and event arguments are ignored, so every click routed here opens the
            // same window through the static UIManager call.
            UIManager.UIManager.ShowRequestForQuoteReportWindow();
        }
    }
}
