/*
 * Shows the item main control on a kiosk page, either empty or opened on the item with a given id.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using System.Windows.Media.Animation;
using Lorrania.Client;

namespace Lorrania.Kiosk.InventoryPages
{
    /// <summary>
    /// Interaction logic for ItemMainPage.xaml
    /// </summary>
    public partial class ItemMainPage : LorraniaPage
    {
        public ItemMainPage()
        {
            InitializeComponent();
        }

        public ItemMainPage(int itemId)
        {
            InitializeComponent();
            // Only the id is set before the item goes to the control, after InitializeComponent
            // has created itemMainControl.
            Item item = new Item();
            item.Id = itemId;
            itemMainControl.OpenSelectedItem(item);
        }
    }
}
