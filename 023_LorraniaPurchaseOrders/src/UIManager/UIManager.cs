/*
 * Opens the purchase-order windows and dialogs from one set of static methods. Each method takes a
 * caption from `LorraniaGUILanguage`, builds the control and hands it to the inherited
 * `ShowDialog` with fixed size arguments, or to `ShowDockWindow`. Dialog helpers that return an
 * object do so only when the dialog ends with `DialogResult.OK`, reading `ReturnData` through an
 * `as` cast; otherwise they return null. The label-print helpers return the `DialogResult` itself,
 * and the RFQ header helper copies two strings back through `ref` parameters.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Documents;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.PurchaseOrders.Util;
using Lorrania.Services;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Resources;
using Lorrania.Client.ImportExport;


namespace Lorrania.PurchaseOrders.UIManager
{
    /// <summary>
    /// Derives from the client's `UIManager`, so unqualified `ShowDialog` and `ShowDockWindow`
    /// calls resolve to the inherited helpers.
    /// </summary>
    public class UIManager : Lorrania.Client.UIManager.UIManager
    {
        /// <summary>
        /// Returns nothing, so any outcome stays with the dialog and the objects passed into it.
        /// </summary>
        public static void ShowPOBlanketLineQuickAdd(PurchaseOrderLine purchaseOrderLine, int lineReferenceNumber)
        {
            string caption = LorraniaGUILanguage.GetGUIText("POBlanketLineQuickAdd", "Title");
            POBlanketLineQuickAdd dialog = new POBlanketLineQuickAdd(purchaseOrderLine, lineReferenceNumber);
            UIManager.ShowDialog(caption, dialog, 410, 420);
        }

        /// <summary>
        /// The report helpers open non-modal dock windows and return at once, with no result passed
        /// back.
        /// </summary>
        public static void ShowPurchaseOrdersQueryReport()
        {
            string caption = LorraniaGUILanguage.GetGUIText("PurchaseOrderQueryReport", "Title");
            PurchaseOrderQueryReport purchaseOrderQueryReport = new PurchaseOrderQueryReport();
            UIManager.ShowDockWindow(caption, purchaseOrderQueryReport);
        }

        public static void ShowPurchaseOrdersReceivingReport()
        {
            string caption = LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingReport", "Title");
            PurchaseOrderReceivingReport purchaseOrderQueryReport = new PurchaseOrderReceivingReport();
            UIManager.ShowDockWindow(caption, purchaseOrderQueryReport);
        }

        public static void ShowPurchaseRFQueryReport()
        {
            string caption = LorraniaGUILanguage.GetGUIText("PurchaseRFQReportMain", "Title");
            PurchaseRFQueryReportMain purchaseRFQueryReport = new PurchaseRFQueryReportMain();
            UIManager.ShowDockWindow(caption, purchaseRFQueryReport);
        }

        public static void ShowPurchaseOrderWindow()
        {
            // Passes null as the order to the overload below.
            ShowPurchaseOrderWindow(null);
        }

        public static void ShowPurchaseOrderWindow(PurchaseOrder purchaseOrder)
        {
            string caption = LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "Title");
            PurchaseOrderMain purchaseOrderMaintLayout = new PurchaseOrderMain(purchaseOrder);
            UIManager.ShowDockWindow(caption, purchaseOrderMaintLayout);
        }

        public static void ShowPurchaseRFQWindow()
        {
            ShowPurchaseRFQWindow(null);
        }

        public static void ShowPurchaseRFQWindow(PurchaseRFQ purchaseRFQ)
        {
            string caption = LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "PurchaseRFQ");
            PurchaseRFQMain purchaseOrderMaintLayout = new PurchaseRFQMain(purchaseRFQ);
            UIManager.ShowDockWindow(caption, purchaseOrderMaintLayout);
        }

        /// <summary>
        /// The caller can test for OK; in that case the dialog has already stored the per-box label
        /// list on `purchaseOrder.PurchaseOrderPurchaseOrderLineLabelList`.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowPurchaseOrderLabelPrintOption(PurchaseOrder purchaseOrder)
        {
            string caption = LorraniaGUILanguage.GetGUIText("PurchaseOrderLabelPrintOption", "Title");
            PurchaseOrderLabelPrintOption dialog = new PurchaseOrderLabelPrintOption(purchaseOrder);
            UIManager.ShowDialog(caption, dialog, 990, 610);
            return dialog.DialogResult;
        }

        public static PurchaseOrderLine ShowPurchaseOrderLineMaintenance(PurchaseOrderLine purchaseOrderLine, PurchaseOrder purchaseOrder, FileMode mode, PurchaseOrderPermissions permissions, ref List<ActivityLog> logs, Party defaultSupplierOnAdd)
        { 
            // Stays null unless the dialog ends with OK.
            PurchaseOrderLine purchaseOrderLineChanged = null;

            string caption = LorraniaGUILanguage.GetGUIText("PurchaseOrderLineMaintenance", "Title");
            // `logs` is passed by `ref` into the constructor, so the caller's variable can be
            // reassigned only while the constructor runs. After that, changes reach the caller
            // only through the same list object.
            PurchaseOrderLineMaintenance dialog = new PurchaseOrderLineMaintenance(purchaseOrderLine, purchaseOrder, mode, permissions, ref logs, defaultSupplierOnAdd);
            UIManager.ShowDialog(caption, dialog, 1010, 610);

            if (dialog.DialogResult == DialogResult.OK)
            { 
                // The `as` cast gives null if `ReturnData` is not a `PurchaseOrderLine`, so the
                // caller gets null here too.
                purchaseOrderLineChanged = dialog.ReturnData as PurchaseOrderLine;
            }

            return purchaseOrderLineChanged;
        }

        /// <summary>
        /// Both `ref` arguments are overwritten from the dialog's properties however the dialog was
        /// closed; the `DialogResult` is not checked.
        /// </summary>
        public static void ShowPurchaseOrderRFQReportHederBody(ref string body, ref string subject)
        {
            string caption = LorraniaGUILanguage.GetGUIText("PurchaseOrderRFQReportHederBody", "Title");
            PurchaseOrderRFQReportHederBody dialog = new PurchaseOrderRFQReportHederBody();
            UIManager.ShowDialog(caption, dialog, 390, 265);

            body = dialog.Body;
            subject = dialog.Subject;
        }

        public static void ShowPurchaseOrderReceivingWindow()
        {
            // A null literal cannot convert to `int`, so this call binds to the
            // `PurchaseOrderReceiving` overload.
            ShowPurchaseOrderReceivingWindow(null);
        }

        public static void ShowPurchaseOrderReceivingWindow(int purchaseOrderReceivingId)
        {
            // Looks up the receiving manager from the factory and loads the record by id.
            IPurchaseOrderReceivingManager man = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingManager>();
            // If the manager is missing or the id matches no record, no window opens and nothing
            // is reported.
            if (man != null)
            {
                PurchaseOrderReceiving por = man.FindById(purchaseOrderReceivingId);
                if (por != null)
                {
                    ShowPurchaseOrderReceivingWindow(por);
                }
            }
        }

        public static void ShowPurchaseOrderReceivingWindow(PurchaseOrderReceiving purchaseOrder)
        {
            string caption = LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingMain", "Title");
            PurchaseOrderReceivingMain purchaseOrderMaintLayout = new PurchaseOrderReceivingMain(purchaseOrder);
            UIManager.ShowDockWindow(caption, purchaseOrderMaintLayout);
        }

        /// <summary>
        /// Works the same way as `ShowPurchaseOrderLabelPrintOption`, but for a receiving record.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowPurchaseOrderReceivingLabelPrintOption(PurchaseOrderReceiving purchaseOrderReceiving)
        {
            string caption = LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingLabelPrintOption", "Title");
            PurchaseOrderReceivingLabelPrintOption dialog = new PurchaseOrderReceivingLabelPrintOption(purchaseOrderReceiving);
            UIManager.ShowDialog(caption, dialog, 990, 610);
            return dialog.DialogResult;
        }

        /// <summary>
        /// The nullable order id is passed through to the dialog unchanged; the result is the
        /// dialog's `ReturnData` on OK, otherwise null.
        /// </summary>
        public static PurchaseOrderReceiving ShowPurchaseOrderReceivingNewAdd(PurchaseOrderReceiving purchaseOrderReceiving, int? purchaseOrderID)
        {
            PurchaseOrderReceiving purchaseOrderReceivingReturn = null;

            string caption = LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingNewAdd", "Title");
            PurchaseOrderReceivingNewAdd dialog = new PurchaseOrderReceivingNewAdd(purchaseOrderReceiving, purchaseOrderID);
            UIManager.ShowDialog(caption, dialog, 855, 625);

            if (dialog.DialogResult == DialogResult.OK)
            {
                purchaseOrderReceivingReturn = dialog.ReturnData as PurchaseOrderReceiving;
            }

            return purchaseOrderReceivingReturn;
        }

        /// <summary>
        /// Follows the same OK-then-cast pattern as the order line helper, including the same `ref`
        /// behaviour for `logs`.
        /// </summary>
        public static PurchaseOrderReceivingLine ShowPurchaseOrderReceivingLineMaintenance(PurchaseOrderReceivingLine purchaseOrderReceivingLine, PurchaseOrderReceiving purchaseOrderReceiving, FileMode mode, PurchaseOrderPermissions permissions, ref List<ActivityLog> logs)
        {
            PurchaseOrderReceivingLine purchaseOrderReceivingLineChanged = null;

            string caption = LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingLineMaintenance", "Title");
            PurchaseOrderReceivingLineMaintenance dialog = new PurchaseOrderReceivingLineMaintenance(purchaseOrderReceivingLine, purchaseOrderReceiving, mode, permissions, ref logs);
            UIManager.ShowDialog(caption, dialog, 990, 590);

            if (dialog.DialogResult == DialogResult.OK)
            {
                purchaseOrderReceivingLineChanged = dialog.ReturnData as PurchaseOrderReceivingLine;
            }

            return purchaseOrderReceivingLineChanged;
        }

        /// <summary>
        /// Opens the request list as a dock window; unlike most helpers here, its name has no
        /// `Show` prefix.
        /// </summary>
        public static void PurchaseOrderRequestWindow()
        { 
            string caption = LorraniaGUILanguage.GetGUIText("PurchaseOrderRequestMain", "Title");
            PurchaseOrderRequestMain purchaseOrderRequestMain = new PurchaseOrderRequestMain();
            UIManager.ShowDockWindow(caption, purchaseOrderRequestMain);
        }

        /// <summary>
        /// Returns the request from `ReturnData` only when the dialog ends with OK; otherwise
        /// returns null.
        /// </summary>
        public static PurchaseOrderRequest ShowPurchaseOrderRequestNewWindow(PurchaseOrderRequest purchaseOrderRequest)
        {
            PurchaseOrderRequest purchaseOrderRequestReturn = null;

            string caption = LorraniaGUILanguage.GetGUIText("PurchaseOrderRequestNewWindow", "Title");
            PurchaseOrderRequestNewWindow dialog = new PurchaseOrderRequestNewWindow(purchaseOrderRequest);
            UIManager.ShowDialog(caption, dialog, 435, 395);

            if (dialog.DialogResult == DialogResult.OK)
            {
                purchaseOrderRequestReturn = dialog.ReturnData as PurchaseOrderRequest;
            }

            return purchaseOrderRequestReturn;
        }

        /// <summary>
        /// `status` is passed to the dialog unchanged; the result follows the same OK-then-cast
        /// rule.
        /// </summary>
        public static PurchaseOrderRequest ShowPurchaseOrderRequestAcceptDenyWindow(PurchaseOrderRequest purchaseOrderRequest, PurchaseOrderRequestStatus status)
        {
            PurchaseOrderRequest purchaseOrderRequestReturn = null;

            string caption = LorraniaGUILanguage.GetGUIText("PurchaseOrderRequestNewWindow", "Title");
            PurchaseOrderRequestAcceptDenyWindow dialog = new PurchaseOrderRequestAcceptDenyWindow(purchaseOrderRequest, status);
            UIManager.ShowDialog(caption, dialog, 460, 525);

            if (dialog.DialogResult == DialogResult.OK)
            {
                purchaseOrderRequestReturn = dialog.ReturnData as PurchaseOrderRequest;
            }

            return purchaseOrderRequestReturn;
        }

        /// <summary>
        /// This overload and the next differ only in what the dialog is built from: an existing
        /// supplier entry here, or a whole order below.
        /// </summary>
        public static PurchaseOrderSupplier ShowPurchaseOrderSupplierDialog(PurchaseOrderSupplier purchaseOrderSupplier)
        {
            PurchaseOrderSupplier purchaseOrderSupplierReturn = null;

            string caption = LorraniaGUILanguage.GetGUIText("PurchaseOrderSupplierDialog", "Title");
            PurchaseOrderSupplierDialog dialog = new PurchaseOrderSupplierDialog(purchaseOrderSupplier);
            UIManager.ShowDialog(caption, dialog, 350, 315);

            if (dialog.DialogResult == DialogResult.OK)
            {
                purchaseOrderSupplierReturn = dialog.ReturnData as PurchaseOrderSupplier;
            }

            return purchaseOrderSupplierReturn;
        }

        public static PurchaseOrderSupplier ShowPurchaseOrderSupplierDialog(PurchaseOrder purchaseOrder)
        {
            PurchaseOrderSupplier purchaseOrderSupplierReturn = null;

            string caption = LorraniaGUILanguage.GetGUIText("PurchaseOrderSupplierDialog", "Title");
            PurchaseOrderSupplierDialog dialog = new PurchaseOrderSupplierDialog(purchaseOrder);
            UIManager.ShowDialog(caption, dialog, 350, 315);

            if (dialog.DialogResult == DialogResult.OK)
            {
                purchaseOrderSupplierReturn = dialog.ReturnData as PurchaseOrderSupplier;
            }

            return purchaseOrderSupplierReturn;
        }

        /// <summary>
        /// Returns nothing; the list is handed to the dialog, which is shown modally.
        /// </summary>
        public static void ShowAccountingExportDialog(List<PurchaseOrderReceiving> listToExport)
        {            
            string caption = LorraniaGUILanguage.GetGUIText("ImportExport", "ImportTitle");

            QBSyncPODialogUserControl dialogPO = new QBSyncPODialogUserControl(listToExport);
            // The size comes from the control's own `Width` and `Height` plus margins of 20 and
            // 50, not from fixed numbers.
            ShowDialog(caption, dialogPO, (int)dialogPO.Width + 20, (int)dialogPO.Height + 50);
        }
        
    }
}
