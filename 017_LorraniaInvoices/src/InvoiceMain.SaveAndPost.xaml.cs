/*
 * Drives an invoice's edit, save, print, status-change and search behaviour inside the invoice
 * maintenance window. Edit takes a record lock first. Post, Unpost, Confirm and Unconfirm each set
 * a cached status and queue an activity log in _activityLogs, then call the inherited Save; the
 * SaveData override writes the invoice first and the queued logs after it. Printing builds a
 * report from its report-type code, fills each line's kits, and for packing slips can print the
 * invoice's stored documents. IsProcessing is shared by all handlers: it is raised around
 * code-driven changes so the change handlers return early instead of recalculating or marking the
 * invoice edited.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using static Lorrania.BusinessObjects.Enums.InvoiceDictionary;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using static Lorrania.Client.Report.Report;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence.InvoicesParameters;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.ImportExport.Interface;
using Lorrania.Invoices.Reports;
using Lorrania.Invoices.Util;

#endregion

namespace Lorrania.Invoices
{
    /// <summary>
    /// Interaction logic for InvoiceMain.xaml
    /// </summary>
	public partial class InvoiceMain : LorraniaMaintenanceWindowUserControl
	{
        #region Edit Items

        /// <summary>
        /// Switches the window into edit mode, but only once the current user holds the lock for
        /// this invoice under lock code "002".
        /// </summary>
        private void Edit()
        {
            if (this.Invoice == null)
            {
                return;
            }

            #region Check LockFile

            // An existing lock held by the current user is reused as is. A lock held by someone
            // else must be cleared before editing can go on.
            this.LockedFile = LockFile.FindLockedFile("002", this.Invoice.Id);

            if (this.LockedFile == null)
            {
                this.LockedFile = LockFile.LockAFile("002", this.UserContext, this.Invoice.Id);
            }
            else
            {
                if (this.LockedFile.User.Id != this.UserContext.CurrentUser.Id)
                {
                    string message = LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartOneDialogMessage");
                    message += this.LockedFile.User.FullName;
                    // Only users with the unlock-invoice privilege are offered the choice to take
                    // over the lock. Everyone else only gets a message naming the holder, and edit
                    // mode is not entered.
                    if (_invoicePermissions.InvoiceUnlockInvoice.AccessPrivilege == true)
                    {
                        message += LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartFourDialogMessage");
                        bool unlock = UIManager.UIManager.ShowConfirmationMessageBox(message);
                        if (unlock == true)
                        {
                            // The other user's lock is deleted before a new one is created, so the
                            // invoice ends up with a single lock owned by the current user.
                            LockFile.DeleteALockedFile(this.LockedFile);
                            this.LockedFile = LockFile.LockAFile("002", this.UserContext, this.Invoice.Id);
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        message += LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartThreeDialogMessage");
                        UIManager.UIManager.ShowInformationMessageBox(message);
                        return;
                    }
                }
            }


            #endregion

            // The mode is set and the grid, controls and buttons are refreshed only after the lock
            // checks pass; each early return leaves the window in its previous mode.
            _mode = FileMode.Edit;
            SetupLinesDataGrid();
            SetControlsStatus();
            SetMainButtonsStatus();
        }

        #endregion

        #region Save Invoice

        /// <summary>
        /// Save check: a term is required. The same check is repeated in ValidatePostData.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (this.Invoice.Term == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "TermsBlankValidationDialogMessage"));

                return false;
            }

            return true;
        }

        /// <summary>
        /// Gives every line and salesperson that has no parent a reference back to this invoice, so
        /// rows added in the UI are tied to it when saved. Rows that already have an Invoice are
        /// left as they are.
        /// </summary>
        protected override void CorrectSaveData()
        {
            #region Invoice Lines

            int invoiceLineCount = this.Invoice.InvoiceLineList.Count;
            for (int i = 0; i < invoiceLineCount; i++)
            {
                InvoiceLine invoiceLine = this.Invoice.InvoiceLineList[i];
                if (invoiceLine.Invoice == null)
                {
                    invoiceLine.Invoice = this.Invoice;
                }
            }

            #endregion

            #region Invoice Salesperson

            int invoiceSalespersonCount = this.Invoice.InvoiceSalespersonList.Count;
            for (int i = 0; i < invoiceSalespersonCount; i++)
            {
                InvoiceSalesperson invoiceSalesperson = this.Invoice.InvoiceSalespersonList[i];
                if (invoiceSalesperson.Invoice == null)
                {
                    invoiceSalesperson.Invoice = this.Invoice;
                }
            }

            #endregion
        }

        /// <summary>
        /// When Invoice is null, nothing is written and true is still returned. A failed invoice
        /// save shows the exception, clears IsProcessing and returns false, and any queued activity
        /// logs are not written.
        /// </summary>
        protected override bool SaveData()
        {
            #region Invoice

            if (this.Invoice != null)
            {
                this.IsProcessing = true;
                try
                {
                    InvoiceParameter.SaveInvoice(this.Invoice);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveInvoiceErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;

                    return false;
                }

                #region Save Activity Logs

                // Logs queued by Post, Unpost, Confirm or Unconfirm are written only after the
                // invoice save succeeds, so they can take its Id. A null line means only InvoiceFK
                // is set.
                if (_activityLogs.Count > 0)
                {
                    CreateLineActivityLogs(_activityLogs, null);
                }

                #endregion

                // A log-save failure is reported inside CreateLineActivityLogs and does not change
                // the result, so the edit flag is cleared and true is returned either way.
                this.IsEdit = false;
                this.IsProcessing = false;
            }

            #endregion

            return true;
        }

        /// <summary>
        /// Stamps each log with the invoice Id, and with the line Id when a line is given, then
        /// saves them all in one call. An exception is shown to the user and not rethrown, so
        /// callers carry on as if the logs were saved.
        /// </summary>
        private void CreateLineActivityLogs(List<ActivityLog> logs, InvoiceLine invoiceLine)
        {
            #region Save Activity Logs

            int count = logs.Count;
            for (int i = 0; i < count; i++)
            {
                logs[i].InvoiceFK = this.Invoice.Id;
                if (invoiceLine != null)
                {
                    logs[i].InvoiceLineFK = invoiceLine.Id;
                }
            }

            try
            {
                LogActivity.SaveActivityLogs(logs);
            }
            catch (Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", ex.ToString()));
            }

            #endregion
        }

        #endregion

        #region Reset Invoice

        protected override void ResetData()
        {
            base.ResetData();
        }

        #endregion

        #region Print

        /// <summary>
        /// Maps the report-type code to a report class: "007001" gives InvoiceReport, "007002"
        /// InvoiceWithKitReport, "007003" PackingSlipReport and "007004" PackingSlipWithKitReport.
        /// Any other code, or a missing division or report, returns null.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            #region Report

            LorraniaReport report = null;
            if (reportDivision != null && reportDivision.Report != null)
            {
                string reportTypeCode = reportDivision.Report.ReportType.Code;
                switch (reportTypeCode)
                {
                    case "007001":
                        report = new Reports.InvoiceReport();
                        break;
                    case "007002":
                        report = new InvoiceWithKitReport();
                        break;
                    case "007003":
                        report = new PackingSlipReport();
                        break;
                    case "007004":
                        report = new PackingSlipWithKitReport();
                        break;
                }
            }

            #endregion

            return report;
        }

        /// <summary>
        /// Returns a one-item list holding the current invoice as the report's data source. When
        /// _kitManager is null, the invoice is added without loading kits or a sales order.
        /// </summary>
        protected override object LoadReportData()
        {
            #region For Invoice Inormation

            List<Invoice> reportDataSource = new List<Invoice>();
            if (_kitManager != null)
            {
                // All kits for the invoice are fetched in one call and then split per line in
                // memory below.
                List<Kit> kits = _kitManager.FindByInvoiceId(this.Invoice.Id);

                #region Kit for each line

                int invoiceLineCount = this.Invoice.InvoiceLineList.Count;
                for (int invoiceLineIndex = 0; invoiceLineIndex < invoiceLineCount; invoiceLineIndex++)
                {
                    InvoiceLine currentInvoiceLine = this.Invoice.InvoiceLineList[invoiceLineIndex];

                    #region check if sales order exist

                    // Only the first line is checked for a sales order link. Its sales order
                    // becomes the invoice's SalesOrder, which leaves the later lines' references
                    // unread.
                    if (invoiceLineIndex == 0)
                    {
                        if (currentInvoiceLine.SalesOrderLineReferenceNumber != null)
                        {
                            // JobNumber is cast to int, so a first line that has a sales order
                            // reference must also have a JobNumber. The invoice's SalesOrder is
                            // set only when both the sales order line and its SalesOrderFK are
                            // found.
                            var salesOrderLine = _SalesOrderLineManager.FindByJobNumber((int)currentInvoiceLine.JobNumber);

                            if (salesOrderLine != null)
                            {
                                if (salesOrderLine.SalesOrderFK != null)
                                {
                                    this.Invoice.SalesOrder = _SalesOrderManager.FindById((int)salesOrderLine.SalesOrderFK);
                                }
                            }
                        }
                    }

                    #endregion
                    
                    // Each line gets a fresh collection of the kits whose InvoiceLineFK equals its
                    // Id. Kits with a null InvoiceLineFK attach to no line.
                    currentInvoiceLine.KitList = new System.Collections.ObjectModel.ObservableCollection<Kit>(kits.Where(kit1 => kit1.InvoiceLineFK == currentInvoiceLine.Id && kit1.InvoiceLineFK != null).ToList());
                }

                #endregion
            }
            reportDataSource.Add(this.Invoice);
            #endregion
            return reportDataSource;
        }

        /// <summary>
        /// After printing, offers to print the documents attached to the invoice. This happens only
        /// for the two packing-slip report types ("007003", "007004"), only for standard output and
        /// only for the print action.
        /// </summary>
        protected override void EndPrintReport(ReportDivision reportDivision, ReportOutput reportOutput, ReportAction reportAction, bool useDefaultPrinter, string printerName)
        {
            #region Attach Documents

            if (_documentManager != null)
            {
                Report report = reportDivision.Report;
                if (report != null)
                {
                    ReportType reportType = report.ReportType;
                    if (reportType.Code == "007003" || reportType.Code == "007004")
                    {
                        if (reportOutput == ReportOutput.Standard && reportAction == ReportAction.Print)
                        {
                            #region Get KeepDocumentOnFile Condition

                            // Attached documents are offered when there is no customer, or when
                            // the customer's KeepDocumentOnFile is true or unset. Only an explicit
                            // false suppresses them.
                            bool whetherToDisplay = true;

                            Party customer = this.Invoice.Customer;
                            if (customer != null)
                            {
                                bool? keepDocument = customer.KeepDocumentOnFile;

                                whetherToDisplay = keepDocument == true || keepDocument == null;
                            }

                            #endregion

                            if (whetherToDisplay == true)
                            {
                                List<Document> documents = _documentManager.FindByInvoiceId(this.Invoice.Id, true, true);

                                int documentCount = documents.Count;

                                if (documentCount > 0)
                                {
                                    // The user is asked once for the whole set. On yes, every
                                    // document is printed in list order.
                                    if (UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMain", "PrintAssociatedDocumentsConfirmationDialogMessage")) == true)
                                    {
                                        for (int i = 0; i < documentCount; i++)
                                        {
                                            Document document = documents[i];
                                            // The report's printer choice carries over: the
                                            // default printer, or the named printer otherwise.
                                            if (useDefaultPrinter == true)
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

            #endregion
        }

        #endregion

        #region Customer Work Items

        private void SearchCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            SearchCustomer();
        }

        /// <summary>
        /// Opens the advanced party search with name-and-address searching selected and the other
        /// options at zero or empty. The chosen party comes back through the ref argument. When the
        /// dialog returns no party, the invoice is left untouched and not marked edited.
        /// </summary>
        private void SearchCustomer()
        {
            int searchInNameAndAddress = 1;
            int searchInFields = 0, matchBy = 0;
            string alphaCode = string.Empty;
            Party selectedCustomer = null;

            UIManager.UIManager.ShowPartyAdvanceSearchDialog(
                ref searchInNameAndAddress,
                ref searchInFields,
                ref matchBy,
                ref alphaCode,
                null,
                true,
                ref selectedCustomer,
                PartySearchEnum.Invoice,
                false);

            if (selectedCustomer != null)
            {
                SetupCustomer(selectedCustomer);
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Copies the customer's data into the invoice for the current division. IsProcessing is
        /// raised meanwhile, so change handlers in this class that fire during the copy return
        /// early.
        /// </summary>
        private void SetupCustomer(Party customer)
        {
            this.IsProcessing = true;
            InvoiceParameter.CopyFromCustomer(this.Invoice, customer, this.UserContext.CurrentDivision);

            #region Set Ship to Address to all lines

            // Every line's shipping address is replaced with the invoice's new one, so addresses
            // set per line before the customer change are overwritten.
            int count = this.Invoice.InvoiceLineList.Count;

            for (int current = 0; current < count; current++)
            {
                InvoiceLine invoiceLine = this.Invoice.InvoiceLineList[current];
                invoiceLine.ShippingAddress = this.Invoice.ShippingAddress;
            }

            #endregion

            this.IsProcessing = false;
        }

        private void EditCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            EditCustomer();
        }

        /// <summary>
        /// Opens the party maintenance window for the invoice's current customer.
        /// </summary>
        private void EditCustomer()
        {
            Lorrania.Maintenance.UIManager.UIManager.ShowPartyMaintenanceWindow(this.Invoice.Customer);
        }

        #endregion

        #region Post

        private void PostButton_Click(object sender, RoutedEventArgs e)
        {
            Post();
        }

        /// <summary>
        /// Posts the invoice in a fixed order: confirm with the user, validate, fill in missing
        /// dates, export to QuickBooks when enabled, then set status "004", queue log "031" and
        /// save. Declining or failing validation leaves the invoice unchanged.
        /// </summary>
        private void Post()
        {
            if (this.Invoice == null)
            {
                return;
            }

            if (ConfirmPost() == true && ValidatePostData() == true)
            {
                this.IsProcessing = true;

                // Existing dates are kept. A missing payment due date becomes today with no time
                // part, while a missing post date takes the current date and time.
                if (this.Invoice.PaymentDueDate == null)
                {
                    this.Invoice.PaymentDueDate = DateTime.Today;
                }

                if (this.Invoice.PostDate == null)
                {
                    this.Invoice.PostDate = DateTime.Now;
                }

                #region Export to QuickBook

                // Only a value of true for the division's integration flag triggers the export;
                // false and null both skip it.
                if(this.UserContext.CurrentDivision.DivisionParameter.UseQuickBookIntegration==true)
                {
                    QuickBookInterface quickBook = new QuickBookInterface(this.UserContext.CurrentDivision);

                    string exportMessage = quickBook.ExportInvoice(this.Invoice);

                    // Only a message starting with "Following" lets posting go on. Any other
                    // message is shown as a warning and posting stops before the status changes or
                    // anything is saved, though the default dates set above stay on the invoice.
                    if (!exportMessage.StartsWith("Following"))
                    {
                        UIManager.UIManager.ShowWarningMessageBox(exportMessage);
                        this.IsProcessing = false;
                        return;
                    }
                }

                #endregion

                // The status comes from the cached status list by code. FirstOrDefault gives null
                // when no cached status has code "004".
                this.Invoice.InvoiceStatus = CachedData.InvoiceStatusList.Where(invoiceStatus1 => invoiceStatus1.Code == "004").FirstOrDefault();
                this.Invoice.IsChanged = true;

                // The log is only queued here. SaveData writes it after the invoice save succeeds,
                // using the saved Id.
                _activityLogs.Add(LogActivity.CreatedBasicLog("031", string.Empty, string.Empty, string.Empty));

                this.IsProcessing = false;

                Save();
            }
        }

        /// <summary>
        /// Returns true only when the user agrees in the confirmation box.
        /// </summary>
        private bool ConfirmPost()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMain", "PostInvoiceConfirmationDialogMessage"));
        }

        /// <summary>
        /// Posting needs a term. When the division's accounting flag is true, the division must
        /// also have an accounts-receivable trade account. A null flag counts as off.
        /// </summary>
        private bool ValidatePostData()
        {
            if (this.Invoice.Term == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "TermsBlankValidationDialogMessage"));

                return false;
            }

            bool? miesolutionsAccounting = this.UserContext.CurrentDivision.DivisionParameter.LORRANIASolutionsAccounting;
            if (miesolutionsAccounting == true && this.UserContext.CurrentDivision.DivisionParameter.AccountsReceivableTradeAccount == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMain", "InvalidAccountsReceivableTradeAccountValidationDialogMessage"));

                return false;
            }

            return true;
        }

        #endregion

        #region Unpost

        private void UnpostButton_Click(object sender, RoutedEventArgs e)
        {
            Unpost();
        }

        /// <summary>
        /// Moves the invoice back to status "003" and queues log "033", after the user confirms and
        /// the invoice manager allows it.
        /// </summary>
        private void Unpost()
        {
            if (this.Invoice == null)
            {
                return;
            }

            if (ConfirmUnpost() == true && ValidateUnpostData() == true)
            {
                this.IsProcessing = true;

                this.Invoice.InvoiceStatus = CachedData.InvoiceStatusList.Where(invoiceStatus1 => invoiceStatus1.Code == "003").FirstOrDefault();
                this.Invoice.IsChanged = true;

                _activityLogs.Add(LogActivity.CreatedBasicLog("033", string.Empty, string.Empty, string.Empty));

                this.IsProcessing = false;

                Save();
            }
        }

        private bool ConfirmUnpost()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMain", "UnpostInvoiceConfirmationDialogMessage"));
        }

        /// <summary>
        /// When _invoiceManager is null the check is skipped and unposting is allowed. Otherwise
        /// the manager decides by invoice Id.
        /// </summary>
        private bool ValidateUnpostData()
        {
            if (_invoiceManager != null)
            {
                if (_invoiceManager.CanUnpostInvoice(this.Invoice.Id) == false)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMain", "UnableUnpostValidationDialogMessage"));

                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Confirm

        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            Confirm();
        }

        /// <summary>
        /// Sets status "003" and queues log "030", then saves. Unlike Post and Unpost, IsProcessing
        /// is not raised around these changes.
        /// </summary>
        private void Confirm()
        {
            if (this.Invoice == null)
            {
                return;
            }

            if (ConfirmConfirm() == true)
            {
                this.Invoice.InvoiceStatus = CachedData.InvoiceStatusList.Where(invoiceStatus1 => invoiceStatus1.Code == "003").FirstOrDefault();
                // A confirmed date that is already set is kept, so confirming again after an
                // unconfirm keeps the first date.
                if (this.Invoice.ConfirmedDate == null)
                {
                    this.Invoice.ConfirmedDate = DateTime.Today;
                }
                this.Invoice.IsChanged = true;

                _activityLogs.Add(LogActivity.CreatedBasicLog("030", string.Empty, string.Empty, string.Empty));

                Save();
            }
        }

        private bool ConfirmConfirm()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMain", "ConfirmInvoiceConfirmationDialogMessage"));
        }

        #endregion

        #region Unconfirm

        private void UnconfirmButton_Click(object sender, RoutedEventArgs e)
        {
            Unconfirm();
        }

        /// <summary>
        /// Sets status "002" and queues log "032", then saves. ConfirmedDate is left as it was.
        /// </summary>
        private void Unconfirm()
        {
            if (this.Invoice == null)
            {
                return;
            }

            if (ConfirmUnconfirm() == true)
            {
                this.Invoice.InvoiceStatus = CachedData.InvoiceStatusList.Where(invoiceStatus1 => invoiceStatus1.Code == "002").FirstOrDefault();
                this.Invoice.IsChanged = true;

                _activityLogs.Add(LogActivity.CreatedBasicLog("032", string.Empty, string.Empty, string.Empty));

                Save();
            }
        }

        private bool ConfirmUnconfirm()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMain", "UnconfirmInvoiceConfirmationDialogMessage"));
        }

        #endregion

        #region Document

        /// <summary>
        /// Opens the document picker for this invoice, with the Id passed as a string and the
        /// cached document type "001" (null if none has that code).
        /// </summary>
        private void DocumentButton_Click(object sender, RoutedEventArgs e)
        {
            #region Document Type

            DocumentType documentType = CachedData.DocumentTypeList.Where(documentType1 => documentType1.Code == "001").FirstOrDefault();

            #endregion

            UIManager.UIManager.ShowPickDocumentWindow(this.Invoice.Id.ToString(), documentType);
        }

        #endregion

        #region Events

        #region Calculate Text Boxes

        /// <summary>
        /// A user edit to one of the calculation fields recalculates the invoice and marks it
        /// edited. Changes made while IsProcessing is set are ignored, which stops the
        /// recalculation from triggering itself again.
        /// </summary>
        private void CalculateTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsProcessing == true)
            {
                return;
            }

            RecalculcateInvoice();

            ChangeEditStatus();
        }

        #endregion

        #region Ship Date

        /// <summary>
        /// A ship date change recomputes the payment due date, which the invoice object derives.
        /// The terms handler below does the same thing when the terms change.
        /// </summary>
        private void ShipDateDatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsProcessing == true)
            {
                return;
            }

            CalculatePaymentDueDate();

            ChangeEditStatus();
        }

        /// <summary>
        /// IsProcessing is raised around the recalculation, so a due-date change it causes is not
        /// taken as a user edit by the guarded handlers.
        /// </summary>
        private void CalculatePaymentDueDate()
        {
            this.IsProcessing = true;

            this.Invoice.CalculatePaymentDueDate();

            this.IsProcessing = false;
        }

        private void TermsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing == true)
            {
                return;
            }

            CalculatePaymentDueDate();

            ChangeEditStatus();
        }

        #endregion

        #region Search Criteria

        private void SearchInvoiceStatusComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing == true)
            {
                return;
            }

            // The as cast leaves the criteria status null when the selected item is not an
            // InvoiceStatus.
            _criteria.InvoiceStatus = this.searchInvoiceStatusComboBox.SelectedItem as InvoiceStatus;
        }

        private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing == true)
            {
                return;
            }

            // A negative index means the selection was cleared. SelectedValue would then be null,
            // and casting null to the enum would throw.
            if (searchByComboBox.SelectedIndex < 0)
                return;

            _criteria.InvoiceSearchByEnum = (InvoiceSearchByEnum)searchByComboBox.SelectedValue;

            // Three input modes: customer name uses the customer combo box, ship date uses the
            // date range picker, and every other search field uses the text box.
            if (_criteria.InvoiceSearchByEnum == InvoiceSearchByEnum.CustomerName)
            {
                searchValueTextBox.Visibility = Visibility.Hidden;
                searchDateRangePicker.IsEnabled = false;
                searchValueComboBox.Visibility = Visibility.Visible;
                if (searchValueComboBox.IsEnabled == false)
                {
                    searchValueComboBox.IsEnabled = true;
                }
                LoadCustomerComboBoxData();
            }
            else if (_criteria.InvoiceSearchByEnum != InvoiceSearchByEnum.ShipDate)
            {
                searchValueComboBox.Visibility = Visibility.Hidden;
                searchDateRangePicker.IsEnabled = false;
                searchValueTextBox.Visibility = Visibility.Visible;
                if (searchValueTextBox.IsEnabled == false)
                {
                    searchValueTextBox.IsEnabled = true;
                }
                // The text box is cleared under IsProcessing so that switching search fields
                // starts from an empty value without raising guarded handlers.
                this.IsProcessing = true;
                searchValueTextBox.Text = string.Empty;
                this.IsProcessing = false;
            }
            else
            {
                #region Search by Date

                // In ship-date mode the other inputs keep their visibility but are disabled, so
                // only the date range can be edited.
                if (searchValueTextBox.Visibility == Visibility.Visible)
                {
                    searchValueTextBox.IsEnabled = false;
                }
                if (searchValueComboBox.Visibility == Visibility.Visible)
                {
                    searchValueComboBox.IsEnabled = false;
                }
                searchDateRangePicker.IsEnabled = true;

                this.IsProcessing = true;

                // A DateRangeFrom of DateTime.MinValue means no range has been picked yet, so the
                // picker defaults to one month before today through today.
                if (_criteria.DateRangeFrom == DateTime.MinValue)
                {
                    searchDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
                    searchDateRangePicker.EndDate = DateTime.Today.Date;
                }
                else
                {
                    searchDateRangePicker.StartDate = _criteria.DateRangeFrom;
                    // EndDateChanged stores the picked end date plus one day, so one day is taken
                    // off here to show the date the user picked: a stored day 11 is shown as day
                    // 10.
                    searchDateRangePicker.EndDate = _criteria.DateRangeTo.AddDays(-1);
                }

                this.IsProcessing = false;

                #endregion
            }
        }

        /// <summary>
        /// Fills the search combo box with the cached parties of the current division, sorted and
        /// shown by Name. IsProcessing is raised so the refill does not run guarded handlers.
        /// </summary>
        private void LoadCustomerComboBoxData()
        {
            this.IsProcessing = true;

            GenericUtil<Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, searchValueComboBox);

            searchValueComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            searchValueComboBox.DisplayMemberPath = "Name";

            this.IsProcessing = false;
        }

        private void SearchDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsProcessing == true)
            {
                return;
            }

            // A null start date leaves the previous DateRangeFrom in place.
            if (searchDateRangePicker.StartDate != null)
            {
                _criteria.DateRangeFrom = (DateTime)searchDateRangePicker.StartDate;
            }
        }

        private void SearchDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsProcessing == true)
            {
                return;
            }

            // The criteria keep the day after the picked end date: picking day 10 stores day 11. A
            // null end date keeps the previous value.
            if (searchDateRangePicker.EndDate != null)
            {
                _criteria.DateRangeTo = ((DateTime)searchDateRangePicker.EndDate);
                _criteria.DateRangeTo = _criteria.DateRangeTo.AddDays(1);
            }
        }

        #endregion

        #endregion

        #region Search Invoice

        /// <summary>
        /// Checks that the active search mode has input. Text-based fields need non-blank trimmed
        /// text, customer name needs a selected customer, and ship date needs both a start and an
        /// end date. The first missing value is reported as an error.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            if (_criteria.InvoiceSearchByEnum != InvoiceSearchByEnum.CustomerName && _criteria.InvoiceSearchByEnum != InvoiceSearchByEnum.ShipDate && searchValueTextBox.Text.Trim().Length == 0)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDataEnteredDialogMessage"));

                return false;
            }
            else if (_criteria.InvoiceSearchByEnum == InvoiceSearchByEnum.CustomerName && searchValueComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoCustomerSelectedDialogMessage"));

                return false;
            }
            if (_criteria.InvoiceSearchByEnum == InvoiceSearchByEnum.ShipDate)
            {
                if (searchDateRangePicker.StartDate == null)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "FromDateBlankValidationDialogMessage"));

                    return false;
                }
            }
            if (_criteria.InvoiceSearchByEnum == InvoiceSearchByEnum.ShipDate)
            {
                if (searchDateRangePicker.EndDate == null)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ToDateBlankValidationDialogMessage"));

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Copies the search input into the criteria before the search. Customer mode stores the
        /// selected Party, ship-date mode stores the picker dates, and every other mode stores the
        /// trimmed text.
        /// </summary>
        protected override void CorrectSearchData()
        {
            if (_criteria.InvoiceSearchByEnum == InvoiceSearchByEnum.CustomerName)
            {
                _criteria.SearchValue = searchValueComboBox.SelectedItem as Party;
            }
            else if (_criteria.InvoiceSearchByEnum == InvoiceSearchByEnum.ShipDate)
            {
                #region Get DateRange From & To

                if (searchDateRangePicker.StartDate != null)
                {
                    _criteria.DateRangeFrom = (DateTime)searchDateRangePicker.StartDate;
                }
                if (searchDateRangePicker.EndDate != null)
                {
                    // The picked end date is stored here as it stands, without the extra day
                    // EndDateChanged adds.
                    _criteria.DateRangeTo = (DateTime)searchDateRangePicker.EndDate;
                }

                // A reversed range is swapped so From is never later than To. For example, picking
                // a start of day 20 and an end of day 5 searches from day 5 to day 20.
                if (_criteria.DateRangeTo < _criteria.DateRangeFrom)
                {
                    DateTime tempDate = _criteria.DateRangeTo;
                    _criteria.DateRangeTo = _criteria.DateRangeFrom;
                    _criteria.DateRangeFrom = tempDate;
                }

                #endregion
            }
            else
            {
                _criteria.SearchValue = searchValueTextBox.Text.Trim();
            }

            // The result limit is taken from the division's InvoiceMaximumResultCount only when
            // the division, its parameters and that value are all present. Otherwise the criteria
            // keep their earlier Count.
            if (this.UserContext.CurrentDivision != null && this.UserContext.CurrentDivision.DivisionParameter != null)
            {
                if (this.UserContext.CurrentDivision.DivisionParameter.InvoiceMaximumResultCount != null)
                {
                    _criteria.Count = this.UserContext.CurrentDivision.DivisionParameter.InvoiceMaximumResultCount.Value;
                }
            }
        }

        #endregion
	}
}
