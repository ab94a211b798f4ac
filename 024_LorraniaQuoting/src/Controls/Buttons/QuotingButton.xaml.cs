/*
 * Code-behind for a user control whose click handler calls the static UIManager to open the quote
 * window; the control itself keeps no state.
 */
using Lorrania.Controls;
using System.Windows;

namespace Lorrania.Quoting.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for QuotingButton.xaml
    /// </summary>
    public partial class QuotingButton : LorraniaUserControl
    {
        public QuotingButton()
        {
            // Builds the control from its XAML markup.
            InitializeComponent();
        }

        private void QuoteButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            Lorrania.Quoting.UIManager.UIManager.ShowQuoteWindow();
        }
    }
}
