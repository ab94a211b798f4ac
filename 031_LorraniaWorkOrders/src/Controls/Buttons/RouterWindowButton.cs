/*
 * Opens router windows on a drop-down click, handing all window work to the static UIManager; the
 * control keeps no state of its own.
 */
using System.Windows;
using Lorrania.Controls;
using Lorrania.WorkOrders.UIManager;

namespace Lorrania.WorkOrders.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for RouterWindowButton.xaml
    /// </summary>
    public partial class RouterWindowButton : LorraniaUserControl
    {
        public RouterWindowButton()
        {
            InitializeComponent();
        }

        private void RoutersButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The main router window is requested first, then the recent-view window.
            UIManager.UIManager.ShowRouterMainWindow();
            UIManager.UIManager.ShowRouterRecentViewWindow();
        }
    }
}
