/*
 * Shows a drop-down button whose click opens the inventory transaction report through UIManager.
 */
using System.Windows;
using Lorrania.Client;
using Lorrania.Inventory.UIManager;
using Lorrania.Controls;

namespace Lorrania.Inventory.Controls.Buttons
{
    /// <summary>
    /// Tombol-Tombol Report Transaksi Inventory
    /// </summary>
    public partial class InventoryTransactionButton : LorraniaUserControl
    {
        #region Constructor
        public InventoryTransactionButton()
        {
            // Loads the control's XAML markup, which must happen before any element declared there
            // exists.
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        private void InventoryTransactionButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The UIManager class is qualified by its namespace because both share the same name;
            // sender and event arguments go unused.
            UIManager.UIManager.ShowInventoryTransactionReport();
        }
        #endregion
    }
}
