/*
 * Handles the print and record-navigation hooks that the maintenance window base class overrides
 * for the work order screen. After a report prints, EndPrintReport may send the documents linked
 * to the current work order to the same printer choice, but only for two report type codes, only
 * on a real print, and only with the user's confirmation. The paging methods move through work
 * orders by loading them with the manager and passing each found one to OpenExist. Previous and
 * next step the current Id by one, so a missing Id stops navigation with a warning rather than
 * skipping ahead.
 */
using System.Collections.Generic;
using System.Windows;
using Lorrania.BusinessObjects;
using static Lorrania.Client.Report.Report;
using Lorrania.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.Util;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderMain.xaml
    /// </summary>
    public partial class WorkOrderMain : Client.Controls.LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Sets no additional report parameters.
        /// </summary>
        /// <param name="report">Selected report</param>
        protected override void SetReportParameters(LorraniaReport report)
        { }

        /// <summary>
        /// Perform additional tasks after printing a report.
        /// </summary>
        /// <param name="reportDivision">Selected report division to be printed</param>
        /// <param name="reportOutput">Selected report output</param>
        /// <param name="reportAction">Selected report action</param>
        /// <param name="useDefaultPrinter">Use default printer flag.</param>
        /// <param name="printerName">Printer name if use default printer is not used.</param>
        protected override void EndPrintReport(ReportDivision reportDivision, ReportOutput reportOutput, ReportAction reportAction, bool useDefaultPrinter, string printerName)
        {
            // Without a document manager there is no way to look up linked documents, so nothing
            // extra happens after printing.
            if (null != _documentManager)
            {
                Lorrania.BusinessObjects.Report report = reportDivision.Report;

                if (null != report)
                {
                    ReportType reportType = report.ReportType;
                    // Only these two report type codes trigger printing of linked documents; every
                    // other report ends here.
                    if (reportType.Code == "049001" || reportType.Code == "049005")
                    {
                        // Both the output and the action must be Print, so any other output or
                        // action for these reports prints no linked documents.
                        if (reportOutput == ReportOutput.Print &&
                            reportAction == ReportAction.Print)
                        {
                            //Print Associated Documents
                            bool keepDocumentOnFile = true;
                            Party customer = WorkOrder.Customer;

                            if (null != customer)
                            {
                                bool? custKeepDocOnFile = customer.KeepDocumentOnFile;
                                // Only an explicit false turns printing off: a customer flag of
                                // true or null gives true, and false gives false. A work order
                                // with no customer keeps the default of true.
                                keepDocumentOnFile = (custKeepDocOnFile.GetValueOrDefault() || !custKeepDocOnFile.HasValue) ? true : false;
                            }

                            if (keepDocumentOnFile)
                            {
                                //Find Work Order Reference
                                List<Document> documents = _documentManager.FindByWorkOrderId(WorkOrder.Id, true, true);

                                //Only ask for confirmation if there are associated documents.
                                int count = documents.Count;
                                // The && short-circuits, so the confirmation dialog appears only
                                // when at least one document was found; declining it prints
                                // nothing.
                                if (count > 0 &&
                                    UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "PrintAssociatedDocumentsConfirmationDialogMessage")))
                                {
                                    //Print Associated Documents
                                    for (int i = 0; i < count; i++)
                                    {
                                        Document document = documents[i];
                                        // The report's printer choice is reused, and printerName
                                        // is passed on only when the default printer is not used.
                                        if (useDefaultPrinter)
                                        {
                                            Lorrania.Client.Util.Util.PrintDocument(document);   
                                        }
                                        else
                                        {
                                            Lorrania.Client.Util.Util.PrintDocument(document, printerName);
                                        }
                                        
                                    }
                                }              
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Fetches the first work order
        /// </summary>
        protected override void GetFirst()
        {
            WorkOrder workOrder = _workOrderManager.FindFirst();
            if (null != workOrder)
            {
                OpenExist(workOrder);
            }
            else
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "NoWorkOrderFoundDialogMessage"));
            }
        }

        /// <summary>
        /// Fetches the previous work order
        /// </summary>
        protected override void GetPrevious()
        {
            // With no work order open there is no Id to step from, so the call returns quietly
            // with no message.
            if (null == WorkOrder)
            {
                return;
            }

            // For an open work order with Id 5 this is 4. An Id of 1 gives 0, which is caught
            // below without querying the manager.
            int id = WorkOrder.Id - 1;
            if (0 == id)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "NoWorkOrderFoundDialogMessage"));
                return;
            }
                
            // Ids are not scanned for gaps: if no work order comes back for Id - 1, the warning
            // appears and the current work order stays open.
            WorkOrder workOrder = _workOrderManager.FindById(id);
            if (null != workOrder)
            {
                OpenExist(workOrder);
            }
            else
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "NoWorkOrderFoundDialogMessage"));
            }
        }

         /// <summary>
        /// Fetches the next work order
        /// </summary>
        protected override void GetNext()
        {
            if (null == WorkOrder)
            {
                return;
            }

            // There is no upper bound check here; past the highest Id the lookup is expected to
            // return null, which shows the warning.
            int id = WorkOrder.Id + 1;
            WorkOrder workOrder = _workOrderManager.FindById(id);
            if (null != workOrder)
            {
                OpenExist(workOrder);
            }
            else
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "NoWorkOrderFoundDialogMessage"));
            }
        }

        /// <summary>
        /// Fetches the last work order
        /// </summary>
        protected override void GetLast()
        {
            // Unlike GetFirst, which shows an error box, an empty result here shows only a
            // warning.
            WorkOrder workOrder = _workOrderManager.FindLast();
            if (null != workOrder)
            {
                OpenExist(workOrder);
            }
            else
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "NoWorkOrderFoundDialogMessage"));
            }
        }
    }
}
