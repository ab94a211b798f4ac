/*
 * Opens ship-via screens through the base client UIManager: a docked maintenance window whose
 * title comes from the GUI language resources, and a dialog built around the given ship-via list.
 */
using System.Collections.Generic;
using Lorrania.Client.ImportExport;
using Lorrania.Resources;

namespace Lorrania.ShipVias.UIManager
{
    /// <summary>
    /// Opens the ship-via screens: the maintenance window (ShipViaButton) and the export of the
    /// listed ship vias (ShipViaMaintenance).
    /// </summary>
    public class UIManager : Lorrania.Client.UIManager.UIManager
    {
        public static void ShowShipViaMaintenanceWindow()
        {
            string title = LorraniaGUILanguage.GetGUIText("ShipViaMaintenance", "Title");
            ShowDockWindow(title, new ShipViaMaintenance());
        }

        public static void ShowShipViaExportDialog(List<Lorrania.BusinessObjects.ShipVia> listToExport)
        {
            string exportTitle = LorraniaGUILanguage.GetGUIText("ImportExport", "ExportTitle");
            QBSyncPODialogUserControl exportDialog = new QBSyncPODialogUserControl(listToExport);
            // The dialog is the control's width plus 20 and its height plus 50, each truncated to
            // int first; a control 400.7 wide and 300 high opens at 420 by 350.
            ShowDialog(exportTitle, exportDialog, (int)exportDialog.Width + 20, (int)exportDialog.Height + 50);
        }
    }
}
