/*
 * Code-behind for the worksheet button: it routes the ribbon drop-down's click to the static call
 * that shows the inventory worksheet.
 */
using System.Windows;

namespace Lorrania.Inventory.Controls.Buttons
{ 
    /// <summary>
    /// Interaction logic for InventoryWorksheetButton.xaml
    /// </summary>
    public partial class InventoryWorksheetButton
    {
        #region Constructor

        public InventoryWorksheetButton()
        {
            // Must run first so the drop-down and its Click wiring exist.
            this.InitializeComponent();
        }

        #endregion Constructor

        #region Control_Events
        private void InventoryQuantityButtonDropDown_Click(object sender, RoutedEventArgs e)
        {

            // Sender and event arguments are ignored, so every click makes this same call.
            Lorrania.Inventory.UIManager.UIManager.ShowInventoryWorkSheet();
        }
        #endregion Control_Events
    }
}
