/*
 * Holds the sales order window's handlers for editing and deleting order lines and for the header
 * tabs: billing and shipping addresses, freight, salespeople and correspondence. Each action
 * follows the same path: a maintenance dialog or confirmation, then a correct-and-save or delete
 * step through a manager or SalesOrderParameter, then a refresh of the bound grid or list and the
 * cached current item. The shared IsProcessing flag is set around programmatic selection and value
 * changes so that the change handlers, which return early while it is set, skip that work. The
 * save helpers take ref parameters and replace the caller's object with the copy reloaded by Id
 * after saving.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevComponents.WpfDock;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using CysaVio;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.SalesOrders.UIManager;
using Lorrania.Maintenance.UIManager;

namespace Lorrania.SalesOrders
{
    public partial class SalesOrderMain : LorraniaMaintenanceWindowUserControl
    {

        #region Sales Order Line

        private void SalesOrderLinesDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            // The event is marked handled so it does not travel further up the element tree once
            // the line edit has run.
            e.Handled = true;
            EditLine();
        }

        private void EditLine()
        {
            // Editing needs access or modify privilege; a null privilege counts as false, so a
            // user with both null or false gets no dialog at all.
            if (!(MaintenancePermission.AccessPrivilege ?? false) && !(MaintenancePermission.ModifyPrivilege ?? false))
            { return; }


            List<ActivityLog> activityLogList = new List<ActivityLog>();
            // A local copy of the mode is used so an order with status code 005 opens the line
            // window read-only without changing the window-wide _mode.
            FileMode mode = _mode;
            if (mode == FileMode.Modify && SalesOrder.SalesOrderStatus != null && SalesOrder.SalesOrderStatus.Code == "005")
            {
                mode = FileMode.Display;
            }

            // The dialog returns null when nothing is to be applied; activity entries it gathers
            // are passed back through the ref list.
            SalesOrderLine line = UIManager.UIManager.ShowSalesOrderLineWindow(_salesOrderLine, SalesOrder, null, mode, _salesOrderPermissions, ref activityLogList, _isRMA);
            if (line != null)
            {
                CorrectSaveSalesOrderLineData(ref line);
                // Lines of an order not yet saved are not persisted here; the order's own save
                // handles them later. A failed save stops before any logging or refresh.
                if (!SalesOrder.IsNew)
                {
                    if (!SaveSalesOrderLineData(ref line))
                    { return; }
                }
				
                // Activity logs are written only when the dialog recorded entries, and this runs
                // for new orders as well as saved ones.
                if (activityLogList.Count > 0)
                {
                    CreateLineActivityLogs(activityLogList, line);
                }

                int index = -1;
                // Reloading the grid replaces its items, so the edited line is located again by
                // IndexOf; if it is not found the index is -1, the selection clears and
                // _salesOrderLine becomes null.
                LoadSalesOrderLineDataGridData();
                // Setting the selection under IsProcessing keeps selection handlers that check the
                // flag from running while the grid is repositioned.
                IsProcessing = true;

                index = salesOrderLinesDataGrid.Items.IndexOf(line);
                salesOrderLinesDataGrid.SelectedIndex = index;
                _salesOrderLine = salesOrderLinesDataGrid.SelectedItem as SalesOrderLine;
                IsProcessing = false;

                // Totals are recalculated after the grid reload so they include the edited line's
                // values.
                RecalculateSalesOrder();

                LoadItemInformation(_salesOrderLine);
                SetMainButtonsStatus();

                // Each tab that has already been shown has its flag cleared and is loaded again,
                // so it reflects the edited line; tabs never opened are left to load when first
                // shown.
                if (_activityLogTabItemLoaded)
                {
                    _activityLogTabItemLoaded = false;
                    LoadActivityLog();
                }

                if (_qualityControlTabItemLoaded)
                {
                    _qualityControlTabItemLoaded = false;
                    LoadQualityControl();
                }
                
                if (_shippingInformationTabItemLoaded)
                {
                    _shippingInformationTabItemLoaded = false;
                    LoadShippingInformation();
                }
            }
        }

        private void SalesOrderLinesDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            // Marked handled for the same reason as the edit handler, so the delete runs once.
            e.Handled = true;
            DeleteLine();
        }

        private void DeleteLine()
        {
            // With no current line there is nothing to delete, and later steps read
            // _salesOrderLine's Id and lots.
            if (_salesOrderLine == null)
            { return; }

            // Confirmation is asked before validation, so a user who confirms can still be refused
            // by a warning.
            if (ConfirmDeleteLine() && ValidateDeleteSalesOrderLineData())
            {
                // The position is captured before the grid reload so a neighbouring line can be
                // selected afterwards.
                int index = salesOrderLinesDataGrid.Items.IndexOf(_salesOrderLine);

                // Only saved orders delete from storage and write an activity log; a new order
                // skips both.
                if (!this.SalesOrder.IsNew)
                {
                    if (!DeleteSalesOrderLineData())
                    {
                        return;
                    }

                    // The log entry ties code 017 to the order and the deleted line by their Ids;
                    // a failure to save it only shows an error and does not undo the deletion.
                    ActivityLog activityLog = LogActivity.CreatedBasicLog("017", string.Empty, string.Empty, string.Empty);
                    activityLog.SalesOrderFK = SalesOrder.Id;
                    activityLog.SalesOrderLineFK = _salesOrderLine.Id;
                    try
                    {
                        LogActivity.SaveActivityLog(activityLog);
                    }
                    catch(Exception ex)
                    {
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", ex.ToString()));
                    }
                }

                LoadSalesOrderLineDataGridData();
                IsProcessing = true;

                // The new selection is the line just before the deleted one. For example, deleting
                // index 3 of 5 leaves 4 rows and selects index 2; deleting index 0 gives -1, which
                // is raised to 0 below.
                index--;
                int count = salesOrderLinesDataGrid.Items.Count;
                if (count > 0)
                {
                    // The upper clamp keeps the index inside the reloaded grid when it has fewer
                    // rows than expected.
                    if (index > count - 1)
                    {
                        index = count - 1;
                    }
                    else if (index < 0)
                    {
                        index = 0;
                    }
                }
                else
                {
                    // An empty grid gets -1 so nothing is selected and _salesOrderLine becomes
                    // null.
                    index = -1;
                }

                salesOrderLinesDataGrid.SelectedIndex = index;
                _salesOrderLine = salesOrderLinesDataGrid.SelectedItem as SalesOrderLine;
                IsProcessing = false;

                // Totals are recomputed once the line is gone; the quality control tab is not
                // refreshed on delete, unlike on edit.
                RecalculateSalesOrder();
                SetMainButtonsStatus();

                if (_activityLogTabItemLoaded)
                {
                    _activityLogTabItemLoaded = false;
                    LoadActivityLog();
                }

                if (_shippingInformationTabItemLoaded)
                {
                    _shippingInformationTabItemLoaded = false;
                    LoadShippingInformation();
                }
            }
        }

        private bool ConfirmDeleteLine()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }
        
        private bool ValidateDeleteSalesOrderLineData()
        {
            // Validate no delete closed sales order line
            SalesOrderStatus salesOrderStatus = _salesOrderLine.SalesOrderStatus;
            // Both checks show the same warning. The first looks at the line's own status, where a
            // null status is allowed through.
            if (salesOrderStatus != null && salesOrderStatus.Code == "005")
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderMain", "CannotDeleteClosedDialogMessage"));
                return false;
            }
            // Any lot whose status code is not 005 blocks the delete. For example, lots with codes
            // 005 and 005 allow it, while 005 and 001 block it.
            if (_salesOrderLine.SalesOrderLineLotList.Where(salesOrderLineLot1 => salesOrderLineLot1.SalesOrderLineLotStatus.Code != "005").Count() > 0)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderMain", "CannotDeleteClosedDialogMessage"));
                return false;
            }
            return true;
        }

        private bool DeleteSalesOrderLineData()
        {
            // A null current line returns true without deleting anything, so the caller goes on as
            // if the delete succeeded.
            if (_salesOrderLine != null)
            {
                IsProcessing = true;
                try
                {
                    // The line's position in the order's own list, not its position in the grid,
                    // is what DeleteSalesOrderLine receives along with that list.
                    int index = this.SalesOrder.SalesOrderLineList.IndexOf(_salesOrderLine);
                    SalesOrderParameter.DeleteSalesOrderLine(SalesOrder.SalesOrderLineList, index);
                }
                catch (Exception ex)
                {
                    // On failure IsProcessing is cleared before returning false so the window's
                    // handlers are not left suppressed.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "UnableDeleteRequestForQuoteLineErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        #endregion

        #region Header

        #region Other Tab

        private void FreightTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            // The flag guard stops this handler when the value is set from code, for example while
            // data is loaded.
            if (IsProcessing)
            { return; }

            IsProcessing = true;
            // A freight value above zero turns on the charge-freight box; zero or a cleared value
            // leaves it as it was. The check is made under IsProcessing so handlers that check the
            // flag ignore the programmatic change.
            if (freightTextBox.Value != null && (decimal)freightTextBox.Value > 0)
            {
                chargeFreightCheckBox.IsChecked = true;
            }
            IsProcessing = false;
            
            // Any user change to the freight marks the window as edited, whether or not the box
            // was checked.
            ChangeEditStatus();
        }

        #endregion

        #region Billing Tab

        private void BillToComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skipped while IsProcessing is set, which is the case during rebinding after an
            // address is added or edited.
            if (IsProcessing)
            { return; }

            Address address = billToComboBox.SelectedItem as Address;

            // The chosen address is copied onto the order's billing fields before the detail text
            // box is refreshed from the combo selection.
            SalesOrderParameter.CopyFromBillingAddress(SalesOrder, address);
            LoadAddressDetailData(billToComboBox, billToTextBox);

            ChangeEditStatus();
        }

        private void EditBillingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            EditBillingAddress();
        }

        private void EditBillingAddress()
        {
            Address address = billToComboBox.SelectedItem as Address;
            // Editing needs a selected address; with none the button does nothing.
            if (address == null)
            { return; }

            // A null result means the dialog was cancelled or the save failed, and nothing else
            // changes.
            Address editedAddress = LoadAddressWindow(address);
            if (editedAddress != null)
            {
                IsProcessing = true;
                // The address lists are rebound under IsProcessing so the selection handler does
                // not also copy the address; the copy is then done explicitly. Unlike a user
                // selection, this path does not call ChangeEditStatus.
                SetAddressesBinding();

                SalesOrderParameter.CopyFromBillingAddress(SalesOrder, editedAddress);
                LoadAddressDetailData(billToComboBox, billToTextBox);
                IsProcessing = false;
            }
        }

        private Address LoadAddressWindow(Address address)
        {
            Address editedAddress = null;
            // The dialog returns the edited address, or null when nothing is to be saved.
            editedAddress = Lorrania.Maintenance.UIManager.UIManager.ShowAddressMaintenanceDialog(address);
            if (editedAddress != null)
            {
                CorrectSaveAddressData(ref editedAddress);
                // A failed save turns the result into null, so callers see it the same way as a
                // cancelled dialog.
                if (!SaveAddressData(ref editedAddress))
                {
                    editedAddress = null;
                }
            }
            return editedAddress;
        }

        private void CorrectSaveAddressData(ref Address address)
        {
            Party party = address.Party;
        }

        private bool SaveAddressData(ref Address address)
        {
            // With a null address or no address manager, nothing is saved and the method still
            // reports success.
            if (address != null && _addressManager != null)
            {
                IsProcessing = true;
                try
                {
                    _addressManager.Save(address);
                    // The address is reloaded by Id after saving and handed back to the caller
                    // through the ref parameter.
                    address = _addressManager.FindById(address.Id);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveAddressErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        private void AddBillingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            AddBillingAddress();
        }

        private void AddBillingAddress()
        {
            Address address = new Address();

            // A new billing address starts with the cached address type of code 001 and the
            // division party whose Id matches the order's customer; FirstOrDefault leaves either
            // one null when no match exists.
            address.AddressType = CachedData.AddressTypeList.Where(addressType1 => addressType1.Code.Equals("001")).FirstOrDefault();
            address.Party = CachedData.PartyFromCurrentDivisionList.Where(party1 => party1.Id == SalesOrder.Customer.Id).FirstOrDefault();
            Address editedAddress = LoadAddressWindow(address);
            if (editedAddress != null)
            {
                IsProcessing = true;
                // Rebinding under IsProcessing lets the new address appear in the combo without
                // the selection handler running; the order's billing fields are then set from it
                // directly.
                SetAddressesBinding();

                SalesOrderParameter.CopyFromBillingAddress(SalesOrder, editedAddress);
                LoadAddressDetailData(billToComboBox, billToTextBox);
                
                IsProcessing = false;
            }
        }

        #endregion

        #region Shipping Tab
        private void ShipToComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skipped while IsProcessing is set so rebinding and loading do not copy addresses
            // onto the order.
            if (IsProcessing)
            { return; }

            Address address = shipToComboBox.SelectedItem as Address;

            // Same as the billing side: copy the chosen address onto the order's shipping fields,
            // refresh the detail text, then mark the window edited.
            SalesOrderParameter.CopyFromShippingAddress(SalesOrder, address);
            LoadAddressDetailData(shipToComboBox, shipToTextBox);

            ChangeEditStatus();
        }

        private void EditShippingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            EditShippingAddress();
        }

        private void EditShippingAddress()
        {
            Address address = shipToComboBox.SelectedItem as Address;
            // Needs a selected shipping address; otherwise the button does nothing.
            if (address == null)
            { return; }

            Address editedAddress = LoadAddressWindow(address);
            if (editedAddress != null)
            {
                IsProcessing = true;
                // Rebinding under IsProcessing keeps the selection handler quiet; the shipping
                // fields are then copied explicitly from the saved address.
                SetAddressesBinding();

                SalesOrderParameter.CopyFromShippingAddress(SalesOrder, editedAddress);
                LoadAddressDetailData(shipToComboBox, shipToTextBox);
                IsProcessing = false;
            }
        }

        private void AddShippingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            AddShippingAddress();
        }

        private void AddShippingAddress()
        {
            Address address = new Address();

            // A new shipping address uses the cached address type of code 002, and the same
            // customer-party lookup as billing addresses.
            address.AddressType = CachedData.AddressTypeList.Where(addressType1 => addressType1.Code.Equals("002")).FirstOrDefault();
            address.Party = CachedData.PartyFromCurrentDivisionList.Where(party1 => party1.Id == SalesOrder.Customer.Id).FirstOrDefault();
            Address editedAddress = LoadAddressWindow(address);
            if (editedAddress != null)
            {
                IsProcessing = true;
                SetAddressesBinding();

                SalesOrderParameter.CopyFromShippingAddress(SalesOrder, editedAddress);
                LoadAddressDetailData(shipToComboBox, shipToTextBox);

                IsProcessing = false;
            }
        }

        #endregion

        #region Shipping Information

        private void ShippingInformationTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            // The shipping information is loaded each time the tab item gets focus, not only once.
            LoadShippingInformation();
        }

        #endregion

        #region Salesperson Tab

        private void SalespersonsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            { return; }

            // The selected item and its index are cached together; edit and delete work from these
            // fields rather than reading the list again.
            _salesOrderSalesPerson = salespersonsListView.SelectedItem as SalesOrderSalesperson;
            _index = salespersonsListView.SelectedIndex;
        }

        private void SalespersonsListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click editing requires the change-salesperson access privilege; a null
            // privilege counts as false.
            if (!(_salesOrderPermissions.SalesOrderChangeSalesPerson.AccessPrivilege ?? false))
            {
                return;
            }
            EditSalesPerson();
        }

        private void EditSalesPerson()
        {
            if (_salesOrderSalesPerson != null)
            {
                // The dialog is given the order's customer and returns null on cancel, in which
                // case nothing changes.
                SalesOrderSalesperson editedSalesOrderSalesperson = UIManager.UIManager.ShowSalesOrderSalespersonMaintenanceDialog(_salesOrderSalesPerson, SalesOrder.Customer);
                if (editedSalesOrderSalesperson != null)
                {
                    IsProcessing = true;
                    CorrectSaveSalesOrderSalespersonData(ref editedSalesOrderSalesperson);
                    // On a failed save the flag is cleared before returning so later list changes
                    // are handled normally.
                    if (!SaveSalesOrderSalespersonData(ref editedSalesOrderSalesperson))
                    {
                        IsProcessing = false;
                        return;
                    }
                    // The edited entry replaces the old one at the cached index, which keeps its
                    // place in the list. This depends on _index still matching the selected row.
                    ObservableCollection<SalesOrderSalesperson> salesOrderSalespersonCollection = salespersonsListView.ItemsSource as ObservableCollection<SalesOrderSalesperson>;
                    salesOrderSalespersonCollection.RemoveAt(_index);
                    salesOrderSalespersonCollection.Insert(_index, editedSalesOrderSalesperson);

                    salespersonsListView.SelectedItem = editedSalesOrderSalesperson;
                    _salesOrderSalesPerson = editedSalesOrderSalesperson;
                    IsProcessing = false;
                    SetMainButtonsStatus();
                }
            }
        }

        /// <summary>
        /// When the entry has no linked order object, only the foreign key is set to the current
        /// order's Id before saving.
        /// </summary>
        private void CorrectSaveSalesOrderSalespersonData(ref SalesOrderSalesperson SalesOrderSalesperson)
        {
            if (SalesOrderSalesperson.SalesOrder == null)
            {
                SalesOrderSalesperson.SalesOrderFK = SalesOrder.Id;
            }
        }

        private bool SaveSalesOrderSalespersonData(ref SalesOrderSalesperson SalesOrderSalesperson)
        {
            // A null entry or missing manager skips saving and still returns true.
            if(SalesOrderSalesperson != null && _salesOrderSalesPersonManager != null) 
            {
                try
                {
                    // Save runs inside a transaction and Complete is reached only if Save returns,
                    // so an exception leaves the using block without completing it. The reload by
                    // Id happens after the transaction is disposed.
                    using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                    {
                        _salesOrderSalesPersonManager.Save(SalesOrderSalesperson);
                        lorraniaTransaction.Complete();
                    }
                    SalesOrderSalesperson = _salesOrderSalesPersonManager.FindById(SalesOrderSalesperson.Id);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveSalespersonErrorDialogMessage", ex.ToString()));
                    return false;
                }
            }
            return true;
        }

        private void AddSalespersonButton_Click(object sender, RoutedEventArgs e)
        {
            AddSalesPerson();
        }

        private void AddSalesPerson()
        {
            // Passing null to the dialog opens it for a new entry, linked to the order's customer.
            SalesOrderSalesperson addedSalesOrderSalesperson = UIManager.UIManager.ShowSalesOrderSalespersonMaintenanceDialog(null, SalesOrder.Customer);
            if (addedSalesOrderSalesperson != null)
            {
                CorrectSaveSalesOrderSalespersonData(ref addedSalesOrderSalesperson);
                // The save happens before IsProcessing is set, so a failure returns with the list
                // untouched.
                if (!SaveSalesOrderSalespersonData(ref addedSalesOrderSalesperson))
                {
                    return;
                }
                IsProcessing = true;
                ObservableCollection<SalesOrderSalesperson> salesOrderSalespersonCollection = salespersonsListView.ItemsSource as ObservableCollection<SalesOrderSalesperson>;
                // The saved entry is appended to the bound collection and selected; the selection
                // change is made under IsProcessing, so _index is not updated by the handler here.
                salesOrderSalespersonCollection.Add(addedSalesOrderSalesperson);

                salespersonsListView.SelectedItem = addedSalesOrderSalesperson;
                _salesOrderSalesPerson = addedSalesOrderSalesperson;
                IsProcessing = false;
                SetMainButtonsStatus();
            }
        }
        
        private void EditSalespersonButton_Click(object sender, RoutedEventArgs e)
        {
            EditSalesPerson();
        }

        private void DeleteSalespersonButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteSalesPerson();
        }

        private void DeleteSalesPerson()
        {
            if (_salesOrderSalesPerson != null)
            {
                if (ConfirmDeleteSalesPerson())
                {
                    IsProcessing = true;
                    // The index is taken from the list's Items and then used for RemoveAt on the
                    // bound collection, which assumes both are in the same order.
                    _index = salespersonsListView.Items.IndexOf(_salesOrderSalesPerson);
                    if (!DeleteSalesOrderSalespersonData())
                    {
                        IsProcessing = false;
                        return;
                    }

                    ObservableCollection<SalesOrderSalesperson> salesOrderSalespersonCollection = salespersonsListView.ItemsSource as ObservableCollection<SalesOrderSalesperson>;
                    salesOrderSalespersonCollection.RemoveAt(_index);

                    // The item before the removed one is selected. For example, removing index 2
                    // of 4 selects index 1; removing index 0 keeps index 0, which is now the item
                    // that followed it; an empty list gives -1 and no selection.
                    if (salespersonsListView.Items.Count > 0)
                    {
                        if (_index > 0)
                        {
                            _index--;
                        }
                    }
                    else
                    {
                        _index = -1;
                    }

                    SalesOrderSalesperson editedSalesOrderSalesperson = null;
                    if (_index >= 0)
                    {
                        editedSalesOrderSalesperson = salespersonsListView.Items.GetItemAt(_index) as SalesOrderSalesperson;
                    }
                    salespersonsListView.SelectedItem = editedSalesOrderSalesperson;
                    _salesOrderSalesPerson = editedSalesOrderSalesperson;
                    IsProcessing = false;
                }
            }
        }

        private bool ConfirmDeleteSalesPerson()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteSalespersonConfirmationDialogMessage"));
        }

        private bool DeleteSalesOrderSalespersonData()
        {
            // With no current entry or no manager, nothing is deleted and true is returned, so the
            // caller still removes the row.
            if (_salesOrderSalesPerson != null && _salesOrderSalesPersonManager != null)
            {
                try
                {
                    _salesOrderSalesPersonManager.Delete(_salesOrderSalesPerson);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMaintenance", "UnableDeleteSalesOrderSalespersonErrorDialogMessage", ex.ToString()));
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Correspondence Tab

        private void NewCorrespondenceButton_Click(object sender, RoutedEventArgs e)
        {
            NewCorrespondence();
        }

        private void NewCorrespondence()
        {
            // Clearing the current correspondence makes the next save create a new record instead
            // of updating one.
            IsProcessing = true;
            _salesOrderCorrespondance = null;
            correspondenceTextBox.Text = string.Empty;
            IsProcessing = false;
        }

        private void SaveCorrespondenceButton_Click(object sender, RoutedEventArgs e)
        {
            SaveCorrespondence();
        }

        private void SaveCorrespondence()
        {
            // With no correspondence loaded for editing, a new one is created from the editor
            // fields before validation runs.
            if (_salesOrderCorrespondance == null)
            {
                CreateSalesOrderCorrespondenceData();
            }
            if (ValidateSaveCorrespondence())
            {
                // The type, notes and order link are copied from the editor onto the object again,
                // so an edited record picks up the current text.
                CorrectSaveCorrespondenceData(ref _salesOrderCorrespondance);
                if (!SaveCorrespondenceData(ref _salesOrderCorrespondance))
                {
                    return;
                }
                IsProcessing = true;

                ObservableCollection<SalesOrderCorrespondance> salesOrderCorrespondenceCollection = salesOrderCorrespondencesListView.ItemsSource as ObservableCollection<SalesOrderCorrespondance>;
                // A negative index appends the saved record as new; otherwise it is removed and
                // inserted again at the same position so the list shows it without moving.
                int index = salesOrderCorrespondenceCollection.IndexOf(_salesOrderCorrespondance);
                if (index < 0)
                {
                    salesOrderCorrespondenceCollection.Add(_salesOrderCorrespondance);
                }
                else
                {
                    salesOrderCorrespondenceCollection.Remove(_salesOrderCorrespondance);
                    salesOrderCorrespondenceCollection.Insert(index, _salesOrderCorrespondance);
                }

                index = salesOrderCorrespondencesListView.Items.IndexOf(_salesOrderCorrespondance);
                salesOrderCorrespondencesListView.SelectedIndex = index;

                // After saving, the editor is reset, so the following save starts a new record
                // unless another one is chosen for editing.
                _salesOrderCorrespondance = null;
                correspondenceTypeComboBox.SelectedItem = null;
                correspondenceTextBox.Text = string.Empty;
                IsProcessing = false;
            }
        }

        private void CreateSalesOrderCorrespondenceData()
        {
            _salesOrderCorrespondance = new SalesOrderCorrespondance();
            // Timestamp and user are set only when the record is created, so editing keeps the
            // original values.
            _salesOrderCorrespondance.DateTime = DateTime.Now;
            _salesOrderCorrespondance.User = UIManager.UIManager.CurrentUserContext.CurrentUser;
            _salesOrderCorrespondance.SalesOrderCorrespondanceType = correspondenceTypeComboBox.SelectedItem as SalesOrderCorrespondanceType;
            _salesOrderCorrespondance.Notes = correspondenceTextBox.Text;
        }

        private bool ValidateSaveCorrespondence()
        {
            // Only an exactly empty text box is rejected, and focus is moved back to it.
            if (correspondenceTextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderMain", "NoCorrespondenceEnteredDialogMessage"));
                correspondenceTextBox.Focus();
                return false;
            }

            return true;
        }

        private void CorrectSaveCorrespondenceData(ref SalesOrderCorrespondance salesOrderCorrespondance)
        {
            salesOrderCorrespondance.SalesOrderCorrespondanceType = correspondenceTypeComboBox.SelectedItem as SalesOrderCorrespondanceType;
            salesOrderCorrespondance.Notes = correspondenceTextBox.Text;
            // The order is attached only when the record has none yet, so existing records keep
            // their link.
            if (salesOrderCorrespondance.SalesOrder == null)
            {
                salesOrderCorrespondance.SalesOrder = SalesOrder;
            }
            // The record is flagged as changed before it is handed to the manager.
            salesOrderCorrespondance.IsChanged = true;
        }

        private bool SaveCorrespondenceData(ref SalesOrderCorrespondance salesOrderCorrespondance)
        {
            // A null record is skipped and reported as success.
            if (salesOrderCorrespondance != null)
            {
                IsProcessing = true;
                try
                {
                    _salesOrderCorrespondanceManager.Save(salesOrderCorrespondance);
                    // The saved record is reloaded by Id and returned through the ref parameter,
                    // so the caller's field holds the reloaded object.
                    salesOrderCorrespondance = _salesOrderCorrespondanceManager.FindById(salesOrderCorrespondance.Id);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        private void LoadSalesOrderCorrespondenceDetail()
        {
            // With no current record, the editor fields are cleared so they match a new entry.
            if (_salesOrderCorrespondance != null)
            {
                correspondenceTypeComboBox.SelectedItem = _salesOrderCorrespondance.SalesOrderCorrespondanceType;
                correspondenceTextBox.Text = _salesOrderCorrespondance.Notes;
            }
            else
            {
                correspondenceTypeComboBox.SelectedItem = null;
                correspondenceTextBox.Text = string.Empty;
            }
        }

        private void SalesOrderCorrespondencesListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditCorrespondence();
        }

        private void EditCorrespondence()
        {
            // In display mode the double-click and edit button do nothing, so the editor cannot be
            // loaded.
            if(_mode == FileMode.Display)
            {
                return;
            }

            IsProcessing = true;
            // Loading the selection into the editor makes the next save update that record instead
            // of creating a new one.
            _salesOrderCorrespondance = salesOrderCorrespondencesListView.SelectedItem as SalesOrderCorrespondance;
            LoadSalesOrderCorrespondenceDetail();
            IsProcessing = false;
        }

        private void EditCorrespondenceButton_Click(object sender, RoutedEventArgs e)
        {
            EditCorrespondence();
        }

        private void DeleteCorrespondenceButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteCorrespondence();
        }

        private void DeleteCorrespondence()
        {
            // The current record is taken from the list selection; with nothing selected the
            // delete stops.
            _salesOrderCorrespondance = salesOrderCorrespondencesListView.SelectedItem as SalesOrderCorrespondance;
            if (_salesOrderCorrespondance == null)
            {
                return;
            }

            if (ConfirmDeleteCorrespondance())
            {
                // The list position is captured before deletion so the previous row can be
                // selected afterwards.
                int index = salesOrderCorrespondencesListView.Items.IndexOf(_salesOrderCorrespondance);
                if (!DeleteCorrespondanceData())
                {
                    return;
                }
                IsProcessing = true;
                ObservableCollection<SalesOrderCorrespondance> salesOrderCorrespondanceCollection = salesOrderCorrespondencesListView.ItemsSource as ObservableCollection<SalesOrderCorrespondance>;
                salesOrderCorrespondanceCollection.Remove(_salesOrderCorrespondance);
                // The previous row is selected. For example, deleting index 2 selects index 1;
                // deleting index 0 keeps 0; an empty list gives -1.
                if (salesOrderCorrespondencesListView.Items.Count > 0)
                {
                    if (index > 0)
                    {
                        index--;
                    }
                }
                else
                {
                    index = -1;
                }
                salesOrderCorrespondencesListView.SelectedIndex = index;
                // The current record is cleared so a later save does not reuse the deleted object.
                _salesOrderCorrespondance = null;
                IsProcessing = false;
            }
        }

        private bool ConfirmDeleteCorrespondance()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        #endregion

        #endregion
    }
}
