/*
 * Opens the invoice, manifest and pick-list screens of the invoices module, extending the shared
 * client UIManager. Nearly every helper follows the same pattern. It looks up a localized title
 * with LorraniaGUILanguage.GetGUIText(section, key), builds the user control, and shows it as a
 * fixed-size dialog, a resizable dialog or a docked window. Dialog helpers then read the control's
 * DialogResult and return its data only on OK, otherwise null. The pick-list edit helpers skip
 * that check and cast ReturnData directly, and the item-selection helper drives a WPF Window
 * itself.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.ImportExport;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Invoices.PickListControls;
using Lorrania.Invoices.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Invoices.Service;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Forms;

namespace Lorrania.Invoices.UIManager
{
    /// <summary>
    /// Deriving from the base UIManager lets the static helpers call ShowDialog, ShowResizeDialog
    /// and ShowDockWindow unqualified.
    /// </summary>
    public class UIManager : Lorrania.Client.UIManager.UIManager
    {

        public static ObservableCollection<ManifestLine> ShowCreatemanifestFromPickList(int? manifestID)
        {
            ObservableCollection<ManifestLine> manifestLineCollection = null;


            string title = LorraniaGUILanguage.GetGUIText("CreateManifestFromPickList", "Title");

            CreateManifestFromPickList userControl = new CreateManifestFromPickList(manifestID);
            // A resizable dialog starting at 820 by 640, unlike most helpers here, which use
            // fixed-size ShowDialog.
            ShowResizeDialog(title, userControl, 820, 640);

            if (userControl.DialogResult == DialogResult.OK)
            {
                // Any result other than OK leaves the return value null, so callers must treat
                // null as cancelled.
                manifestLineCollection = userControl.ManifestLineCollection;
            }



            return manifestLineCollection;
        }


        public static Invoice ShowInvoiceNewAdd()
        {
            // Passing null asks InvoiceNewAdd to start without an existing invoice.
            return ShowInvoiceNewAdd(null);
        }

        public static Invoice ShowInvoiceNewAdd(Invoice invoice)
        {
            Invoice selectedInvoice = null;

            string title = LorraniaGUILanguage.GetGUIText("InvoiceNewAdd", "Title");

            InvoiceNewAdd userControl = new InvoiceNewAdd(invoice);
            ShowResizeDialog(title, userControl, 1000, 500);

            if (userControl.DialogResult == DialogResult.OK)
            {
                selectedInvoice = userControl.ReturnData as Invoice;
            }

            return selectedInvoice;
        }

        /// <summary>
        /// Show New Empty Invoice
        /// </summary>
        public static void ShowInvoiceWindow(InvoiceMode mode)
        {
            // A null literal cannot convert to int, so this call resolves to the Invoice overload
            // and opens an empty invoice window.
            ShowInvoiceWindow(null, mode);
        }

        /// <summary>
        /// Show Invoice By Invoice Id
        /// </summary>
        /// <param name="id"></param>
        public static void ShowInvoiceWindow(int id, InvoiceMode mode)
        {

            // Nothing opens, and no message is shown, when the manager is unavailable or no
            // invoice has this Id.
            var manager = ManagerFactory.GetInstance().GetManager<IInvoiceManager>();

            if (manager != null)
            {
                var invoice = manager.FindById(id);

                if (invoice != null)
                {

                    ShowInvoiceWindow(invoice, mode);

                }

            }
        }

        /// <summary>
        /// Show Invoice Window
        /// </summary>
        public static void ShowInvoiceWindow(Invoice invoice, InvoiceMode mode)
        {

            string title = LorraniaGUILanguage.GetGUIText("Common", "Invoices");
            InvoiceMain userControl = new InvoiceMain(invoice, mode);
            // Docked windows return immediately and produce no result for the caller.
            UIManager.ShowDockWindow(title, userControl);

        }

        public static InvoicePayment ShowInvoicePaymentMaintenanceDialog(InvoicePayment invoicePayment)
        {

            InvoicePayment selectedInvoicePayment = null;

            string title = LorraniaGUILanguage.GetGUIText("InvoicePayment", "Title");

            InvoicePaymentMaintenance userControl = new InvoicePaymentMaintenance(invoicePayment);

            ShowDialog(title, userControl, 320, 170);

            if (userControl.DialogResult == DialogResult.OK)
            {
                // The result comes from the control's InvoicePayment property rather than
                // ReturnData.
                selectedInvoicePayment = userControl.InvoicePayment;
            }

            return selectedInvoicePayment;

        }


        /// <summary>
        /// Only the dialog outcome is returned, so the caller reads any picked locations from its
        /// own objects afterwards.
        /// </summary>
        public static DialogResult ShowInvoiceLocationPickDialog(decimal quantityToShip, Item item, List<ItemInventoryTransaction> itemInventoryTransactionList)
        {
            string title = LorraniaGUILanguage.GetGUIText("InvoiceLocationPick", "Title");

            InvoiceLocationPick userControl = new InvoiceLocationPick(quantityToShip, item, itemInventoryTransactionList);

            ShowDialog(title, userControl, 665, 375);

            return userControl.DialogResult;


        }

        public static void ShowInvoiceReportWindow()
        {

            string title = LorraniaGUILanguage.GetGUIText("Common", "InvoiceReport");
            InvoiceReport userControl = new InvoiceReport();
            UIManager.ShowDockWindow(title, userControl);

        }

        public static InvoiceSalesperson ShowInvoiceSalespersonMaintenanceDialog(InvoiceSalesperson invoiceSalesperson)
        {

            InvoiceSalesperson outInvoiceSalesperson = null;

            string title = LorraniaGUILanguage.GetGUIText("InvoiceSalespersonMaintenance", "Title");

            InvoiceSalespersonMaintenance userControl = new InvoiceSalespersonMaintenance(invoiceSalesperson);

            ShowDialog(title, userControl, 350, 200);

            if (userControl.DialogResult == DialogResult.OK)
            {

                outInvoiceSalesperson = userControl.InvoiceSalesperson;

            }

            return outInvoiceSalesperson;


        }

        public static InvoiceLine ShowInvoiceLineMaintenance(InvoiceLine invoiceLine, Invoice invoice, Lorrania.BusinessObjects.Enums.FileMode mode, InvoicePermissions permissions, ref List<ActivityLog> logs)
        {

            InvoiceLine outInvoiceLine = null;

            string title = LorraniaGUILanguage.GetGUIText("InvoiceLineMaintenance", "Title");
            // Because logs is itself a ref parameter here, any reassignment of it inside the
            // constructor reaches the original caller's variable, while later changes reach the
            // caller only by mutating that same list.
            InvoiceLineMaintenance userControl = new InvoiceLineMaintenance(invoiceLine, invoice, mode, permissions, ref logs);

            ShowDialog(title, userControl, 913, 540);

            if (userControl.DialogResult == DialogResult.OK)
            {
                outInvoiceLine = userControl.ReturnData as InvoiceLine;
            }

            return outInvoiceLine;
        }

        public static void ShowManifestWindow()
        {

            string title = LorraniaGUILanguage.GetGUIText("Common", "Manifest");
            ManifestMain userControl = new ManifestMain();
            UIManager.ShowDockWindow(title, userControl);

        }

        public static ManifestLine ShowManifestLineWindow(ManifestLine line)
        {

            ManifestLine selectedLine = null;

            string title = LorraniaGUILanguage.GetGUIText("InvoiceLineMaintenance", "Title");
            // Uses the existing-line constructor, so the line becomes the dialog's EditData.
            ManifestLineMaintenance userControl = new ManifestLineMaintenance(line);

            ShowDialog(title, userControl, 510, 385);

            if (userControl.DialogResult == DialogResult.OK)
            {
                selectedLine = userControl.ReturnData as ManifestLine;
            }

            return selectedLine;
        }

        public static Manifest ShowManifestAddInvoiceWindow(Manifest manifest)
        {
            Manifest selectedManifest = null;

            string title = LorraniaGUILanguage.GetGUIText("Common", "Manifest");
            ManifestAddInvoice userControl = new ManifestAddInvoice(manifest);
            // A small fixed 220 by 100 dialog; the updated manifest is taken from ReturnData on
            // OK.
            ShowDialog(title, userControl, 220, 100);


            if (userControl.DialogResult == DialogResult.OK)
            {
                selectedManifest = userControl.ReturnData as Manifest;
            }

            return selectedManifest;
        }

        /// <summary>
        /// ShowManifestDropLocationMaintenanceDialog
        /// </summary>
        public static ManifestDropLocation ShowManifestDropLocationMaintenanceDialog(ManifestDropLocation manifestDropLocation, Party party)
        {
            ManifestDropLocation selectedManifestDropLocation = null;

            string title = LorraniaGUILanguage.GetGUIText("ManifestDropLocationsMaintenance", "Title");

            // The party is passed along with the drop location so the dialog can work in the
            // context of that party.
            ManifestDropLocationsMaintenance userControl = new ManifestDropLocationsMaintenance(manifestDropLocation, party);

            ShowDialog(title, userControl, 500, 170);

            if (userControl.DialogResult == DialogResult.OK)
            {
                selectedManifestDropLocation = userControl.ManifestDropLocation;
            }

            return selectedManifestDropLocation;
        }

        public static void ShowPickListGroupMaintenance()
        {
            string title = LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "Title");
            PickListGroupMaintenance userControl = new PickListGroupMaintenance();
            ShowDockWindow(title, userControl);
        }


        public static PickList ShowPickListEditWindow(PickListGroup pickListGroup, int lineNumber)
        {
            string title = LorraniaGUILanguage.GetGUIText("PickListEditWindow", "TitleCreate");
            PickListEditWindow pickListEditWindow = new PickListEditWindow(pickListGroup, lineNumber);
            // The window constants keep the create and edit variants the same size, and CanResize
            // lets the user enlarge them.
            ShowDialog(title, pickListEditWindow, PickListEditWindow.WINDOW_WIDTH, PickListEditWindow.WINDOW_HEIGHT, ResizeMode.CanResize);
            // No DialogResult check: a null ReturnData passes through as null, while a
            // non-PickList object makes the explicit cast throw InvalidCastException.
            return (PickList)pickListEditWindow.ReturnData;
        }

        public static PickList ShowPickListEditWindow(PickList pickList, bool isReadOnly)
        {
            string title = LorraniaGUILanguage.GetGUIText("PickListEditWindow", "TitleEdit");
            PickListEditWindow pickListEditWindow = new PickListEditWindow(pickList);
            // Read-only mode is switched on before ShowDialog so the window opens already locked.
            if (isReadOnly == true)
            {
                pickListEditWindow.SetReadOnlyMode(true);
            }
            ShowDialog(title, pickListEditWindow, PickListEditWindow.WINDOW_WIDTH, PickListEditWindow.WINDOW_HEIGHT, ResizeMode.CanResize);
            return (PickList)pickListEditWindow.ReturnData;
        }

        public static PickListItem ShowPickListItemEditWindow(PickList pickList, int lineReferenceNumber)
        {
            string title = LorraniaGUILanguage.GetGUIText("PickListItemEditWindow", "TitleCreate");
            PickListItemEditWindow pickListItemEditWindow = new PickListItemEditWindow(pickList, lineReferenceNumber);
            ShowDialog(title, pickListItemEditWindow, 470, 250);
            // Create and edit item windows share the fixed 470 by 250 size, and both return the
            // cast ReturnData without checking the outcome.
            return (PickListItem)pickListItemEditWindow.ReturnData;
        }

        public static PickListItem ShowPickListItemEditWindow(PickListItem pickListItem, bool isReadOnly)
        {
            string title = LorraniaGUILanguage.GetGUIText("PickListItemEditWindow", "TitleEdit");
            PickListItemEditWindow pickListItemEditWindow = new PickListItemEditWindow(pickListItem);
            if (isReadOnly == true)
            {
                pickListItemEditWindow.SetReadOnlyMode(true);
            }
            ShowDialog(title, pickListItemEditWindow, 470, 250);
            return (PickListItem)pickListItemEditWindow.ReturnData;
        }

        /// <summary>
        /// Carries the order context together with the chosen items back from the selection window.
        /// </summary>
        public struct PickListItemSelectionResult
        {
            public WorkOrder WorkOrder;
            public SalesOrder SalesOrder;
            public List<PickListItemSelection> SelectedItems;
        }
        public static PickListItemSelectionResult ShowPickListItemSelectionWindow(int? searchValue, PickListItemSelectionType windowType)
        {
            PickListItemSelectionWindow pickListItemSelectionWindow = new PickListItemSelectionWindow(searchValue, windowType);
            // This is a WPF Window shown directly rather than a user control hosted by the base
            // dialog helpers.
            pickListItemSelectionWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            pickListItemSelectionWindow.ShowDialog();

            PickListItemSelectionResult result = new PickListItemSelectionResult();
            // SelectedItems is always a non-null list, so callers can iterate it even when the
            // window was cancelled.
            result.SelectedItems = new List<PickListItemSelection>();

            // Window.DialogResult is a nullable bool; false and null are both treated as cancel,
            // leaving both orders null and the list empty.
            if ((pickListItemSelectionWindow.DialogResult == true))
            {
                result.SalesOrder = pickListItemSelectionWindow.theSalesOrder;
                result.WorkOrder = pickListItemSelectionWindow.theWorkOrder;
                foreach (PickListItemSelection item in pickListItemSelectionWindow.AllPickListItemSelections)
                {
                    // Only rows flagged IsSelected are returned; the window's other selections are
                    // dropped.
                    if (item.IsSelected == true)
                    {
                        result.SelectedItems.Add(item);
                    }
                }
            }
            return result;
        }

        //Account Exportable
        public static void ShowAccountingExportDialog(List<Invoice> listToExport)
        {
            string title = LorraniaGUILanguage.GetGUIText("ImportExport", "ImportTitle");
            QBSyncPODialogUserControl qbSyncDialogPO = new QBSyncPODialogUserControl(listToExport);

            // The dialog size is derived from the control's own size, truncated to int; a Width of
            // 600.7 becomes 600 and then 620 after adding 20.
            ShowDialog(title, qbSyncDialogPO, (int)qbSyncDialogPO.Width + 20, (int)qbSyncDialogPO.Height + 50);
        }

    }

}
