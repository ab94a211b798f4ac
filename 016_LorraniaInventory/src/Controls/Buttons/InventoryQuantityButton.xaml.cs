using System.Windows;
using Lorrania.Controls;

namespace Lorrania.Inventory.Controls.Buttons
{
    public partial class InventoryQuantityButton : LorraniaUserControl
    {
        #region Constructor

        public InventoryQuantityButton()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Events

        private void InventoryQuantityButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowInventoryQuantityReport();
        }

        #endregion

    }
}
