/*
 * Handles the data-changing and search-side actions of the purchase order receiving maintenance
 * control: deleting a receiving, attaching documents, choosing report designs and their data,
 * moving a receiving between status codes, and turning the search controls into `_criteria`.
 * Confirm, Post and Unpost follow the same order: ask the user, validate, set the status on
 * `PurchaseOrderReceiving`, mark it changed, then call `Save`. Confirm sets `_createWOIssuings`
 * only around its `Save` call, and the `EndSaveData` override creates work order issuings only
 * while that flag is set. Post stores `_updateLastCost` before saving. The search handlers all
 * write into the shared `_criteria` and return early while `IsProcessing` is true, so control
 * changes made by code are not copied back as user input. `SetupSearchControls` builds fresh
 * criteria, sets the controls to match, and then runs `CorrectSearchData`.
 */
#pragma warning disable 1591

namespace Lorrania.PurchaseOrders
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    
    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.Enums;
    using Lorrania.Client;
    using Lorrania.Client.Controls;
    using Lorrania.Client.Log;
    using Lorrania.Client.UIManager;
    using Lorrania.Client.Util;
    using Lorrania.ImportExport.Interface;
    using Lorrania.Persistence;
    using Lorrania.Persistence.PurchaseOrders;
    using Lorrania.Persistence.PurchaseOrdersParameters;
    using Lorrania.Services.Cache;
    using Lorrania.Services.PurchaseOrders.Service;
    using Lorrania.Services.WorkOrders.Service;
    using Lorrania.Services;
    using Lorrania.Controls;

    using Lorrania.PurchaseOrders.UIManager;
    using System.Data;

    using PurchaseOrderReceivingSearchByEnum = Lorrania.BusinessObjects.Enums.PurchaseOrderReceivingDictionary.PurchaseOrderReceivingSearchByEnum;

    public partial class PurchaseOrderReceivingMain : LorraniaMaintenanceWindowUserControl 
    {
        #region Methods

        /// <summary>
        /// Deletes the data.
        /// </summary>
        /// <returns></returns>
        protected override bool DeleteData() {
            // Nothing is deleted when no receiving is loaded, and the method still returns true in
            // that case.
            if (PurchaseOrderReceiving != null) {
                this.IsProcessing = true;

                try {
                    // Deletion goes through `PurchaseOrderParameter`. If it throws, the full
                    // exception text is shown, `IsProcessing` is cleared and false is returned, so
                    // no activity log is written for a failed delete.
                    PurchaseOrderParameter.DeletePurchaseOrderReceiving(PurchaseOrderReceiving);
                }
                catch (Exception exception) {
                    UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exception.ToString()));
                    this.IsProcessing = false;
                    return false;
                }

                this.IsProcessing = false;

                //
                // Save the activity logs.
                //
                _activityLogs.Add(LogActivity.CreatedBasicLog("064", string.Empty, string.Empty, string.Empty));

                // The delete entry is appended to the pending `_activityLogs`. Then every pending
                // entry, including any added earlier, is stamped with the deleted receiving's Id,
                // which is read from the in-memory object after the delete.
                for (int i = 0; i < _activityLogs.Count; i++) {
                    _activityLogs[i].PurchaseOrderReceivingFK = PurchaseOrderReceiving.Id;
                }

                try {
                    // A failure to save the logs is only reported. The receiving is already
                    // deleted at this point, so the method still returns true.
                    LogActivity.SaveActivityLogs(_activityLogs);
                }
                catch (Exception exception) {
                    UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", exception.ToString()));
                }
            }

            return true;
        }

        /// <summary>
        /// Handles the Click event of the DocumentButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void DocumentButton_Click(object sender, RoutedEventArgs e) {
            // Takes the first cached document type whose code is "011". `FirstOrDefault` gives
            // null when none matches, and that null is passed to the pick window unchanged.
            DocumentType documentType = Lorrania.Services.Cache.CachedData.DocumentTypeList.Where(documentType1 => documentType1.Code == "011").FirstOrDefault(); 

            // Documents are keyed by the receiving's Id converted to a string.
            // `PurchaseOrderReceiving.Id` is read directly, so a receiving must be loaded when
            // this button is clicked.
            UIManager.UIManager.ShowPickDocumentWindow(PurchaseOrderReceiving.Id.ToString(), documentType);

            // The document count is reloaded after `ShowPickDocumentWindow` returns, so documents
            // added or removed there are counted again.
            LoadDocumentAmount();
        }

        /// <summary>
        /// Creates the report.
        /// </summary>
        /// <param name="reportDivision">The report division.</param>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision) {
            // Stays null unless a report division with a report is given and its type code is one
            // of the three listed below. For any other code the method returns null.
            LorraniaReport lorraniaReport = null;

            if (reportDivision != null && reportDivision.Report != null) {
                // For example, a report type code of "043002" creates the
                // `ForeignCurrencyPurchaseOrderReceivingReport` design, and "043003" creates the
                // label design.
                switch (reportDivision.Report.ReportType.Code) {
                    case "043001":
                        lorraniaReport = new Lorrania.PurchaseOrders.Report.Design.HomeCurrencyPurchaseOrderReceivingReport();
                        break;
                    case "043002":
                        lorraniaReport = new Lorrania.PurchaseOrders.Report.Design.ForeignCurrencyPurchaseOrderReceivingReport();
                        break;
                    case "043003":
                        lorraniaReport = new Lorrania.PurchaseOrders.Report.Design.PurchaseOrderReceivingLabelReport();
                        break;
                }
            }

            return lorraniaReport;
        }

        /// <summary>
        /// Loads the report data.
        /// </summary>
        /// <param name="reportDivision">The report division.</param>
        /// <returns></returns>
        protected override object LoadReportData(ReportDivision reportDivision) {
            bool isLotLabel = true;

            // Each check guards the next, so a missing division, report or report type skips the
            // label branch and falls through to returning the receiving list.
            if (reportDivision != null && reportDivision.Report != null && reportDivision.Report.ReportType != null) {
                if (reportDivision.Report.ReportType.Code == "043003") {
                    // Only type "043003", the code `CreateReport` maps to the label design, needs
                    // extra input. Unless the label print option dialog returns OK, null is
                    // returned and no report data is produced.
                    if (UIManager.UIManager.ShowPurchaseOrderReceivingLabelPrintOption(PurchaseOrderReceiving) != System.Windows.Forms.DialogResult.OK) {
                        return null;
                    }

                    isLotLabel = false;
                }
            }

            // Every report gets a list holding exactly one item, the current receiving, as its
            // data.
            return new List<PurchaseOrderReceiving>() { PurchaseOrderReceiving };
        }

        /// <summary>
        /// Handles the Click event of the ConfirmButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ConfirmButton_Click(object sender, RoutedEventArgs e) {
            Confirm();
        }
        
        /// <summary>
        /// Confirms the selected purchase order receiving.
        /// </summary>
        private void Confirm()
        {
            // The new status is looked up through `_purchaseOrderReceivingStatusManager`, so
            // without it Confirm does nothing at all.
            if (_purchaseOrderReceivingStatusManager == null)
            {
                return;
            }

            // The user must accept the confirmation prompt before anything changes.
            if (ConfirmConfirm())
            {
                this.IsProcessing = true;

                // Validation gates only the status change. When `ValidateSaveData` fails, the
                // status and confirm date are left as they were, but `Save` below still runs.
                if (ValidateSaveData())
                {
                    // A confirm date that is already set is kept, so confirming again does not
                    // move it forward.
                    if (!PurchaseOrderReceiving.ConfirmDate.HasValue)
                    {
                        this.PurchaseOrderReceiving.ConfirmDate = DateTime.Now;
                    }

                    // Sets the status found under code "003" and flags `IsChanged` so the
                    // following save sees a pending change. `FindByCode` can return null if no
                    // status has that code.
                    this.PurchaseOrderReceiving.PurchaseOrderReceivingStatus = _purchaseOrderReceivingStatusManager.FindByCode("003");
                    this.PurchaseOrderReceiving.IsChanged = true;
                }

                this.IsProcessing = false;

                // The flag is raised only for this `Save` call and dropped right after it.
                // `EndSaveData` checks it, so saves started any other way create no work order
                // issuings.
                _createWOIssuings = true;

                Save();

                _createWOIssuings = false;
            }
        }

        /// <summary>
        /// Runs only for saves started by Confirm. It reloads the receiving's lines from storage.
        /// For each line whose item has `ItemTypeFK` 5 and at least one requirement, it builds one
        /// `WorkOrderIssuing` from the first requirement and saves it.
        /// </summary>
        protected override void EndSaveData() {
            if (_createWOIssuings) {
                List<PurchaseOrderReceivingLine> purchaseOrderReceivingLines = this._purchaseOrderReceivingLineManager.FindByPurchaseOrderReceivingId(PurchaseOrderReceiving.Id);

                for (int i = 0, count = purchaseOrderReceivingLines.Count; i < count; i++) {
                    PurchaseOrderReceivingLine purchaseOrderReceivingLine = purchaseOrderReceivingLines[i];

                    // Only items with `ItemTypeFK` equal to 5 qualify. A null `ItemTypeFK` does
                    // not compare equal to 5, so lines without a type are skipped.
                    if (purchaseOrderReceivingLine.Item.ItemTypeFK == 5 && purchaseOrderReceivingLine.Item.ItemTypeFK != null) {
                        List<PurchaseOrderReceivingLineRequirement> purchaseOrderReceivingLineRequirements = _purchaseOrderReceivingLineRequirementManager.FindByPurchaseOrderReceivingLineID(purchaseOrderReceivingLine.Id);

                        if (purchaseOrderReceivingLineRequirements.Count > 0) {
                            // Only the first requirement is used, even when a line has several.
                            PurchaseOrderReceivingLineRequirement purchaseOrderReceivingLineRequirement = purchaseOrderReceivingLineRequirements[0];
                            int workOrderID = -1;

                            // The requirement's `WorkOrderNumber` text is parsed as a work order
                            // Id. When parsing fails, `TryParse` sets `workOrderID` to 0,
                            // replacing the -1 above. For example, "1234" gives 1234, and "WO-12"
                            // gives 0, which is then passed to `FindById`.
                            int.TryParse(purchaseOrderReceivingLineRequirement.WorkOrderNumber, out workOrderID);

                            WorkOrder workOrder = _workOrderManager.FindById(workOrderID);
                                
                            // No issuing is created when no work order is found for the parsed Id.
                            if (workOrder != null) {
                                WorkOrderIssuing workOrderIssue = new WorkOrderIssuing();

                                workOrderIssue.Comment = string.Empty;
                                
                                // Cost prefers the line's `LandedCost` and falls back to `Price`.
                                // When both are null, `Cost` keeps whatever default the new object
                                // has.
                                if (purchaseOrderReceivingLine.LandedCost != null) {
                                    workOrderIssue.Cost = purchaseOrderReceivingLine.LandedCost;
                                }
                                else if (purchaseOrderReceivingLine.Price != null) {
                                    workOrderIssue.Cost = purchaseOrderReceivingLine.Price;
                                }
                                
                                // The issuing is stamped with today's date (no time part) and the
                                // current user, and is marked as neither dropped nor rework.
                                workOrderIssue.DateStamp = DateTime.Today;
                                workOrderIssue.DropFlag = false;
                                workOrderIssue.EmployeeFK = UserContext.CurrentUser.Id;
                                workOrderIssue.ExtendedAmount = purchaseOrderReceivingLine.ExtendedAmount;
                                workOrderIssue.ItemFK = purchaseOrderReceivingLine.ItemFK;
                                workOrderIssue.ItemInventoryLocationFK = purchaseOrderReceivingLine.ItemInventoryLocationFK;
                                workOrderIssue.LotNumber = purchaseOrderReceivingLine.LotNumber;
                                // Both `PurchaseOrderFK` and `PurchaseOrderNumber` take the line's
                                // `PurchaseOrderNumber`, and `PurchaseOrderReceivingNumber` takes
                                // the line's `PurchaseOrderReceivingFK`.
                                workOrderIssue.PurchaseOrderFK = purchaseOrderReceivingLine.PurchaseOrderNumber;
                                workOrderIssue.PurchaseOrderNumber = purchaseOrderReceivingLine.PurchaseOrderNumber;
                                workOrderIssue.PurchaseOrderReceivingNumber = purchaseOrderReceivingLine.PurchaseOrderReceivingFK;
                                // Quantity comes from the requirement's `Received` amount, not
                                // from a quantity on the receiving line.
                                workOrderIssue.Quantity = purchaseOrderReceivingLineRequirement.Received;
                                workOrderIssue.Rework = false;
                                workOrderIssue.RouterFK = workOrder.RouterFK;
                                workOrderIssue.VendorFK = PurchaseOrderReceiving.SupplierFK;
                                workOrderIssue.WorkOrderAssemblyNumber = purchaseOrderReceivingLineRequirement.WorkOrderAssemblyFK;
                                workOrderIssue.WorkOrderNumber = workOrder.Id;

                                // Each issuing is saved separately. Its bool result is ignored, so
                                // when one save fails the error is shown and the loop goes on to
                                // the next line.
                                SaveWorkOrderIssuingData(workOrderIssue);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves the work order issuing data.
        /// </summary>
        /// <returns></returns>
        private bool SaveWorkOrderIssuingData(WorkOrderIssuing woIssing) {
            // With no `_workOrderIssuingManager`, nothing is saved and true is returned. A save
            // exception shows the full exception text and returns false.
            if (_workOrderIssuingManager != null) {
                try {
                    _workOrderIssuingManager.Save(woIssing);
                }
                catch (Exception exception) {
                    UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Confirms the confirm.
        /// </summary>
        /// <returns></returns>
        private bool ConfirmConfirm()
        {
            // Returns the user's answer to the confirm prompt; `Confirm` continues only on true.
            return UIManager.UIManager.ShowConfirmationMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingMain", "ConfirmConfirmationDialogMessage"));
        }

        /// <summary>
        /// Handles the Click event of the PostButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void PostButton_Click(object sender, RoutedEventArgs e)
        {
            // A plain post passes false so the last cost is not updated.
            // `PostUpdateLastCostMenuItem` calls the same method with true.
            Post(false);
        }
        
        /// <summary>
        /// Posts the selected purchase order.
        /// </summary>
        /// <param name="updateLastCost"></param>
        private void Post(bool updateLastCost)
        {
            // Like Confirm, Post does nothing without the status manager, because the new status
            // is looked up through it.
            if (_purchaseOrderReceivingStatusManager == null)
            {
                return;
            }

            // `ConfirmPost` runs first. Because `&&` short-circuits, validation messages appear
            // only after the user has agreed to post.
            if (ConfirmPost() && ValidatePostData())
            {
                // The post date is set before the export below, so the export sees it. It stays
                // set on the object even if the export then stops the post.
                if (!PurchaseOrderReceiving.PostDate.HasValue)
                {
                    PurchaseOrderReceiving.PostDate = DateTime.Now;
                }

                //
                // quickbooks export
                //
                if (UserContext.CurrentDivision.DivisionParameter.QuickBooksIntegrationReceiving ?? false) {
                    // The division's receiving integration flag is nullable, and null counts as
                    // off. When it is on, the receiving is exported through `QuickBookInterface`
                    // before any status change.
                    QuickBookInterface quickBookInterface = new QuickBookInterface(UserContext.CurrentDivision);
                    string result = quickBookInterface.ExportReceiver(PurchaseOrderReceiving);
                    // The export succeeds only when its result text starts with "Following". Any
                    // other text is shown as a warning, and the post stops before the status
                    // changes or `Save` runs.
                    if (!result.StartsWith("Following")) {
                        UIManager.UIManager.ShowWarningMessageBox(result);
                        this.IsProcessing = false;
                        return;
                    }
                }

                this.IsProcessing = true;

                // Stores the caller's choice in `_updateLastCost` before `Save`, so the save path
                // can read which post variant was used.
                _updateLastCost = updateLastCost;

                // Sets the status found under code "004" and flags the receiving as changed so
                // `Save` persists it.
                this.PurchaseOrderReceiving.PurchaseOrderReceivingStatus = _purchaseOrderReceivingStatusManager.FindByCode("004");
                this.PurchaseOrderReceiving.IsChanged = true;

                this.IsProcessing = false;

                Save();
            }
        }

        /// <summary>
        /// Confirms the post.
        /// </summary>
        /// <returns></returns>
        private bool ConfirmPost()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingMain", "PostConfirmationDialogMessage"));
        }

        /// <summary>
        /// Validates the post data.
        /// </summary>
        /// <returns></returns>
        private bool ValidatePostData()
        {
            // Only null is rejected here, so an empty invoice number string passes. Each failing
            // check shows its warning and returns false, and the first two also move focus to the
            // field to fix.
            if (PurchaseOrderReceiving.InvoiceNumber == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingMain", "BlankInvoiceNumberValidationDialogMessage"));
                this.invoiceNumberTextBox.Focus();

                return false;
            }

            if (!this.PurchaseOrderReceiving.InvoiceDate.HasValue)
            {
                UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingMain", "BlankInvoiceDateValidationDialogMessage"));
                this.invoiceDateDatePicker.Focus();

                return false;
            }

            // The accounts payable account is read from the current division's parameters. No
            // field can fix it here, so only the warning is shown.
            if (this.UserContext.CurrentDivision.DivisionParameter.AccountsPayableAccount == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingMain", "InvalidAccountsPayableTradeAccountValidationDialogMessage"));
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Handles the Click event of the PostUpdateLastCostMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void PostUpdateLastCostMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Same post flow as the Post button, but `_updateLastCost` is set to true.
            Post(true);
        }

        /// <summary>
        /// Handles the Click event of the UnpostButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UnpostButton_Click(object sender, RoutedEventArgs e)
        {
            Unpost();
        }

        /// <summary>
        /// Unposts the selected purchase order.
        /// </summary>
        private void Unpost()
        {
            // Unpost guards on a missing receiving, not on the status manager that Confirm and
            // Post check.
            if (PurchaseOrderReceiving == null)
            {
                return;
            }

            // The user is asked first, and `CanUnpostPurchaseOrderReceiving` is consulted only
            // after the user agrees.
            if (ConfirmUnpost() && ValidateUnpostData())
            {
                this.IsProcessing = true;

                // Unposting sets the status back to code "003", the same code `Confirm` sets, then
                // saves.
                this.PurchaseOrderReceiving.PurchaseOrderReceivingStatus = _purchaseOrderReceivingStatusManager.FindByCode("003");
                this.PurchaseOrderReceiving.IsChanged = true;

                this.IsProcessing = false;

                Save();
            }
        }

        /// <summary>
        /// Confirms the unpost.
        /// </summary>
        /// <returns></returns>
        private bool ConfirmUnpost()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingMain", "UnpostConfirmationDialogMessage"));
        }

        /// <summary>
        /// Validates the unpost data.
        /// </summary>
        /// <returns></returns>
        private bool ValidateUnpostData()
        {
            // When `_purchaseOrderReceivingManager` is null, the check is skipped and unposting is
            // allowed.
            if (_purchaseOrderReceivingManager != null && !_purchaseOrderReceivingManager.CanUnpostPurchaseOrderReceiving(PurchaseOrderReceiving.Id))
            {
                UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingMain", "UnableUnpostValidationDialogMessage"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handles the SelectionChanged event of the SearchPurchaseOrderReceivingStatusComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void SearchPurchaseOrderReceivingStatusComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // `IsProcessing` is raised whenever code changes the search controls, so programmatic
            // selections are not copied into `_criteria`.
            if (this.IsProcessing)
            {
                return;
            }

            // The `as` cast gives null when the selection is not a `PurchaseOrderReceivingStatus`,
            // clearing the status criterion.
            this._criteria.PurchaseOrderReceivingStatus = this.searchPurchaseOrderReceivingStatusComboBox.SelectedItem as PurchaseOrderReceivingStatus;
        }
        
        /// <summary>
        /// Handles the SelectionChanged event of the SearchByComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void SearchByComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            // `SelectedIndex` is -1 when nothing is selected, and the cast below would fail on a
            // null `SelectedValue`.
            if (this.searchByComboBox.SelectedIndex < 0)
            {
                return;
            }

            // `SelectedValue` is cast straight to the search-by enum, so the combo box's values
            // must be of that enum type.
            this._criteria.SearchBy = (PurchaseOrderReceivingSearchByEnum)this.searchByComboBox.SelectedValue;

            // A supplier search swaps the text box for the supplier combo box, disables both date
            // pickers, and reloads the supplier list each time it is chosen.
            if (this._criteria.SearchBy == PurchaseOrderReceivingSearchByEnum.SUPPLIER)
            {
                this.searchValueTextBox.Visibility = Visibility.Hidden;
                this.searchDateRangePicker.IsEnabled = false;
                this.searchPostDateRangePicker.IsEnabled = false;
                this.searchValueComboBox.Visibility = Visibility.Visible;

                if (!this.searchValueComboBox.IsEnabled)
                {
                    this.searchValueComboBox.IsEnabled = true;
                }

                LoadSupplierComboBoxData();
            }
            else if (this._criteria.SearchBy != PurchaseOrderReceivingSearchByEnum.RECEIVING_DATE && this._criteria.SearchBy != PurchaseOrderReceivingSearchByEnum.POST_DATE)
            {
                // Any other non-date search uses the text box. Clearing and focusing it happens
                // under `IsProcessing`, so text-change handling does not treat it as user input.
                this.searchValueComboBox.Visibility = Visibility.Hidden;
                this.searchDateRangePicker.IsEnabled = false;
                this.searchValueTextBox.Visibility = Visibility.Visible;

                if (!this.searchValueTextBox.IsEnabled)
                {
                    this.searchValueTextBox.IsEnabled = true;
                }

                this.IsProcessing = true;
                this.searchValueTextBox.Text = string.Empty;
                this.searchValueTextBox.Focus();
                this.IsProcessing = false;
            }
            else
            {
                // Date searches disable whichever value control is currently visible but leave it
                // on screen.
                if (this.searchValueTextBox.Visibility == Visibility.Visible)
                {
                    this.searchValueTextBox.IsEnabled = false;
                }

                if (this.searchValueComboBox.Visibility == Visibility.Visible)
                {
                    this.searchValueComboBox.IsEnabled = false;
                }

                if (this._criteria.SearchBy == PurchaseOrderReceivingSearchByEnum.RECEIVING_DATE)
                {
                    this.searchDateRangePicker.IsEnabled = true;
                    this.IsProcessing = true;
                    // `DateTime.MinValue` means no receiving range has been chosen yet, so the
                    // picker defaults to one month back through today. For example, on 15 March it
                    // shows 15 February to 15 March.
                    if (this._criteria.DateRangeFrom == DateTime.MinValue)
                    {
                        this.searchDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
                        this.searchDateRangePicker.EndDate = DateTime.Today.Date;
                    }
                    else
                    {
                        this.searchDateRangePicker.StartDate = this._criteria.DateRangeFrom;
                        // The stored `DateRangeTo` is one day past the chosen end date (see
                        // `SearchDateRangePicker_EndDateChanged`), so one day is subtracted for
                        // display. For example, a stored 16 March shows as 15 March.
                        this.searchDateRangePicker.EndDate = this._criteria.DateRangeTo.AddDays(-1);
                    }
                    this.IsProcessing = false;
                    this.searchPostDateRangePicker.IsEnabled = false;

                }
                else if (this._criteria.SearchBy == PurchaseOrderReceivingSearchByEnum.POST_DATE) {
                    this.searchPostDateRangePicker.IsEnabled = true;
                    this.IsProcessing = true;
                    // Same defaulting and one-day display shift as the receiving date branch, but
                    // using the post date range fields.
                    if (this._criteria.PostDateRangeFrom == DateTime.MinValue) {
                        this.searchPostDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
                        this.searchPostDateRangePicker.EndDate = DateTime.Today.Date;
                    }
                    else {
                        this.searchPostDateRangePicker.StartDate = this._criteria.PostDateRangeFrom;
                        this.searchPostDateRangePicker.EndDate = this._criteria.PostDateRangeTo.AddDays(-1);
                    }
                    this.IsProcessing = false;
                    this.searchDateRangePicker.IsEnabled = false;

                }
            }
        }
        
        /// <summary>
        /// Loads the supplier combo box data.
        /// </summary>
        private void LoadSupplierComboBoxData()
        {
            // Loads the current division's cached parties into the supplier combo box under
            // `IsProcessing`, sorted and displayed by Name, so the reload does not fire search
            // handlers.
            this.IsProcessing = true;

            GenericUtil<Party>.LoadSupplierComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, this.searchValueComboBox);

            this.searchValueComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.searchValueComboBox.DisplayMemberPath = "Name";

            this.IsProcessing = false;
        }
        
        /// <summary>
        /// Handles the StartDateChanged event of the SearchDateRangePicker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedPropertyChangedEventArgs<System.Object>"/> instance containing the event data.</param>
        private void SearchDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsProcessing)
            {
                return;
            }
            
            // A cleared picker (null) leaves the last stored start date in the criteria.
            if (this.searchDateRangePicker.StartDate != null)
            {
                this._criteria.DateRangeFrom = (DateTime)this.searchDateRangePicker.StartDate;
            }
        }

        /// <summary>
        /// Handles the EndDateChanged event of the SearchDateRangePicker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedPropertyChangedEventArgs<System.Object>"/> instance containing the event data.</param>
        private void SearchDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            if (this.searchDateRangePicker.EndDate != null)
            {
                // The end date is stored one day later so times on the chosen day fall before it.
                // For example, picking 15 March stores 16 March 00:00.
                this._criteria.DateRangeTo = ((DateTime)this.searchDateRangePicker.EndDate).AddDays(1);
            }
        }

        /// <summary>
        /// Handles the StartDateChanged event of the SearchPostDateRangePicker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedPropertyChangedEventArgs<System.Object>"/> instance containing the event data.</param>
        private void SearchPostDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            if (this.searchPostDateRangePicker.StartDate != null)
            {
                // Copies the post start date unless the picker is cleared, in which case the
                // previous value is kept.
                this._criteria.PostDateRangeFrom = (DateTime)this.searchPostDateRangePicker.StartDate;
            }
        }

        /// <summary>
        /// Handles the EndDateChanged event of the SearchPostDateRangePicker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedPropertyChangedEventArgs<System.Object>"/> instance containing the event data.</param>
        private void SearchPostDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            if (this.searchPostDateRangePicker.EndDate != null)
            {
                // Stored one day past the chosen post end date, like the receiving end date. For
                // example, picking 31 May stores 1 June 00:00.
                this._criteria.PostDateRangeTo = ((DateTime)this.searchPostDateRangePicker.EndDate).AddDays(1);
            }
        }
        
        /// <summary>
        /// Validates the search data.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateSearchData()
        {
            // Text-value searches need non-blank text after trimming. A supplier search needs a
            // selection, and each date search needs both ends of its own picker. The first failing
            // check shows its message and returns false.
            if ((this._criteria.SearchBy != PurchaseOrderReceivingSearchByEnum.SUPPLIER) && (this._criteria.SearchBy != PurchaseOrderReceivingSearchByEnum.RECEIVING_DATE)
                && (this._criteria.SearchBy != PurchaseOrderReceivingSearchByEnum.POST_DATE)
                && string.IsNullOrEmpty(this.searchValueTextBox.Text.Trim()))
            {
                UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "NoDataEnteredDialogMessage"));
                return false;
            }

            if (this._criteria.SearchBy == PurchaseOrderReceivingSearchByEnum.SUPPLIER && this.searchValueComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "NoSupplierSelectedDialogMessage"));
                return false;
            }
            if (this._criteria.SearchBy == PurchaseOrderReceivingSearchByEnum.RECEIVING_DATE && this.searchDateRangePicker.StartDate == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "FromDateBlankValidationDialogMessage"));
                return false;
            }
            if (this._criteria.SearchBy == PurchaseOrderReceivingSearchByEnum.RECEIVING_DATE && this.searchDateRangePicker.EndDate == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "ToDateBlankValidationDialogMessage"));
                return false;
            }
            if (this._criteria.SearchBy == PurchaseOrderReceivingSearchByEnum.POST_DATE && this.searchPostDateRangePicker.StartDate == null) {
                UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "FromDateBlankValidationDialogMessage"));
                return false;
            }
            if (this._criteria.SearchBy == PurchaseOrderReceivingSearchByEnum.POST_DATE && this.searchPostDateRangePicker.EndDate == null) {
                UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "ToDateBlankValidationDialogMessage"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Corrects the search data.
        /// </summary>
        protected override void CorrectSearchData()
        {
            // Copies the current control values into `_criteria` just before a search. A supplier
            // search takes the selected `Party`, or null if the item is not one.
            if (this._criteria.SearchBy == PurchaseOrderReceivingSearchByEnum.SUPPLIER)
            {
                this._criteria.SearchValue = this.searchValueComboBox.SelectedItem as Party;
            }
            else if (this._criteria.SearchBy == PurchaseOrderReceivingSearchByEnum.RECEIVING_DATE)
            {
                if (this.searchDateRangePicker.StartDate != null)
                {
                    this._criteria.DateRangeFrom = (DateTime)this.searchDateRangePicker.StartDate;
                }

                if (this.searchDateRangePicker.EndDate != null)
                {
                    // The receiving end date is copied exactly as picked here, while the post date
                    // branch below adds one day.
                    this._criteria.DateRangeTo = (DateTime)this.searchDateRangePicker.EndDate;
                }

                // A reversed range is swapped. For example, from 20 March to 10 March becomes 10
                // March to 20 March.
                if (this._criteria.DateRangeTo < this._criteria.DateRangeFrom)
                {
                    DateTime dateTime = this._criteria.DateRangeTo;
                    this._criteria.DateRangeTo = this._criteria.DateRangeFrom;
                    this._criteria.DateRangeFrom = dateTime;
                }
            }
            else if (this._criteria.SearchBy == PurchaseOrderReceivingSearchByEnum.POST_DATE) {
                if (this.searchPostDateRangePicker.StartDate != null) {
                    this._criteria.PostDateRangeFrom = (DateTime)this.searchPostDateRangePicker.StartDate;
                }

                if (this.searchPostDateRangePicker.EndDate != null) {
                    // Adds one day to the post end date, matching
                    // `SearchPostDateRangePicker_EndDateChanged`, before the reversed-range swap
                    // below.
                    this._criteria.PostDateRangeTo = ((DateTime)this.searchPostDateRangePicker.EndDate).AddDays(1);
                }

                if (this._criteria.PostDateRangeTo < this._criteria.PostDateRangeFrom) {
                    DateTime dateTime = this._criteria.PostDateRangeTo;
                    this._criteria.PostDateRangeTo = this._criteria.PostDateRangeFrom;
                    this._criteria.PostDateRangeFrom = dateTime;
                }
            }
            else if (this._criteria.SearchBy == PurchaseOrderReceivingSearchByEnum.PURCHASE_ORDER_NUMBER)
            {
                // Both text-based branches store the trimmed text as the search value.
                this._criteria.SearchValue = this.searchValueTextBox.Text.Trim();
            }
            else
            {
                this._criteria.SearchValue = this.searchValueTextBox.Text.Trim();
            }

            // The division's maximum result count is used when present. Otherwise
            // `_criteria.Count` keeps the value it already had.
            if (UserContext.CurrentDivision != null && UserContext.CurrentDivision.DivisionParameter != null) {
                if (UserContext.CurrentDivision.DivisionParameter.PurchaseOrderReceiverMaximumResultCount != null) {
                    this._criteria.Count = UserContext.CurrentDivision.DivisionParameter.PurchaseOrderReceiverMaximumResultCount.Value;
                }
            }
        }
        
        /// <summary>
        /// Setups the search controls.
        /// </summary>
        protected override void SetupSearchControls()
        {
            // Replaces the criteria object entirely. The default status is the first one with code
            // "002", or null if the list has none.
            this.IsProcessing = true;

            this._criteria = new PurchaseOrderReceivingMainSearchCriteria();
            this._criteria.Division = UserContext.CurrentDivision;
            this._criteria.PurchaseOrderReceivingStatus = this._purchaseOrderReceivingStatusList.Where(purchaseOrderReceivingStatus1 => purchaseOrderReceivingStatus1.Code == "002").FirstOrDefault();

            // More than two search-by options defaults to receiving date, and one or two options
            // default to purchase order number. With no options, `SearchBy` keeps the new
            // criteria's default.
            if (this.searchByComboBox.Items.Count > 0)
            {
                if (this.searchByComboBox.Items.Count > 2)
                {
                    this._criteria.SearchBy = PurchaseOrderReceivingSearchByEnum.RECEIVING_DATE;
                }
                else
                {
                    this._criteria.SearchBy = PurchaseOrderReceivingSearchByEnum.PURCHASE_ORDER_NUMBER;
                }
            }

            this.searchPurchaseOrderReceivingStatusComboBox.SelectedItem = this._criteria.PurchaseOrderReceivingStatus;
            // These selections are made while `IsProcessing` is true, so their `SelectionChanged`
            // handlers return at once and do not rearrange the controls.
            this.searchByComboBox.SelectedValue = this._criteria.SearchBy;

            if (this._criteria.SearchBy == PurchaseOrderReceivingSearchByEnum.SUPPLIER)
            { 
                this.searchValueComboBox.SelectedItem = null; 
            }
            else
            {
                this.searchValueTextBox.Text = string.Empty;
            }
            
            // The text box is shown and the supplier combo box hidden whatever the default
            // search-by is.
            this.searchValueTextBox.Visibility = Visibility.Visible;
            this.searchValueComboBox.Visibility = Visibility.Hidden;

            // The receiving-date default gets a one-month range ending today, and the value text
            // box and post date picker are disabled.
            if (this._criteria.SearchBy == PurchaseOrderReceivingSearchByEnum.RECEIVING_DATE)
            {
                this.searchValueTextBox.IsEnabled = false;
                this.searchPostDateRangePicker.IsEnabled = false;

                this.searchDateRangePicker.IsEnabled = true;
                this.searchDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
                this.searchDateRangePicker.EndDate = DateTime.Today.Date;
            }
            else
            {
                this.searchDateRangePicker.IsEnabled = false;
            }

            // Runs while `IsProcessing` is still true, so the default picker dates and result
            // count are copied into `_criteria` without the change handlers firing.
            this.CorrectSearchData();

            this.IsProcessing = false;
        }
        
        /// <summary>
        /// Handles the Click event of the SearchSupplierButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void SearchSupplierButton_Click(object sender, RoutedEventArgs e)
        {
            // Delegates to `SearchSupplier`, which this button only triggers.
            SearchSupplier();
        }

        #endregion
    }
}

#pragma warning restore 1591
