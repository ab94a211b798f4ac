/*
 * A user control that opens the item MPS window through UIManager when its drop-down button is
 * clicked.
 */
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;

using Lorrania.Controls;




namespace Lorrania.WorkOrders.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for ItemMPSMainButton.xaml
    /// </summary>
    public partial class ItemMPSMainButton : LorraniaUserControl
    {
        # region Constructor
        public ItemMPSMainButton()
        {
            // Builds the elements declared in the XAML markup; this must run before any named
            // element is used.
            InitializeComponent();
        }
        #endregion

        # region Button Behaviour
        private void ItemMSPMainButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Both sender and event arguments are ignored, so each click makes the same call.
            UIManager.UIManager.ShowItemMPSWindow();
        }
        #endregion
    }
}
