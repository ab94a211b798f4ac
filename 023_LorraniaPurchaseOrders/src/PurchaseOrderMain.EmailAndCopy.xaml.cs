/*
 * Emails a purchase order report to one supplier, copies a purchase order with its lines and
 * requirements, moves between purchase orders by id, and handles several menu and button events of
 * the purchase order window. For email, ProcessEmail fills in the supplier's contact, supplier
 * party and billing address from cached data and managers. GetEmailReport then saves a
 * ReportDivision and loads the report layout over the order, and ProcessEmail sends it with the
 * current division's SMTP settings. ValidateSendEmail checks the same settings that ProcessEmail
 * unwraps with .Value. CopyData builds an unsaved copy tree, and SaveCopyData persists it and
 * writes an activity log.
 */
namespace Lorrania.PurchaseOrders
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.Enums;
    using Lorrania.Client.Controls;
    using Lorrania.Client.Log;
    using Lorrania.Client.UIManager;
    using Lorrania.Client.Util;
    using Lorrania.Controls;
    using Lorrania.PurchaseOrders.UIManager;
    using Lorrania.Resources;
    using Lorrania.Services;
    using Lorrania.Services.Cache;
    using Lorrania.Services.Maintenance.Service;
    using Lorrania.Services.PurchaseOrders.Service;

    /// <summary>
    /// Interaction logic for PurchaseOrderMain.xaml
    /// </summary>
    public partial class PurchaseOrderMain : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Prepares data, builds the report, and sends the purchase order report by
        /// email from a particular address.
        /// </summary>
        private bool ProcessEmail(PurchaseOrderSupplier purchaseOrderSupplier, PurchaseOrder purchaseOrder, String body, String subject)
        {
            //-----------------------------------------------------------------
            // Prepares data
            //-----------------------------------------------------------------
            // Display single one PO for this supplier in the report
            purchaseOrder.PurchaseOrderSupplierList = new System.Collections.ObjectModel.ObservableCollection<PurchaseOrderSupplier>();

            // The contact is looked up in the cached party list only when it is not already loaded
            // and a ContactFK exists; FirstOrDefault leaves it null when no party has that id.
            if (purchaseOrderSupplier.Contact == null)
            {
                if (purchaseOrderSupplier.ContactFK != null)
                {
                    purchaseOrderSupplier.Contact = (from p in CachedData.PartyList
                                                     where p.Id == purchaseOrderSupplier.ContactFK.Value
                                                     select p).FirstOrDefault();
                }
            }

            // The supplier party is resolved the same way from SupplierFK, so an already loaded
            // Supplier is kept as it is.
            if (purchaseOrderSupplier.Supplier == null)
            {
                if (purchaseOrderSupplier.SupplierFK != null)
                {
                    purchaseOrderSupplier.Supplier = (from p in CachedData.PartyList
                                                      where p.Id == purchaseOrderSupplier.SupplierFK.Value
                                                      select p).FirstOrDefault();
                }
            }

            // When a billing address is found, AddressList is replaced with a new list holding
            // only that first address, so the report shows one address; when none is found, the
            // existing list is left untouched.
            if (purchaseOrderSupplier.Supplier != null)
            {
                var address = _addressManager.FindFirstBillingAddressByPartyId(purchaseOrderSupplier.Supplier.Id);
                if (address != null)
                {
                    purchaseOrderSupplier.Supplier.AddressList = new System.Collections.ObjectModel.ObservableCollection<Address>();
                    purchaseOrderSupplier.Supplier.AddressList.Add(address);
                }
            }

            // The order's supplier list was replaced by an empty collection above, so after this
            // Add the report sees exactly this one supplier.
            purchaseOrder.PurchaseOrderSupplierList.Add(purchaseOrderSupplier);

            //-----------------------------------------------------------------
            // Builds the report
            //-----------------------------------------------------------------
            LorraniaReport report = GetEmailReport(purchaseOrder);

            //-----------------------------------------------------------------
            // Sends the report by email from this address
            //-----------------------------------------------------------------
            String emailBcc = String.Concat(purchaseOrderSupplier.Contact.Email, ", ", UserContext.CurrentDivision.DivisionParameter.SmtpFromEmail);
            // The recipient string joins the contact's email and the division's sender address
            // with ", ", so the sender also receives a copy of each message.
            try
            {
                // SmtpPort, SmtpEnableSSL and SmtpRequireAuthentication are nullable and unwrapped
                // with .Value; a null one throws while the arguments are evaluated, which is
                // inside this try, so it ends in the error box below.
                Client.Util.Util.SendReport(
                    UserContext.CurrentDivision.DivisionParameter.SmtpServer,
                    UserContext.CurrentDivision.DivisionParameter.SmtpPort.Value,
                    UserContext.CurrentDivision.DivisionParameter.SmtpEnableSSL.Value,
                    UserContext.CurrentDivision.DivisionParameter.SmtpRequireAuthentication.Value,
                    UserContext.CurrentDivision.DivisionParameter.SmtpUserName,
                    UserContext.CurrentDivision.DivisionParameter.SmtpPassword,
                    UserContext.CurrentDivision.DivisionParameter.SmtpFromEmail,
                    emailBcc,
                    subject,
                    body,
                    "RFQEmailReport",
                    report);
            }
            catch (Exception ex)
            {
                // The full exception text is passed into the localized message, and false lets the
                // caller tell a failed send from a successful one.
                Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "UnableToSendEmailErrorDialogMessage", ex.ToString()));
                return false;
            }

            // True means only that SendReport returned without throwing.
            return true;
        }

        //-------------------------------------------------------------------------------//
        // Get Report Data
        //-------------------------------------------------------------------------------//
        private LorraniaReport GetEmailReport(PurchaseOrder purchaseOrder)
        {
            // Stays null unless the layout is loaded below.
            LorraniaReport xtraReport = null;

            // The report group and type are found by fixed codes in the cache. If either, or the
            // report on the next lines, is missing, FirstOrDefault gives null and the following
            // .Id or .Description access throws.
            var reportGroup = CachedData.ReportGroupList.Where(rg => rg.Code == "020").FirstOrDefault();
            var reportType = CachedData.ReportTypeList.Where(rt => rt.ReportGroupFK == reportGroup.Id && rt.Code == "020006").FirstOrDefault();

            //-----------------------------------------------------------------
            // ReportDivision
            //-----------------------------------------------------------------
            ReportDivision reportDivision = new ReportDivision();
            // The division is taken from the cached list by the id of the logged-on division, so
            // it is the cached instance rather than UserContext's.
            reportDivision.Division = CachedData.DivisionList.Where(division1 => division1.Id == UserContext.CurrentDivision.Id).FirstOrDefault();

            // The first cached report whose type matches is used; any other reports of the same
            // type are ignored.
            BusinessObjects.Report report = CachedData.ReportList.Where(r => r.ReportTypeFK == reportType.Id).FirstOrDefault();
                
            // The report's description and binary layout are copied onto the ReportDivision, which
            // is marked Master and Visible and saved through _reportDivisionManager before the
            // layout is loaded.
            reportDivision.Report = report;
            reportDivision.Description = report.Description;
            reportDivision.ReportContent = report.ReportContent;
            reportDivision.Master = true;
            reportDivision.Visible = true;
            _reportDivisionManager.Save(reportDivision);

            //-----------------------------------------------------------------
            // Get data source   
            //-----------------------------------------------------------------
            if (reportDivision != null)
            {
                // The layout is loaded from the saved binary content, and the data source is a
                // one-element collection, so the report renders exactly the order passed in.
                xtraReport = new LorraniaReport();
                Client.Report.Report.LoadReportFromBinary(xtraReport, reportDivision.ReportContent);
                System.Collections.ObjectModel.ObservableCollection<PurchaseOrder> dataSource = new System.Collections.ObjectModel.ObservableCollection<PurchaseOrder>();
                dataSource.Add(purchaseOrder);
                xtraReport.DataSource = dataSource;
            }

            // Returns the loaded report, or null if no layout was loaded.
            return xtraReport;
        }

        //-------------------------------------------------------------------------------
        // Validate: Send Email
        //-------------------------------------------------------------------------------
        private bool ValidateSendEmail()
        {
            // Check Logon Divison
            if (UserContext.CurrentDivision == null || UserContext.CurrentDivision.DivisionParameter == null)
            {
                // A logged-on division with its parameters is needed before any SMTP setting can
                // be read.
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "NoDivisionDialogMessage"));
                return false;
            }

            // Verify Smtp settings
            if (UserContext.CurrentDivision.DivisionParameter.SmtpServer == String.Empty)
            {
                // Only an empty string fails this test, because it compares for equality with
                // String.Empty; a null server passes it.
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "NoServerDialogMessage"));
                return false;
            }

            // Port, SSL and authentication are nullable flags that ProcessEmail reads with .Value,
            // so each must have a value here.
            if (UserContext.CurrentDivision.DivisionParameter.SmtpPort == null)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "NoPortDialogMessage"));
                return false;
            }

            if (UserContext.CurrentDivision.DivisionParameter.SmtpEnableSSL == null)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "NoEnabledSSlDialogMessage"));
                return false;
            }

            if (UserContext.CurrentDivision.DivisionParameter.SmtpRequireAuthentication == null)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "NoRequireAuthenticationDialogMessage"));
                return false;
            }

            // User name, password and sender address use the same empty-string test. Checks run in
            // order and stop at the first failure, so the user sees one warning at a time.
            if (UserContext.CurrentDivision.DivisionParameter.SmtpUserName == String.Empty)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "NoUserNameDialogMessage"));
                return false;
            }

            if (UserContext.CurrentDivision.DivisionParameter.SmtpPassword == String.Empty)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "NoPasswordDialogMessage"));
                return false;
            }

            if (UserContext.CurrentDivision.DivisionParameter.SmtpFromEmail == String.Empty)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "NoEmailDialogMessage"));
                return false;
            }

            // True only when every check above has passed.
            return true;
        }

        #region Others

        /// <summary>
        /// Defines the event handle when PO By WO By BOM menu item is clicked
        /// </summary>
        private void CreatePOByWOBomMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The window returns the created lines, or null when the user cancels, in which case
            // nothing changes.
            System.Collections.ObjectModel.ObservableCollection<PurchaseOrderLine> lineList = Client.UIManager.UIManager.ShowCreatePOFromWOWindow();
            if (lineList == null)
            {
                return;
            }

            // With several lines, the criteria are reset and the main list is filtered by a
            // start/end PO id range taken from the Id of the first and last returned line.
            if (lineList.Count > 1)
            {
                _criteria.ResetAll();
                _criteria.StartPOId = lineList[0].Id;
                _criteria.EndPOId = lineList[lineList.Count - 1].Id;
                LoadMainListControlData();
            }
            else if (lineList.Count == 1)
            {
                // With one line, a PurchaseOrder holding only that Id is made the edit data and
                // opened through OpenExist; an empty list does nothing.
                PurchaseOrder po = new PurchaseOrder();
                po.Id = lineList[0].Id;
                EditData = po;
                OpenExist(EditData);
            }
        }

        /// <summary>
        /// Blanket orders go through the quick-add popup, which gets the selected grid line (null
        /// if none) and the current line count; the lines are then reloaded from the order and
        /// rebound to the grid.
        /// </summary>
        private void AddPOByWOBomMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Blanket Order
            if (PurchaseOrder.BlanketPurchaseOrder == true)
            {
                PurchaseOrderLine blanketLine = purchaseOrderLinesDataGrid.SelectedItem as PurchaseOrderLine;
                int linecount = purchaseOrderLinesDataGrid.Items.Count;
                UIManager.UIManager.ShowPOBlanketLineQuickAdd(blanketLine, linecount);
                LoadPurchaseOrderLineData(this.PurchaseOrder);
                LoadPurchaseOrderLinesDataGridData();
            }
            else
            {
                // Normal PO
                AddPOBYWOBOMItem();
            }

        }

        /// <summary>
        /// Lines are offered for the current supplier and numbered on from the existing count. With
        /// 3 existing lines and 2 returned, they get reference numbers 4 and 5.
        /// </summary>
        private void AddPOBYWOBOMItem()
        {
            System.Collections.ObjectModel.ObservableCollection<PurchaseOrderLine> lineList = Client.UIManager.UIManager.ShowCreatePOFromWOWindow(PurchaseOrder.Supplier);
            if (lineList != null)
            {
                int rowcount = this.PurchaseOrder.PurchaseOrderLineList.Count + 1;
                for (int i = 0; i < lineList.Count; i++)
                {
                    PurchaseOrderLine newLine = lineList[i];
                    newLine.PurchaseOrderFK = this.PurchaseOrder.Id;
                    newLine.LineReferenceNumber = rowcount;
                    // Each line is saved on its own and added to the order only if the save
                    // succeeds; rowcount still advances on failure, so a failed line leaves a gap
                    // in the numbering.
                    bool saveValid = SavePurchaseOrderLineData(ref newLine);
                    if (saveValid)
                    {
                        this.PurchaseOrder.PurchaseOrderLineList.Add(newLine);
                    }
                    rowcount = rowcount + 1;
                }
            }
        }

        /// <summary>
        /// Gets the first PO from the database
        /// </summary>
        protected override void GetFirst()
        {
            // When no order exists at all, an error box is shown instead of opening one.
            PurchaseOrder purchaseOrder = _purchaseOrderManager.FindFirst();
            if (purchaseOrder != null)
            {
                OpenExist(purchaseOrder);
            }
            else
            {
                Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "NoPurchaseOrderFoundDialogMessage"));
            }
        }

        /// <summary>
        /// Gets the previous PO from the database
        /// </summary>
        protected override void GetPrevious()
        {
            if (PurchaseOrder == null)
            {
                return;
            }

            // The previous order is found by decrementing the id. Reaching 0 means there is none,
            // so the warning is shown without a query.
            int id = PurchaseOrder.Id - 1;
            if (id == 0)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "NoPurchaseOrderFoundDialogMessage"));
            }
            else
            {
                // Ids are stepped by one, so a missing id in between stops navigation with a
                // warning instead of skipping ahead to an older order.
                PurchaseOrder purchaseOrder = _purchaseOrderManager.FindById(id);
                if (purchaseOrder != null)
                {
                    OpenExist(purchaseOrder);
                }
                else
                {
                    Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "NoPurchaseOrderFoundDialogMessage"));
                }
            }
        }

        /// <summary>
        /// Gets the next PO from the database
        /// </summary>
        protected override void GetNext()
        {
            if (PurchaseOrder == null)
            {
                return;
            }

            // The next order is also found by id plus one, so the first missing id ends forward
            // navigation.
            int id = PurchaseOrder.Id + 1;
            PurchaseOrder purchaseOrder = _purchaseOrderManager.FindById(id);
            if (purchaseOrder != null)
            {
                OpenExist(purchaseOrder);
            }
            else
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "NoPurchaseOrderFoundDialogMessage"));
            }
        }

        /// <summary>
        /// Gets the last PO from the database
        /// </summary>
        protected override void GetLast()
        {
            // Mirrors GetFirst, except that an empty result shows a warning rather than an error.
            PurchaseOrder purchaseOrder = _purchaseOrderManager.FindLast();
            if (purchaseOrder != null)
            {
                OpenExist(purchaseOrder);
            }
            else
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "NoPurchaseOrderFoundDialogMessage"));
            }
        }

        /// <summary>
        /// Defines the event handle when the sales person search button is clicked
        /// </summary>
        private void SearchSalesPersonButton_Click(object sender, RoutedEventArgs e)
        {
            SearchSalesPerson();
        }

        /// <summary>
        /// Runs search party sales person routine
        /// </summary>
        private void SearchSalesPerson()
        {
            // These locals are passed by ref to the search dialog, which fills them; only
            // selectedItem is used afterwards.
            int partyType = (int)PartyAdvancedSearchTypeEnum.Contact;
            int party1Id = 0;
            int partyContactId = 0;
            string partyContactName = string.Empty;
            Party selectedItem = null;

            // The search is limited to party contacts and receives the order's supplier, and
            // selectedItem stays null if the user picks nothing.
            Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref partyType, ref party1Id, ref partyContactId, ref partyContactName, PurchaseOrder.Supplier, true, ref selectedItem, PartySearchEnum.PartyContact, false);

            if (selectedItem != null)
            {
                // IsProcessing is set around the link and the assignment; ChangeEditStatus is
                // called only after it is cleared.
                IsProcessing = true;

                // Create a party contact
                _partyBuyerManager.AddPartyAsContact(PurchaseOrder.Party1.Id, selectedItem.Id);

                // The chosen party is first linked as a contact of the order's Party1 and then set
                // as the sales person.
                PurchaseOrder.SalesPerson = selectedItem;

                IsProcessing = false;

                // Marks the window as edited so the new sales person can be saved.
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Defines the event handle when the sales person edit button is clicked
        /// </summary>
        private void EditSalesPersonButton_Click(object sender, RoutedEventArgs e)
        {
            EditSalesPersonSupplier();
        }

        /// <summary>
        /// Opens the party maintenance window for the sales person
        /// </summary>
        private void EditSalesPersonSupplier()
        {
            // Passes the current sales person to the party maintenance window.
            Maintenance.UIManager.UIManager.ShowPartyMaintenanceWindow(PurchaseOrder.SalesPerson);
        }

        /// <summary>
        /// Defines the event handle when the comment text box edit button is clicked
        /// </summary>
        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            // The popup opens on the text box's current text; null means cancelled and leaves the
            // comment unchanged.
            string newComment = Client.UIManager.UIManager.ShowCommentEditorPopup("700", commentTextBox.Text);
            if (newComment != null)
            {
                this.PurchaseOrder.Comment = newComment;
            }
        }

        /// <summary>
        /// Defines the event handle when the notify comment text box edit button is clicked
        /// </summary>
        private void NotifyCommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the comment editor, but with its own popup code and writing
            // NotifyComment.
            string newComment = Client.UIManager.UIManager.ShowCommentEditorPopup("701", notifyCommentTextBox.Text);
            if (newComment != null)
            {
                this.PurchaseOrder.NotifyComment = newComment;
            }
        }

        private void CreatePOReceivingMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Without a loaded order there is no id to attach a receiving to.
            if (PurchaseOrder == null)
            {
                return;
            }

            // A new receiving is created for the current order; only when one is returned is its
            // window opened.
            PurchaseOrderReceiving poreceiving = UIManager.UIManager.ShowPurchaseOrderReceivingNewAdd(null, PurchaseOrder.Id);
            if (poreceiving != null)
            {
                UIManager.UIManager.ShowPurchaseOrderReceivingWindow(poreceiving);
            }
        }

        /// <summary>
        /// Reloads both grids. Clearing _activityLogTabItemLoaded before SetupTabs makes the
        /// activity log tab load again instead of showing stale entries.
        /// </summary>
        protected override void RefreshData()
        {
            LoadPurchaseOrderLinesDataGridData();
            LoadSuppliersDataGrid();

            _activityLogTabItemLoaded = false;

            SetupTabs();
        }

        /// <summary>
        /// Returns 0 when no order is loaded or the manager returns null; otherwise the number of
        /// documents found for the order's id.
        /// </summary>
        private decimal GetDocumentCount()
        {
            if (PurchaseOrder == null)
            {
                return 0;
            }

            List<Document> list = _documentManager.FindByPurchaseOrderId(PurchaseOrder.Id, true);

            if (list == null)
            {
                return 0;
            }

            return list.Count;
        }

        private void LoadDocumentAmount()
        {
            decimal documentCount = GetDocumentCount();
            // The count is formatted into the localized "Documents" button caption.
            documentButton.Content = LorraniaGUILanguage.GetGUIText("Common", "Documents", documentCount.ToString());
        }

        #endregion

        #region Functionality

        /// <summary>
        /// All requirements of the source order are fetched once and then split per line by
        /// PurchaseOrderLineFK, instead of one query per line.
        /// </summary>
        protected override BusinessEntityBase CopyData()
        {
            // get all requirements
            List<PurchaseOrderLineRequirement> listAllRequirements = _purchaseOrderLineRequirementManager.FindByPurchaseOrderId(PurchaseOrder.Id);

            // The copy takes every field except the primary key, and its status is then reset to
            // the cached status with code "002".
            PurchaseOrder copyPo = new PurchaseOrder();
            // copy all fields but pk from source po
            copyPo.CopyWithOutPKFrom(PurchaseOrder);

            // set the status
            copyPo.PurchaseOrderStatus = CachedData.PurchaseOrderStatusList.Where(s => s.Code == "002").FirstOrDefault();

            copyPo.PurchaseOrderLineList = new System.Collections.ObjectModel.ObservableCollection<PurchaseOrderLine>();
            // get all lines that belong to this one
            foreach (PurchaseOrderLine oldLine in PurchaseOrder.PurchaseOrderLineList)
            {
                PurchaseOrderLine copyPoLine = new PurchaseOrderLine();
                // copy all fields but pk from source PurchaseOrderLine
                copyPoLine.CopyWithOutPKFrom(oldLine);

                // Each copied line points to the new copy object, since the copy has no key yet,
                // and gets the line status with code "002".
                copyPoLine.PurchaseOrder = copyPo;

                copyPoLine.PurchaseOrderLineStatus = CachedData.PurchaseOrderLineStatusList.Where(s => s.Code == "002").FirstOrDefault();

                copyPoLine.PurchaseOrderLineRequirementList = new System.Collections.ObjectModel.ObservableCollection<PurchaseOrderLineRequirement>(); ;
                // get all requirements that belong to this one
                List<PurchaseOrderLineRequirement> requirementList = listAllRequirements.Where(o => o.PurchaseOrderLineFK == oldLine.Id).ToList();
                // Every requirement of the source line is copied without its key and linked to the
                // copied line object, keeping the order, line and requirement tree intact.
                for (int j = 0, cj = requirementList.Count; j < cj; j++)
                {
                    PurchaseOrderLineRequirement oldRequirement = requirementList[j];
                    PurchaseOrderLineRequirement copyRequest = new PurchaseOrderLineRequirement();
                    copyRequest.CopyWithOutPKFrom(oldRequirement);
                    copyRequest.PurchaseOrderLine = copyPoLine;
                    copyPoLine.PurchaseOrderLineRequirementList.Add(copyRequest);
                }

                copyPo.PurchaseOrderLineList.Add(copyPoLine);
            }

            // The copy is returned only if it saved; otherwise null.
            if (SaveCopyData(copyPo))
            {
                return copyPo;
            }
            else
            {
                return null;
            }
        }

        private bool SaveCopyData(PurchaseOrder newPurchaseOrder)
        {
            // set the saving process
            try
            {
                // A save failure shows the exception text and returns false before any activity
                // log is written.
                PurchaseOrderParameter.SavePurchaseOrder(newPurchaseOrder);
            }
            catch (Exception ex)
            {
                Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSavePurchaseOrderErrorDialogMessage", ex.ToString()));
                return false;
            }

            // save the activity log
            ActivityLog log = LogActivity.CreatedBasicLog("053", string.Empty, string.Empty, string.Empty);
            // The log's PurchaseOrderFK is read from newPurchaseOrder.Id after the save, so it
            // carries whatever Id the save left on the object.
            log.PurchaseOrderFK = newPurchaseOrder.Id;

            try
            {
                // A failed log save shows an error but does not undo the copy, so the method still
                // reports success.
                LogActivity.SaveActivityLog(log);
            }
            catch (Exception ex)
            {
                Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", ex.ToString()));
            }

            // True once the order itself has saved, whatever happened to the log.
            return true;
        }

        #endregion
    }
}
