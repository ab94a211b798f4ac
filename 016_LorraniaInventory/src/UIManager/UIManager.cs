/*
 * Opens the inventory screens: each static method looks up a localized title by section and key,
 * creates a new control, and passes both to the inherited ShowDockWindow or ShowDialog.
 */
using Lorrania.Client.UIManager;
using Lorrania.Resources;

namespace Lorrania.Inventory.UIManager
{
    public class UIManager : Lorrania.Client.UIManager.UIManager
    {
        public static void ShowInventoryQuantityReport()
        {
            string title = LorraniaGUILanguage.GetGUIText("InventoryQuantityReport", "Title");
            // A new control is created on each call, so repeated calls give separate report
            // instances.
            InventoryQuantityReport inventoryQuantityReport = new InventoryQuantityReport();
            ShowDockWindow(title, inventoryQuantityReport);
        }

        public static void ShowInventoryWorkSheet()
        {
            // The worksheet window and the dialog below share this title key, so changing that
            // text changes both.
            string title = LorraniaGUILanguage.GetGUIText("Common", "InventoryWorksheet");
            InventoryWorksheet inventoryWorksheet = new InventoryWorksheet();
            ShowDockWindow(title, inventoryWorksheet);
        }

        public static Lorrania.BusinessObjects.ItemInventoryWorkSheet ShowItemInventoryWorkSheetDialog()
        {
            string title = LorraniaGUILanguage.GetGUIText("Common", "InventoryWorksheet");
            SetInventoryWorkSheetInfo uc = new SetInventoryWorkSheetInfo();
            ShowDialog(title, uc, 430, 225);
            // The worksheet is read from the control after ShowDialog returns.
            return uc.WorkingItemInventoryWorkSheet;
        }

        public static void ShowInventoryTransactionReport()
        {
            string title = LorraniaGUILanguage.GetGUIText("InventoryTransactionReport", "Title");
            InventoryTransactionReport inventoryTransactionReport = new InventoryTransactionReport();
            ShowDockWindow(title, inventoryTransactionReport);
        }
    }
}
