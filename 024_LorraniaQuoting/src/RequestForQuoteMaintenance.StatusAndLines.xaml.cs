/*
 * Handles the status, party, address and line-item actions of the request-for-quote maintenance
 * window. Address and party choices copy values into the bound RequestForQuote object. The status
 * buttons stamp dates and a cached status, mark the request changed and call Save. Line add, edit,
 * approve and delete go through dialogs, write the line to the database at once only when the
 * request is not new, then replace or reload grid entries and recalculate. A shared IsProcessing
 * flag is raised around programmatic changes so the selection-changed handlers, which return early
 * while it is set, ignore them. The _requestForQuoteLine field carries the selected line between
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using Lorrania.Quoting.UIManager;
using Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.UIManager;
using Lorrania.Services.Cache;
using Lorrania.Persistence;

namespace Lorrania.Quoting
{
    /// <summary>
    /// Interaction logic for RequestForQuoteMaintenance.xaml
    /// </summary>
    public partial class RequestForQuoteMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Private method

        /// <summary>
        /// Copy value from selected Address (if available) to Request For Quote
        /// </summary>
        private void CopyFromShippingAddress(Address address)
        {
            // The four tax slots are filled in pairs: address.SalesTax goes to slot 1, SalesTax1
            // to slot 2, SalesTax2 to slot 3 and SalesTax3 to slot 4, each with its matching
            // SalesTaxType description. A missing tax nulls its whole slot, so no rate from an
            // earlier address survives.
            if (address != null)
            {
                RequestForQuote.ShippingAddressName = address.Name;
                RequestForQuote.ShippingAddress1 = address.Address1;
                RequestForQuote.ShippingAddress2 = address.Address2;
                RequestForQuote.ShippingAddressAlt = address.AddressAlt;
                RequestForQuote.ShippingAddressCity = address.City;
                RequestForQuote.ShippingAddressZipCode = address.ZipCode;
                // The type description is read only inside the branch where its paired tax is
                // present.
                if (address.SalesTax != null)
                {
                    RequestForQuote.SalesTax1Name = address.SalesTax.Name;
                    RequestForQuote.SalesTax1Rate = address.SalesTax.Rate;
                    RequestForQuote.SalesTaxType1Description = address.SalesTaxType.Description;
                }
                else
                {
                    RequestForQuote.SalesTax1Name = null;
                    RequestForQuote.SalesTax1Rate = null;
                    RequestForQuote.SalesTaxType1Description = null;
                }
                if (address.SalesTax1 != null)
                {
                    RequestForQuote.SalesTax2Name = address.SalesTax1.Name;
                    RequestForQuote.SalesTax2Rate = address.SalesTax1.Rate;
                    RequestForQuote.SalesTaxType2Description = address.SalesTaxType1.Description;
                }
                else
                {
                    RequestForQuote.SalesTax2Name = null;
                    RequestForQuote.SalesTax2Rate = null;
                    RequestForQuote.SalesTaxType2Description = null;
                }
                if (address.SalesTax2 != null)
                {
                    RequestForQuote.SalesTax3Name = address.SalesTax2.Name;
                    RequestForQuote.SalesTax3Rate = address.SalesTax2.Rate;
                    RequestForQuote.SalesTaxType3Description = address.SalesTaxType2.Description;
                }
                else
                {
                    RequestForQuote.SalesTax3Name = null;
                    RequestForQuote.SalesTax3Rate = null;
                    RequestForQuote.SalesTaxType3Description = null;
                }
                if (address.SalesTax3 != null)
                {
                    RequestForQuote.SalesTax4Name = address.SalesTax3.Name;
                    RequestForQuote.SalesTax4Rate = address.SalesTax3.Rate;
                    RequestForQuote.SalesTaxType4Description = address.SalesTaxType3.Description;
                }
                else
                {
                    RequestForQuote.SalesTax4Name = null;
                    RequestForQuote.SalesTax4Rate = null;
                    RequestForQuote.SalesTaxType4Description = null;
                }
            }
            else
            {
                // With no address selected, every shipping line and all four tax slots are nulled,
                // the same as picking an address with blank lines and no taxes.
                RequestForQuote.ShippingAddressName = null;
                RequestForQuote.ShippingAddress1 = null;
                RequestForQuote.ShippingAddress2 = null;
                RequestForQuote.ShippingAddressAlt = null;
                RequestForQuote.ShippingAddressCity = null;
                RequestForQuote.ShippingAddressZipCode = null;
                RequestForQuote.SalesTax1Name = null;
                RequestForQuote.SalesTax1Rate = null;
                RequestForQuote.SalesTaxType1Description = null;
                RequestForQuote.SalesTax2Name = null;
                RequestForQuote.SalesTax2Rate = null;
                RequestForQuote.SalesTaxType2Description = null;
                RequestForQuote.SalesTax3Name = null;
                RequestForQuote.SalesTax3Rate = null;
                RequestForQuote.SalesTaxType3Description = null;
                RequestForQuote.SalesTax4Name = null;
                RequestForQuote.SalesTax4Rate = null;
                RequestForQuote.SalesTaxType4Description = null;
            }
        }

        /// <summary>
        /// Get default salesperson for selected Customer.
        /// </summary>
        private Party GetDefaultSalesperson(Party customer)
        {
            Party salesperson = null;
            // Returns null when either the customer or the party manager is missing, so callers
            // must accept a null default.
            if (customer != null && _partyManager != null)
            {
                salesperson = _partyManager.FindDefaultSalespersonByPartyId(customer.Id);
            }
            return salesperson;
        }

        /// <summary>
        /// Copy value from selected Salesperson (if available) to Request For Quote
        /// </summary>
        private void CopyFromSalesperson(Party salesperson)
        {
            // The salesperson is assigned even when null. The commission is then derived from the
            // customer-salesperson pairing, or set to null.
            if (RequestForQuote != null)
            {
                RequestForQuote.Salesperson = salesperson;
                if (salesperson != null)
                {
                    decimal? commissionPercentage = null;
                    // Without a manager, or without a pairing record, the commission stays null
                    // rather than keeping the previous salesperson's value.
                    if (_partySalespersonManager != null)
                    {
                        // The lookup dereferences RequestForQuote.Customer, so a customer must be
                        // set before a salesperson is copied.
                        PartySalesperson partySalesperson = _partySalespersonManager.FindFirstByPartyIdAndSalespersonId(RequestForQuote.Customer.Id, salesperson.Id);
                        if (partySalesperson != null)
                        {
                            commissionPercentage = partySalesperson.CommissionPercentage;
                        }
                    }
                    RequestForQuote.SalespersonCommissionPercentage = commissionPercentage;
                }
                else
                {
                    RequestForQuote.SalespersonCommissionPercentage = null;
                }
                // The binding is applied again after the assignment, so the text box reads
                // Salesperson.Name from its data context.
                salespersonTextBox.SetBinding(TextBox.TextProperty, "Salesperson.Name");
            }
        }

        /// <summary>
        /// Get default buyer for selected Customer.
        /// </summary>
        private Party GetDefaultBuyer(Party customer)
        {
            Party buyer = null;
            if (customer != null && _partyManager != null)
            {
                buyer = _partyManager.FindDefaultBuyerByPartyId(customer.Id);
            }
            return buyer;
        }

        /// <summary>
        /// Copy value from selected Buyer (if available) to Request For Quote
        /// </summary>
        private void CopyFromBuyer(Party buyer)
        {
            // Unlike CopyFromSalesperson, this copy has no null check on RequestForQuote and sets
            // no derived values.
            RequestForQuote.Buyer = buyer;
            buyerTextBox.SetBinding(TextBox.TextProperty, "Buyer.Name");
        }

        #endregion Private method

        #region Action event handler

        /// <summary>
        /// Handle Click event of ApproveRequestForQuoteButton
        /// </summary>
        private void ApproveRequestForQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            // The confirmation is asked first. The empty-line check runs only after the user
            // agrees, and an empty list leaves the request untouched.
            if (ConfirmApproveRequestForQuote())
            {
                //To make sure at least 1 line item is added before Approve.
                if (RequestForQuote.RequestForQuoteLineList.Count == 0)
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "NoLineItemsApprovalValidationDialogMessage"));
                    return;
                }
                // The approval fields change under IsProcessing so handlers that check the flag
                // ignore them. IsChanged is set explicitly to mark the request modified before
                // Save.
                IsProcessing = true;
                RequestForQuote.ApprovedBy = UserContext.CurrentUser;
                // DateTime.Now stamps local machine time.
                RequestForQuote.ApproveDate = DateTime.Now;
                RequestForQuote.IsChanged = true;
                IsProcessing = false;
                Save();
            }
        }

        /// <summary>
        /// Check if to proceed Approving Request For Quote
        /// </summary>
        private bool ConfirmApproveRequestForQuote()
        {
            bool validated = true;
            // The initial true is always overwritten by the user's answer in the confirmation box.
            validated = Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "ApproveRequestForQuoteConfirmationDialogMessage"));
            return validated;
        }

        /// <summary>
        /// Handle Click event of submitRequestForQuoteButton
        /// </summary>
        private void SubmitRequestForQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            // Submit has no confirmation dialog, unlike Approve, but it enforces the same rule of
            // at least one line.
            if (RequestForQuote.RequestForQuoteLineList.Count == 0)//Business rule added, to make sure at least 1 line item is added before Submit.
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "NoLineItemsSubmitValidationDialogMessage"));
                return;
            }
            IsProcessing = true;
            // Picks the cached status by its code. FirstOrDefault yields null when no cached
            // status has that code, and that null is then assigned as the status.
            RequestForQuote.RequestForQuoteStatus = CachedData.RequestForQuoteStatusList.Where(requestForQuoteStatus => requestForQuoteStatus.Code == "002").FirstOrDefault();
            RequestForQuote.IsChanged = true;
            IsProcessing = false;

            Save();
        }

        /// <summary>
        /// Handle Click event of closeRequestForQuoteButton
        /// </summary>
        private void CloseRequestForQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            // Close stamps CloseDate but leaves ApproveDate and ApprovedBy as they are.
            IsProcessing = true;
            RequestForQuote.CloseDate = DateTime.Now;
            RequestForQuote.RequestForQuoteStatus = CachedData.RequestForQuoteStatusList.Where(rfq => rfq.Code == "003").FirstOrDefault();
            RequestForQuote.IsChanged = true;
            IsProcessing = false;
            Save();
        }

        /// <summary>
        /// Handle Click event of draftRequestForQuoteButton
        /// </summary>
        private void DraftRequestForQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            // Returning to draft clears the close date and both approval fields, so it undoes an
            // earlier close and an earlier approval together.
            IsProcessing = true;
            RequestForQuote.CloseDate = null;
            RequestForQuote.ApproveDate = null;
            RequestForQuote.ApprovedBy = null;
            RequestForQuote.RequestForQuoteStatus = CachedData.RequestForQuoteStatusList.Where(rfq => rfq.Code == "001").FirstOrDefault();
            RequestForQuote.IsChanged = true;
            IsProcessing = false;
            Save();
        }

        /// <summary>
        /// Handle Click event of editCustomerButton
        /// </summary>
        private void EditCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            EditCustomer();
        }

        /// <summary>
        /// Edit Customer
        /// </summary>
        private void EditCustomer()
        {
            Lorrania.Maintenance.UIManager.UIManager.ShowPartyMaintenanceWindow(RequestForQuote.Customer);
        }

        /// <summary>
        /// Handle SelectionChanged of billToComboBox
        /// </summary>
        private void BillToComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The early return on IsProcessing keeps programmatic changes to the combo box from
            // copying the address a second time.
            if (IsProcessing) return;
            IsProcessing = true;
            Address selectedAddress = billToComboBox.SelectedItem as Address;
            // `as` yields null for an empty selection, which routes CopyFromBillingAddress to its
            // clearing path if it follows the same pattern as the shipping copy.
            CopyFromBillingAddress(selectedAddress);
            LoadAddressDetailData(billToComboBox, billToTextBox);
            IsProcessing = false;
            // ChangeEditStatus runs only after the flag is lowered.
            ChangeEditStatus();
        }

        /// <summary>
        /// Handle SelectionChanged of shipToComboBox
        /// </summary>
        private void ShipToComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same guard as the bill-to handler.
            if (IsProcessing) return;
            IsProcessing = true;
            Address selectedAddress = shipToComboBox.SelectedItem as Address;
            CopyFromShippingAddress(selectedAddress);
            LoadAddressDetailData(shipToComboBox, shipToTextBox);
            IsProcessing = false;
            ChangeEditStatus();
            // The shipping address is what fills the four sales-tax slots in
            // CopyFromShippingAddress. Only this handler recalculates afterwards, so the totals
            // follow the new tax names and rates.
            RecalculateRequestForQuote();
        }

        /// <summary>
        /// Handle Click event of searchSalespersonButton
        /// </summary>
        private void SearchSalespersonButton_Click(object sender, RoutedEventArgs e)
        {
            SearchSalesperson();
        }

        /// <summary>
        /// Call Advance Search to search Salesperson for selecting
        /// </summary>
        private void SearchSalesperson()
        {
            // The dialog takes its search state by ref. The search starts on the salesperson tab
            // with the first indices and an empty keyword, and only selectedParty is read back. It
            // passes null where SearchBuyer passes the customer.
            int tabIndex = (int)PartyAdvancedSearchTypeEnum.SalesPerson;
            int comboBoxSelectedIndex = 0;
            int filterComboBoxSelectedIndex = 0;
            string keyword = string.Empty;
            Party selectedParty = null;    
            Lorrania.Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref tabIndex, ref comboBoxSelectedIndex, ref filterComboBoxSelectedIndex, ref keyword, null, true, ref selectedParty, PartySearchEnum.Salesperson, false);
            // A cancelled search leaves selectedParty null, so the request and its edit status
            // stay unchanged.
            if (selectedParty != null)
            {
                CopyFromSalesperson(selectedParty);
                ChangeEditStatus();
            }
        }
        
        /// <summary>
        /// Handle Click event of editSalesperson
        /// </summary>
        private void EditSalespersonButton_Click(object sender, RoutedEventArgs e)
        {        
            EditSalesperson();
        }

        /// <summary>
        /// Edit Salesperson
        /// </summary>
        private void EditSalesperson()
        {
            Lorrania.Maintenance.UIManager.UIManager.ShowPartyMaintenanceWindow(RequestForQuote.Salesperson);
        }

        /// <summary>
        /// Handle Click event of searchBuyerButton
        /// </summary>
        private void SearchBuyerButton_Click(object sender, RoutedEventArgs e)
        {
            SearchBuyer();
        }

        /// <summary>
        /// Call Advance Search to search Buyer for selecting
        /// </summary>
        private void SearchBuyer()
        {
            // Opens on the contact tab and passes the request's customer to the dialog, unlike the
            // salesperson search.
            int tabIndex = (int)PartyAdvancedSearchTypeEnum.Contact;
            int comboBoxSelectedIndex = 0;
            int filterComboBoxSelectedIndex = 0;
            string keyword = string.Empty;
            Party selectedParty = null;
            Lorrania.Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref tabIndex, ref comboBoxSelectedIndex, ref filterComboBoxSelectedIndex, ref keyword, RequestForQuote.Customer, true, ref selectedParty, PartySearchEnum.Buyer, false);
            if (selectedParty != null)
            {
                CopyFromBuyer(selectedParty);
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Handle Click event of editBuyer
        /// </summary>
        private void EditBuyerButton_Click(object sender, RoutedEventArgs e)
        {
            EditBuyer();
        }

        /// <summary>
        /// Edit Buyer
        /// </summary>
        private void EditBuyer()
        {
            Lorrania.Maintenance.UIManager.UIManager.ShowPartyMaintenanceWindow(RequestForQuote.Buyer);
        }

        /// <summary>
        /// Save display index of column for once column display index changed
        /// </summary>
        private void RequestForQuoteLinesDataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            // Stores the new column order as soon as the user moves a column, so the layout is
            // restored next time.
            requestForQuoteLinesDataGrid.SaveUserPreferences();
        }

        /// <summary>
        /// Handle SelectionChanged event of requestForQuoteLinesDataGrid
        /// </summary>
        private void RequestForQuoteLinesDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selections made by code while IsProcessing is set are ignored, so the code that
            // moved the selection keeps control of _requestForQuoteLine.
            if (IsProcessing) return;
            
            // `as` gives null when nothing is selected, and that null makes EditLine, DeleteLine
            // and ApproveLine return early.
            _requestForQuoteLine = requestForQuoteLinesDataGrid.SelectedItem as RequestForQuoteLine;

            SetMainButtonsStatus();
        }

        /// <summary>
        /// Handle Edit event of requestForQuoteLinesDataGrid
        /// </summary>
        private void RequestForQuoteLinesDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            EditLine();
        }

        /// <summary>
        /// Edit selected Line
        /// </summary>
        private void EditLine()
        {
            // Editing is refused when controls are disabled or the user has neither add nor modify
            // privilege. Comparing with `!= true` treats a null privilege as not granted.
            if (_disableControls || (MaintenancePermission.AddPrivilege != true && MaintenancePermission.ModifyPrivilege != true))
            {
                return;
            }
            if (_requestForQuoteLine == null)
            {
                return;
            }
            // An unset FreightPerPound is passed as 0, so the dialog always receives a number.
            decimal freightPerPound = 0;
            if (RequestForQuote.FreightPerPound != null)
            {
                freightPerPound = RequestForQuote.FreightPerPound.Value;
            }
            RequestForQuoteLine requestForQuoteLine = UIManager.UIManager.ShowRequestForQuoteLineMaintenanceDialog(_requestForQuoteLine, RequestForQuote, RequestForQuote.RequestForQuoteStatus, freightPerPound);
            // A null result from the dialog leaves the grid and the request unchanged.
            if (requestForQuoteLine != null)
            {
                // Back-references are fixed first. The line is then written to the database only
                // for a request that already exists; for a new request it stays only in the
                // in-memory list.
                CorrectSaveRequestForQuoteLineData(ref requestForQuoteLine);
                if (!RequestForQuote.IsNew)
                {
                    // On a failed save the error has already been shown, and the grid keeps the
                    // old line.
                    if (!SaveRequestForQuoteLineData(ref requestForQuoteLine))
                    {
                        return;
                    }
                }
                // Process for correct value after MaintenanceWindow
                IsProcessing = true;
                // The old instance is swapped for the returned one, because
                // SaveRequestForQuoteLineData may replace the variable with a freshly loaded copy.
                // The swap and reselection run under IsProcessing so the grid's SelectionChanged
                // handler stays quiet.
                RequestForQuote.ReplaceRequestForQuoteLine(_requestForQuoteLine, requestForQuoteLine);
                requestForQuoteLinesDataGrid.SelectedItem = requestForQuoteLine;
                requestForQuoteLinesDataGrid.CurrentItem = requestForQuoteLinesDataGrid.SelectedItem;
                _requestForQuoteLine = requestForQuoteLine;
                IsProcessing = false;
                RecalculateRequestForQuote();
                // For a new request the change is only pending, so the edit status is updated. For
                // an existing one the line is already saved, so only the buttons are refreshed.
                if (RequestForQuote.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        /// <summary>
        /// Correct RequestForQuote before Saving RequestForQuoteLines
        /// </summary>
        private void CorrectSaveRequestForQuoteLineData(ref RequestForQuoteLine requestForQuoteLine)
        {
            // Only a line with no RequestForQuote back-reference is corrected. A line that already
            // has a parent passes through unchanged.
            IsProcessing = true;
            if (requestForQuoteLine.RequestForQuote == null)
            {
                // The parent is reloaded by Id through the manager rather than taken from the
                // in-memory RequestForQuote.
                requestForQuoteLine.RequestForQuote = _requestForQuoteManager.FindById(RequestForQuote.Id);
                //get full details of current requestForQuoteLine from database.
                RequestForQuoteLine tempRequestForQuoteLine = null;
                // A new line has no stored row, so the in-memory line itself becomes the parent of
                // its quantities and kits. An existing line is reloaded by Id for that role.
                if (requestForQuoteLine.IsNew)
                {
                    tempRequestForQuoteLine = requestForQuoteLine;
                }
                else
                {
                    tempRequestForQuoteLine = _requestForQuoteLineManager.FindById(requestForQuoteLine.Id);
                }
                // The count is captured once, so the loop covers the quantities present when it
                // starts.
                for (int i = 0, count = requestForQuoteLine.RequestForQuoteLineQuantityList.Count; i < count; i++)
                {
                    Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantity = requestForQuoteLine.RequestForQuoteLineQuantityList[i];
                    // Only quantities with a null parent are linked. Existing parent references
                    // are kept.
                    if (requestForQuoteLineQuantity.RequestForQuoteLine == null)
                    {
                        requestForQuoteLineQuantity.RequestForQuoteLine = tempRequestForQuoteLine;
                    }
                }
                if (requestForQuoteLine.Item != null)
                {
                    ItemType itemType = requestForQuoteLine.Item.ItemType;
                    // Kit children are linked only when the item's type code matches the kit code.
                    // For other items KitList is not touched.
                    if (itemType != null && itemType.Code == "006") //Kit
                    {
                        for (int i = 0; i < requestForQuoteLine.KitList.Count; i++)
                        {
                            Kit kit = requestForQuoteLine.KitList[i];
                            if (kit.RequestForQuoteLine == null)
                            {
                                kit.RequestForQuoteLine = tempRequestForQuoteLine;
                            }
                        }
                    }
                }
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Save data from RequestForQuoteLine.
        /// </summary>
        private bool SaveRequestForQuoteLineData(ref RequestForQuoteLine requestForQuoteLine)
        {
            // With no line or no manager nothing is written and true is returned, so callers carry
            // on as after a successful save.
            if (requestForQuoteLine != null && _requestForQuoteLineManager != null)
            {
                IsProcessing = true;
                try
                {
                    // ts.Complete is reached only when Save returns without throwing. An exception
                    // skips it and goes to the catch below.
                    using (LorraniaTransaction ts = new LorraniaTransaction())
                    {
                        _requestForQuoteLineManager.Save(requestForQuoteLine);
                        ts.Complete();
                    }
                    // The line is reloaded by Id after the save. Through the ref parameter this
                    // replaces the caller's variable, which is why callers swap the old grid entry
                    // for the returned instance.
                    requestForQuoteLine = _requestForQuoteLineManager.FindById(requestForQuoteLine.Id);

                    List<Lorrania.BusinessObjects.RequestForQuoteLineQuantity> requestForQuoteLineQuantityList = _requestForQuoteLineQuantityManager.FindByRequestForQuoteLineId(requestForQuoteLine.Id);
                    // Both child lists are reloaded separately and wrapped in
                    // ObservableCollections. A null result keeps the reloaded list, and a null
                    // list becomes an empty collection so callers can always iterate it.
                    if(requestForQuoteLineQuantityList != null) requestForQuoteLine.RequestForQuoteLineQuantityList = new ObservableCollection<Lorrania.BusinessObjects.RequestForQuoteLineQuantity>(requestForQuoteLineQuantityList);
                    if (requestForQuoteLine.RequestForQuoteLineQuantityList == null)
                    {
                        requestForQuoteLine.RequestForQuoteLineQuantityList = new ObservableCollection<Lorrania.BusinessObjects.RequestForQuoteLineQuantity>();
                    }

                    List<Kit> kitList = _kitManager.FindByRequestForQuoteLineId(requestForQuoteLine.Id);
                    if (kitList != null) requestForQuoteLine.KitList = new ObservableCollection<Kit>(kitList);
                    if (requestForQuoteLine.KitList == null)
                    {
                        requestForQuoteLine.KitList = new ObservableCollection<Kit>();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception shows the full exception text, lowers IsProcessing and returns
                    // false. The caller then stops before touching the grid.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "UnableSaveRequestForQuoteLineErrorDialogMessage", new string[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Handle Delete event of requestForQuoteLinesDataGrid
        /// </summary>
        private void RequestForQuoteLinesDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            DeleteLine();
        }

        /// <summary>
        /// Delete selected Line
        /// </summary>
        private void DeleteLine()
        {
            // With no line selected there is nothing to delete, and no confirmation is shown.
            if (_requestForQuoteLine == null)
            {
                return;
            }

            if (ConfirmDeleteLine())
            {
                if (ValidateDeleteRequestForQuoteLineData())
                {
                    // The position is taken before deletion so that a neighbouring line can be
                    // selected once the grid is refilled.
                    int selectedIndex = requestForQuoteLinesDataGrid.Items.IndexOf(_requestForQuoteLine);
                    if (!RequestForQuote.IsNew)
                    {
                        // An existing request deletes the line in the database first. If that
                        // fails, the grid is left as it was.
                        if (!DeleteRequestForQuoteLineData())
                        {
                            return;
                        }
                    }
                    // Process for correct value after MaintenanceWindow
                    IsProcessing = true;
                    // The grid is refilled under IsProcessing so that clearing and resetting its
                    // items does not run the SelectionChanged handler.
                    LoadRequestForQuoteLinesDataGridData();
                    // Selection moves to the previous line. For example, deleting index 2 of 4
                    // lines leaves 3 and selects index 1. Deleting index 0 selects the new first
                    // line. Removing the last remaining line gives -1 and selects nothing.
                    if (requestForQuoteLinesDataGrid.Items.Count > 0)
                    {
                        if (selectedIndex > 0)
                        {
                            selectedIndex--;
                        }
                    }
                    else
                    {
                        selectedIndex = -1;
                    }
                    RequestForQuoteLine requestForQuoteLine = null;
                    if (selectedIndex >= 0)
                    {
                        requestForQuoteLine = requestForQuoteLinesDataGrid.Items.GetItemAt(selectedIndex) as RequestForQuoteLine;
                    }
                    requestForQuoteLinesDataGrid.SelectedItem = requestForQuoteLine;
                    // _requestForQuoteLine is set by hand because the SelectionChanged handler is
                    // suppressed while the flag is up.
                    _requestForQuoteLine = requestForQuoteLinesDataGrid.SelectedItem as RequestForQuoteLine;
                    IsProcessing = false;
                    RecalculateRequestForQuote();
                    if (RequestForQuote.IsNew)
                    {
                        ChangeEditStatus();
                    }
                    else
                    {
                        SetMainButtonsStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Confirm to proceed delete Line
        /// </summary>
        private bool ConfirmDeleteLine()
        {
            bool validated = true;
            // The initial true is overwritten by the user's answer in the confirmation box.
            validated = Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "DeleteRequestForQuoteLineConfirmationDialogMessage"));
            return validated;
        }

        /// <summary>
        /// Validate RequestForQuoteLine data state before deleting data
        /// </summary>
        private bool ValidateDeleteRequestForQuoteLineData()
        {
            bool validated = true;
            return validated;
        }

        /// <summary>
        /// Delete data from selected RequestForQuoteLine.
        /// </summary>
        private bool DeleteRequestForQuoteLineData()
        {
            // As with saving, a missing line or manager skips the delete and reports success. The
            // delete is not wrapped in a LorraniaTransaction.
            if (_requestForQuoteLine != null && _requestForQuoteLineManager != null)
            {
                IsProcessing = true;
                try
                {
                    _requestForQuoteLineManager.Delete(_requestForQuoteLine);
                }
                catch (Exception ex)
                {
                    // A failed delete shows the exception text, lowers the flag and returns false,
                    // so DeleteLine leaves the grid untouched.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "UnableDeleteRequestForQuoteLineErrorDialogMessage", new string[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Handle Click event Add By Item Menu Item
        /// </summary>
        private void AddLineByItemButton_Click(object sender, RoutedEventArgs e)
        {
            AddLine(true);
        }

        /// <summary>
        /// Handle Click event Add By Quote Menu Item
        /// </summary>
        private void AddLineByQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            AddLine(false);
        }

        /// <summary>
        /// Add new Line
        /// </summary>
        /// <param name="addByItem">true if new line is added from item, false if it is added from quote</param>
        private void AddLine(bool addByItem)
        {
            RequestForQuoteLine requestForQuoteLine = null;

            int tabIndex = 0; // all item types
            int comboBoxSelectedIndex = 0;
            int filterComboBoxSelectedIndex = 0;
            string keyword = string.Empty;
            bool fromWorkBench = false;
            bool isAllowedToChangeAllItemsAcrossDivisions = false;
            // A null ShowAllItemsAcrossDivisions on the current division allows items from all
            // divisions; otherwise its stored value decides.
            if(UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions != null)
            {
                isAllowedToChangeAllItemsAcrossDivisions = UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions.Value && UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions.HasValue;
            }
            else
            {
                isAllowedToChangeAllItemsAcrossDivisions = true;
            }
            Item selectedItem = null;
            // RequestForQuote.Party1 is passed to the item search as it stands. Only selectedItem
            // is read back.
            Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref tabIndex, ref comboBoxSelectedIndex, ref filterComboBoxSelectedIndex, ref keyword, ref fromWorkBench, ref selectedItem, ref isAllowedToChangeAllItemsAcrossDivisions, false, RequestForQuote.Party1);
            if (selectedItem != null)
            {
                //get full detail of selectedItem
                selectedItem = _itemManager.FindById(selectedItem.Id);

                decimal freightPerPound = 0;
                if (RequestForQuote.FreightPerPound != null)
                {
                    freightPerPound = RequestForQuote.FreightPerPound.Value;
                }
                // Adding by item opens the line dialog straight from the item. Adding by quote
                // first runs a quote search on the item's part number with starts-with matching,
                // passing the item and the customer.
                if (addByItem)
                {
                    requestForQuoteLine = UIManager.UIManager.ShowRequestForQuoteLineMaintenanceDialog(null, RequestForQuote, selectedItem, freightPerPound);
                }
                else
                {
                    QuoteDictionary.QuoteSearchByEnum searchBy = QuoteDictionary.QuoteSearchByEnum.PartNumber;
                    SearchDictionary.SearchAtEnumBasic searchAt = SearchDictionary.SearchAtEnumBasic.StartWith;
                    keyword = selectedItem.PartNumber;
                    Lorrania.BusinessObjects.Quote selectedQuote = null;

                    Lorrania.Client.UIManager.UIManager.ShowQuoteAdvanceSearchDialog(ref searchBy, ref searchAt, ref keyword, ref selectedQuote, selectedItem, RequestForQuote.Customer);

                    // A cancelled quote search leaves requestForQuoteLine null, so nothing is
                    // added.
                    if (selectedQuote != null)
                    {
                        requestForQuoteLine = UIManager.UIManager.ShowRequestForQuoteLineMaintenanceDialog(null, RequestForQuote, selectedQuote, freightPerPound);
                    }
                }
            }
            if (requestForQuoteLine != null)
            {
                // This follows the same fix, persist and select sequence as EditLine, except that
                // the line is appended rather than swapped.
                CorrectSaveRequestForQuoteLineData(ref requestForQuoteLine);
                if (!RequestForQuote.IsNew)
                {
                    if (!SaveRequestForQuoteLineData(ref requestForQuoteLine))
                    {
                        return;
                    }
                }
                // Process for correct value after MaintenanceWindow
                IsProcessing = true;
                // The add and the reselection run under IsProcessing, so SelectionChanged does not
                // overwrite _requestForQuoteLine.
                RequestForQuote.AddRequestForQuoteLine(requestForQuoteLine);
                requestForQuoteLinesDataGrid.SelectedItem = requestForQuoteLine;
                requestForQuoteLinesDataGrid.CurrentItem = requestForQuoteLinesDataGrid.SelectedItem;
                _requestForQuoteLine = requestForQuoteLine;
                IsProcessing = false;
                RecalculateRequestForQuote();
                if (RequestForQuote.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        /// <summary>
        /// Validating approve a request for quote line
        /// </summary>
        /// <param name="rfqLine">requestForQuoteLine</param>
        private bool ValidateApproveLine(RequestForQuoteLine rfqLine)
        {
            // Only lines with QuoteRequired true need a completed quote, and a null QuoteRequired
            // counts as false. A missing quote and an unfinished quote (QuoteCompleted null or
            // false) each show their own warning and block approval.
            if (rfqLine.QuoteRequired.GetValueOrDefault() == true)
            {
                if (rfqLine.Quote == null || rfqLine.QuoteCompleted.GetValueOrDefault() == false)
                {
                    if (rfqLine.Quote == null)
                    {
                        Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "NoQuoteOnLineItem"));
                    }
                    else
                    {
                        Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "ApproveLineItemFailQuoteCompleted"));
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Hanlde Click event of ApproveLineButton
        /// </summary>
        private void ApproveLineButton_Click(object sender, RoutedEventArgs e)
        {
            ApproveLine();
        }

        /// <summary>
        /// Approve selected line
        /// </summary>
        private void ApproveLine()
        {
            if (_requestForQuoteLine == null)
            {
                return;
            }

            // The line is copied to a local because SaveRequestForQuoteLineData may replace it
            // through ref. The field still holds the old instance, which
            // ReplaceRequestForQuoteLine needs to find.
            RequestForQuoteLine requestForQuoteLine = _requestForQuoteLine;

            if (requestForQuoteLine != null)
            {
                // A failed validation has already shown its warning, so the method returns without
                // setting any flags.
                if (!ValidateApproveLine(requestForQuoteLine)) return;

                requestForQuoteLine.QuoteApproved = true;
                requestForQuoteLine.IsChanged = true;
                // The && short-circuits, so a new request skips the database save and keeps the
                // approval only in memory.
                if (!RequestForQuote.IsNew && !SaveRequestForQuoteLineData(ref requestForQuoteLine))
                {
                    return;
                }
                // Process for correct value after MaintenanceWindow
                IsProcessing = true;
                // The reloaded instance replaces the old one under IsProcessing, so the grid's
                // SelectionChanged handler does not fire.
                RequestForQuote.ReplaceRequestForQuoteLine(_requestForQuoteLine, requestForQuoteLine);
                requestForQuoteLinesDataGrid.SelectedItem = requestForQuoteLine;
                _requestForQuoteLine = requestForQuoteLine;
                IsProcessing = false;
                if (RequestForQuote.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
                RecalculateRequestForQuote();
                // The success message comes last, after the buttons and totals have been
                // refreshed.
                Lorrania.Client.UIManager.UIManager.ShowSuccessMessage(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "LineItemApproved"));
            }
        }

        /// <summary>
        /// Hanlde Click event of Approve All
        /// </summary>
        private void ApproveAllLineMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Delegates to ApproveAllLine, which carries the approve-all logic.
            ApproveAllLine();
        }

        #endregion Action event handler
    }
}
