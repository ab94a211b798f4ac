/*
 * A user control for a button whose click asks the static UIManager to show the sales order window
 * and then its recent-view window.
 */
#region Usings Statements
using System.Windows;
using System.Windows.Controls;
using Lorrania.SalesOrders.UIManager;
using Lorrania.Controls;

#endregion

namespace Lorrania.SalesOrders.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for SalesOrderWindowButton.xaml
    /// </summary>
    public partial class SalesOrderWindowButton : LorraniaUserControl
    {
        #region Constructor

        public SalesOrderWindowButton()
        {
            InitializeComponent();
        }
        #endregion

        #region Click Events
        private void SalesOrdersButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The main sales order window is requested first and the recent-view window second,
            // both from the one click.
            UIManager.UIManager.ShowSalesOrderWindow();
            UIManager.UIManager.ShowSalesOrderRecentViewWindow();
        }
        #endregion
    }
}
