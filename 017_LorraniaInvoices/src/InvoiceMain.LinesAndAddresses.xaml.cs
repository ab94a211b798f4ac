/*
 * Sets up the invoice window's search defaults and handles its invoice line grid and its billing
 * and shipping address pickers. On an invoice that is already stored, line edits and deletes are
 * written at once, with their stock movements, inside a LorraniaTransaction, and then re-read. On
 * a new invoice they only change the in-memory line list. IsProcessing is raised around each
 * programmatic change of grid or combo selection, so the SelectionChanged handlers here return
 * early instead of treating it as a user choice. The current row is kept in _invoiceLine, and
 * adding, editing and deleting a line each call RecalculcateInvoice and ChangeEditStatus once the
 * grid is updated.
 */
namespace Lorrania.Invoices
{
    #region AddedReferences ...
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms;
    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.Enums;
    using Lorrania.Client.Controls;
    using Lorrania.Client.Log;
    using Lorrania.Client.Util;
    using Lorrania.Controls;
    using Lorrania.ImportExport;
    using Lorrania.Invoices.UIManager;
    using Lorrania.Invoices.Util;
    using Lorrania.Maintenance.UIManager;
    using Lorrania.Persistence;
    using Lorrania.Persistence.InvoicesParameters;
    using Lorrania.Resources;
    using Lorrania.Services.Cache;
    using Lorrania.Services.Invoices.Service;
    using Lorrania.Services.Maintenance.Service;
    #endregion
    /// <summary>
    /// Interaction logic for InvoiceMain.xaml
    /// </summary>
    public partial class InvoiceMain : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Resets the search criteria to their defaults and pushes them into the search controls.
        /// IsProcessing stays true throughout so that selection handlers ignore these programmatic
        /// assignments.
        /// </summary>
        protected override void SetupSearchControls()
        {
            IsProcessing = true;

            _criteria = new InvoiceMainSearchCriteria();
            _criteria.ResetAll();

            _criteria.Division = UserContext.CurrentDivision;
            // The default status is the first entry of _invoiceStatusList whose Code is "002". If
            // none matches, the criterion is null and the status combo is cleared.
            _criteria.InvoiceStatus = _invoiceStatusList.Where(invoiceStatus1 => invoiceStatus1.Code == "002").FirstOrDefault();
            // The search mode depends on how many options the combo holds. More than two picks
            // InvoiceDate, one or two picks InvoiceID, and an empty combo leaves whatever ResetAll
            // set.
            if (searchByComboBox.Items.Count > 0)
            {
                if (searchByComboBox.Items.Count > 2)
                {
                    _criteria.InvoiceSearchByEnum = InvoiceDictionary.InvoiceSearchByEnum.InvoiceDate;
                }
                else
                {
                    _criteria.InvoiceSearchByEnum = InvoiceDictionary.InvoiceSearchByEnum.InvoiceID;
                }
            }
            searchInvoiceStatusComboBox.SelectedItem = _criteria.InvoiceStatus;
            searchByComboBox.SelectedValue = _criteria.InvoiceSearchByEnum;
            // Only the input that belongs to the chosen mode is cleared: the value combo for
            // Status, the text box otherwise.
            if (_criteria.InvoiceSearchByEnum == InvoiceDictionary.InvoiceSearchByEnum.Status)
            {
                searchValueComboBox.SelectedItem = null;
            }
            else
            {
                searchValueTextBox.Text = String.Empty;
            }

            // The text box is shown and the value combo hidden whatever mode was chosen above.
            searchValueTextBox.Visibility = Visibility.Visible;
            searchValueComboBox.Visibility = Visibility.Hidden;

            // In date mode the text box is disabled and the range covers the last month. The start
            // is one calendar month before today and the end is today, both without a time part.
            if (_criteria.InvoiceSearchByEnum == InvoiceDictionary.InvoiceSearchByEnum.InvoiceDate)
            {
                searchValueTextBox.IsEnabled = false;
                searchDateRangePicker.IsEnabled = true;
                searchDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
                searchDateRangePicker.EndDate = DateTime.Today.Date;
            }
            else
            {
                searchDateRangePicker.IsEnabled = false;
            }

            IsProcessing = false;
        }

        #region Line Methods ...
        /// <summary>
        /// Tracks the row the user picks. It is ignored while IsProcessing is set, so the add, edit
        /// and delete paths set _invoiceLine themselves when they change the selection.
        /// </summary>
        private void LinesDataGrid_SelectionChanged(
            Object sender,
            SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // The item is cast with "as", so a selected item that is not an InvoiceLine leaves
            // _invoiceLine null.
            this._invoiceLine =
                this.linesDataGrid.SelectedItem as InvoiceLine;

            //Changes windows Main Buttons
            SetMainButtonsStatus();
        }

        private void LinesDataGrid_Add(
            Object sender,
            RoutedEventArgs e)
        {
            // Marking the routed event handled stops it from travelling further up the element
            // tree after the line is added.
            e.Handled = true;
            this.AddLine();
        }

        /// <summary>
        /// Adds a line through the new-line dialog, then reloads every line of the invoice from
        /// storage rather than using the dialog's result; the returned invoice only signals that
        /// something was added. Nothing happens when no invoice is loaded.
        /// </summary>
        private void AddLine()
        {
            if (this.Invoice == null)
            {
                return;
            }

            Invoice newInvoice =
                UIManager.UIManager.ShowInvoiceNewAdd(this.Invoice);
            if (newInvoice != null)
            {
                #region Load Invoice Line List ElementList ...
                // The list is cleared first so that a null result from FindByInvoiceId ends as an
                // empty collection instead of keeping the old lines.
                this.Invoice.InvoiceLineList = null;

                List<InvoiceLine> InvoiceLinesList =
                    _invoiceLineManager.FindByInvoiceId(this.Invoice.Id);
                if (InvoiceLinesList != null)
                {
                    this.Invoice.InvoiceLineList =
                        new ObservableCollection<InvoiceLine>(
                        InvoiceLinesList);
                }

                if (this.Invoice.InvoiceLineList == null)
                {
                    this.Invoice.InvoiceLineList =
                        new ObservableCollection<InvoiceLine>();
                }
                #endregion

                this.LoadLinesDataGridData();

                // Selects the last grid row; with an empty grid the index is -1, which clears the
                // selection. IsProcessing suppresses LinesDataGrid_SelectionChanged here, so
                // _invoiceLine is set by hand.
                this.IsProcessing = true;
                Int32 invoiceLineIndex =
                    this.linesDataGrid.Items.Count - 1;
                this.linesDataGrid.SelectedIndex = invoiceLineIndex;
                this._invoiceLine =
                    this.linesDataGrid.SelectedItem as InvoiceLine;
                this.IsProcessing = false;
                
                this.RecalculcateInvoice();
                this.ChangeEditStatus();
            }
        }

        private void LinesDataGrid_Edit(
            Object sender,
            RoutedEventArgs e)
        {
            e.Handled = true;
            this.EditLine();
        }

        /// <summary>
        /// Opens the line maintenance dialog for the current row and collects the activity logs the
        /// dialog records. On a stored invoice it writes the change and its stock movement before
        /// swapping the row in the grid.
        /// </summary>
        private void EditLine()
        {
            #region Validating Permissions and Data ...
            if ((!_invoicePermissions.InvoiceMaintenance.AccessPrivilege ?? true) &&
                (!_invoicePermissions.InvoiceMaintenance.ModifyPrivilege ?? true))
            {
                return;
            }
            #endregion

            List<ActivityLog> newActivityLogList =
                     new List<ActivityLog>();

            #region Before Edit ...
            // The quantity before editing is kept so SaveInvoiceLineData can move only the
            // difference in stock; a null quantity counts as 0.
            Decimal oldQuantity = 0;
            if (this._invoiceLine.Quantity != null)
            {
                oldQuantity = this._invoiceLine.Quantity.Value;
            }
            // The dialog normally opens in the window's own mode, but an invoice whose status Code
            // is "004" forces FileMode.Update.
            FileMode mode = this._mode;
            if (this.Invoice != null &&
                this.Invoice.InvoiceStatus != null &&
                this.Invoice.InvoiceStatus.Code.Equals("004"))
            {
                mode = FileMode.Update;
            }
            #endregion

            InvoiceLine invoiceLine =
                UIManager.UIManager.ShowInvoiceLineMaintenance(this._invoiceLine,
                                                        this.Invoice,
                                                        mode,
                                                        this._invoicePermissions,
                                                        ref newActivityLogList);
            if (invoiceLine != null)
            {
                this.CorrectSaveInvoiceLineData(ref invoiceLine);
                // On a new invoice nothing is saved here; the edited line only replaces the old
                // one in memory. If the save fails, the grid keeps the old line and no activity
                // log is written.
                if (!this.Invoice.IsNew &&
                    !this.SaveInvoiceLineData(ref invoiceLine, oldQuantity))
                {
                    return;
                }

                #region After Edit ...
                this.IsProcessing = true;
                // The edited object replaces the old one in the invoice, so its grid index is
                // looked up by the new reference. The selection is set while IsProcessing
                // suppresses the SelectionChanged handler.
                this.Invoice.ReplaceInvoiceLine(this._invoiceLine, invoiceLine);
                Int32 invoiceLineIndex =
                    this.linesDataGrid.Items.IndexOf(invoiceLine);
                this.linesDataGrid.SelectedIndex = invoiceLineIndex;
                // CurrentItem is matched to the selection so the grid's current row and its
                // selected row refer to the same line.
                this.linesDataGrid.CurrentItem = this.linesDataGrid.SelectedItem;

                this._invoiceLine =
                    this.linesDataGrid.SelectedItem as InvoiceLine;
                this.IsProcessing = false;

                this.RecalculcateInvoice();
                this.ChangeEditStatus();
                #endregion
                
                #region Save Activity Log ...
                // Activity logs are written only after the line is in place, and only when the
                // dialog recorded at least one.
                if (newActivityLogList.Count > 0)
                {
                    this.CreateLineActivityLogs(newActivityLogList, invoiceLine);
                }
                #endregion

                #region Refresh Activity Log ...
                // Clearing the loaded flag and calling the tab's focus handler directly reloads
                // the activity log tab, but only if it had already been loaded once.
                if (_activityLogsTabLoaded)
                {
                    _activityLogsTabLoaded = false;
                    this.ActivityLogTabItem_GotFocus(null, null);
                }
                #endregion
            }
        }

        private void CorrectSaveInvoiceLineData(
            ref InvoiceLine invoiceLine)
        {
            
        }

        /// <summary>
        /// Saves an edited line and the stock movement implied by its change in quantity. Returns
        /// false when the item is missing, an inventoried item has no locations or no default
        /// location, stock is short, the pick dialog is cancelled, or persistence throws. Returns
        /// true without saving anything when the line, the line manager or the location manager is
        /// null.
        /// </summary>
        private Boolean SaveInvoiceLineData(
            ref InvoiceLine invoiceLine,
            Decimal oldQuantity)
        {
            if (invoiceLine != null &&
                _invoiceLineManager != null &&
                _itemInventoryLocationManager != null)
            {
                this.IsProcessing = true;

                #region Variables ...
                List<ItemInventoryTransaction> newItemInventoryTransactionList =
                    new List<ItemInventoryTransaction>();
                Item item = invoiceLine.Item;
                // Without an item no stock can be checked, so the save is refused.
                if (item == null)
                {
                    this.IsProcessing = false;
                    return false;
                }

                Int32 itemInventoryLocationCount = 0;
                // Stock checks happen only for inventoried items; any other item is saved with no
                // stock transaction. The item's location list is reloaded from storage, replacing
                // the one it held.
                if (item.Inventoriable ?? false)
                {
                    List<ItemInventoryLocation> itemInventoryLocationList =
                    _itemInventoryLocationManager.FindByItemId(item.Id);
                    if (itemInventoryLocationList != null)
                    {
                        item.ItemInventoryLocationList =
                            new ObservableCollection<ItemInventoryLocation>(
                            itemInventoryLocationList);
                    }

                    if (item.ItemInventoryLocationList == null)
                    {
                        item.ItemInventoryLocationList =
                            new ObservableCollection<ItemInventoryLocation>();
                    }

                    itemInventoryLocationCount =
                            item.ItemInventoryLocationList.Count;
                    // An inventoried item with no locations cannot be stocked, so the save stops
                    // without a message.
                    if (itemInventoryLocationCount == 0)
                    {
                        #region There are not inventory Locations for this Item
                        this.IsProcessing = false;
                        return false;
                        #endregion
                    }

                    // The sign of the difference decides the direction, and each transaction
                    // amount is -quantityDifference. Old 3 and new 5 gives +2, which takes 2 out
                    // of stock; old 4 and new 1 gives -3, which puts 3 back. A difference of 0
                    // creates no transaction.
                    Decimal quantity =
                        invoiceLine.Quantity ?? 0;
                    Decimal quantityDifference =
                        quantity - oldQuantity;
                    if (quantityDifference > 0)
                    {
                        #region Descrease Quantity ...
                        // With a single location, the whole difference must fit in it. Needing 2
                        // with 1 on hand shows the low-quantity message and saves nothing.
                        if (itemInventoryLocationCount == 1)
                        {
                            #region Item only have on ItemInventoryLocation ...
                            ItemInventoryLocation itemInventoryLocation =
                                item.ItemInventoryLocationList[0];
                            Decimal qty =
                                itemInventoryLocation.Quantity ?? 0;
                            if (quantityDifference > qty)
                            {
                                #region There's not Quantity to substract ...
                                Client.UIManager.UIManager.ShowErrorMessageBox(
                                    LorraniaGUILanguage.GetGUIText("Common",
                                    "QuantityTooLowValidationDialogMessage"));
                                this.IsProcessing = false;
                                return false;
                                #endregion
                            }

                            //Add New ItemInventoryTransaction 
                            ItemInventoryTransaction itemInventoryTransaction =
                                InventoryParameter.CreateInvoiceItemInventoryTransaction(
                                item,
                                itemInventoryLocation,
                                -quantityDifference);
                            if (itemInventoryTransaction != null)
                            {
                                itemInventoryTransaction.IsChanged = true;
                                newItemInventoryTransactionList.Add(itemInventoryTransaction);
                            }
                            #endregion
                        }
                        else
                        {
                            #region Item Have Multiple Locations ...
                            // With several locations, the default one is used when it holds
                            // enough. Without a location flagged DefaultLocation, the save stops
                            // without a message.
                            ItemInventoryLocation defaultLocation =
                                item.ItemInventoryLocationList.Where(
                                itemInventoryLocation1 =>
                                itemInventoryLocation1.DefaultLocation ?? false)
                                .FirstOrDefault();

                            if (defaultLocation == null)
                            {
                                #region There's not a Default Location fot this Item ...
                                this.IsProcessing = false;
                                return false;
                                #endregion
                            }

                            Decimal defaultQty =
                                defaultLocation.Quantity ?? 0;
                            // When the default location is short, the total across all locations,
                            // default included, is checked instead. A default of 4 plus 3 and 5
                            // elsewhere gives 12, so a difference of 6 passes and the user picks
                            // locations, while a difference of 13 fails.
                            if (quantityDifference > defaultQty)
                            {
                                defaultQty = 0;
                                for (Int32 i = 0; i < itemInventoryLocationCount; i++)
                                {
                                    ItemInventoryLocation itemInventoryLocation =
                                        item.ItemInventoryLocationList[i];
                                    if (itemInventoryLocation.Quantity != null)
                                    {
                                        defaultQty += itemInventoryLocation.Quantity.Value;
                                    }
                                }

                                if (quantityDifference > defaultQty)
                                {
                                    #region There's not Quantity to substract ...
                                    Client.UIManager.UIManager.ShowErrorMessageBox(
                                        LorraniaGUILanguage.GetGUIText("Common",
                                        "QuantityTooLowValidationDialogMessage"));
                                    this.IsProcessing = false;
                                    return false;
                                    #endregion
                                }

                                #region Get Locations in case of RollBack
                                // The pick dialog receives the same transaction list that is saved
                                // below, so whatever the list holds after OK is what gets
                                // persisted. Any other result aborts the save.
                                if (UIManager.UIManager.ShowInvoiceLocationPickDialog(quantityDifference,
                                    item, newItemInventoryTransactionList)
                                    != System.Windows.Forms.DialogResult.OK)
                                {
                                    this.IsProcessing = false;
                                    return false;
                                }
                                #endregion
                            }
                            else
                            {
                                //Add New ItemInventoryTransaction 
                                ItemInventoryTransaction itemInventoryTransaction =
                                    InventoryParameter.CreateInvoiceItemInventoryTransaction(
                                    item,
                                    defaultLocation,
                                    -quantityDifference);
                                if (itemInventoryTransaction != null)
                                {
                                    itemInventoryTransaction.IsChanged = true;
                                    newItemInventoryTransactionList.Add(itemInventoryTransaction);
                                }
                            }
                            #endregion
                        }
                        #endregion
                    }
                    else if (quantityDifference < 0)
                    {
                        #region Increase Quantity ...
                        // Returned stock goes to the default location, however many locations the
                        // item has.
                        ItemInventoryLocation defaultLocation =
                                item.ItemInventoryLocationList.Where(
                                itemInventoryLocation1 =>
                                itemInventoryLocation1.DefaultLocation ?? false)
                                .FirstOrDefault();

                        if (defaultLocation == null)
                        {
                            #region There's not a Default Location fot this Item ...
                            this.IsProcessing = false;
                            return false;
                            #endregion
                        }

                        //Add New ItemInventoryTransaction 
                        ItemInventoryTransaction itemInventoryTransaction =
                            InventoryParameter.CreateInvoiceItemInventoryTransaction(
                            item,
                            defaultLocation,
                            -quantityDifference);
                        if (itemInventoryTransaction != null)
                        {
                            itemInventoryTransaction.IsChanged = true;
                            newItemInventoryTransactionList.Add(itemInventoryTransaction);
                        }
                        #endregion
                    }
                }
                #endregion

                #region Persistence ...
                try
                {
                    // The line and every stock transaction are saved in one LorraniaTransaction;
                    // Complete is reached only when all the saves succeed.
                    using (LorraniaTransaction transactionScope = new LorraniaTransaction())
                    {
                    _invoiceLineManager.Save(invoiceLine);
                    if (newItemInventoryTransactionList != null)
                    {
                        // itemInventoryLocationCount is reused here as the number of transactions
                        // to save.
                        itemInventoryLocationCount =
                            newItemInventoryTransactionList.Count;
                        for (Int32 i = 0; i < itemInventoryLocationCount; i++)
                        {
                            ItemInventoryTransaction itemInventoryTransaction =
                                newItemInventoryTransactionList[i];
                            _itemInventoryTransactionManager.Save(itemInventoryTransaction);
                        }
                    }

                        transactionScope.Complete();
                    }

                    // Re-reading the line by Id hands the stored version back to the caller
                    // through the ref parameter.
                    invoiceLine =
                        _invoiceLineManager.FindById(invoiceLine.Id);
                }
                catch (Exception x)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("InvoiceMain", "UnableSaveInvoiceLineErrorDialogMessage", new String[] { x.ToString() }));
                    this.IsProcessing = false;
                    return false;
                }
                #endregion

                this.IsProcessing = false;
            }

            return true;
        }

        private void LinesDataGrid_Delete(
            Object sender,
            RoutedEventArgs e)
        {
            e.Handled = true;
            this.DeleteLine();
        }

        /// <summary>
        /// Deletes the current row after confirmation and validation, then selects a neighbouring
        /// row, recalculates and logs the deletion. Because of the &amp;&amp; order, nothing is
        /// asked when no row is selected, and the confirmation comes before the item-type check.
        /// </summary>
        private void DeleteLine()
        {
            if (this._invoiceLine != null &&
                this.ConfirmDeleteLine() &&
                this.ValidateDeleteInvoiceLineData())
            {
                #region Log Activity
                // The log is built before the deletion so it can still record the line's Id.
                ActivityLog activityLog =
                    LogActivity.CreatedBasicLog("045", String.Empty, String.Empty, String.Empty);
                activityLog.InvoiceFK = this.Invoice.Id;
                activityLog.InvoiceLineFK = this._invoiceLine.Id;
                #endregion

                this.IsProcessing = true;

                // The row position is captured before removal so a neighbouring row can be
                // selected afterwards.
                Int32 currentIndex =
                    this.linesDataGrid.Items.IndexOf(this._invoiceLine);
                // A stored invoice deletes the line in storage and reloads all its lines, so the
                // grid shows the renumbered references. A new invoice only drops the line from
                // memory.
                if (!this.Invoice.IsNew)
                {
                    if (!this.DeleteInvoiceLineData())
                    {
                        this.IsProcessing = false;
                        return;
                    }

                    this.Invoice.InvoiceLineList = new ObservableCollection<InvoiceLine>(_invoiceLineManager.FindByInvoiceId(this.Invoice.Id));

                    this.LoadLinesDataGridData();
                }
                else
                {
                    this.Invoice.DeleteInvoiceLine(this._invoiceLine);
                }

                #region Select Item
                // The row above the deleted one is selected; deleting the first row keeps index 0,
                // which now holds the former second row. For example, deleting index 2 of 5
                // selects index 1, and an emptied grid gets -1 and no selection.
                if (this.linesDataGrid.Items.Count > 0)
                {
                    if (currentIndex > 0)
                    {
                        currentIndex--;
                    }
                }
                else
                {
                    currentIndex = -1;
                }

                InvoiceLine invoiceLine = null;
                if (currentIndex >= 0)
                {
                    invoiceLine =
                        linesDataGrid.Items.GetItemAt(currentIndex) as InvoiceLine;
                }

                this.linesDataGrid.SelectedItem = invoiceLine;
                this._invoiceLine = invoiceLine;
                #endregion

                this.IsProcessing = false;

                RecalculcateInvoice();
                this.ChangeEditStatus();

                #region Save Activity Log ...
                // A failed log save only shows an error; the line stays deleted.
                try
                {
                    LogActivity.SaveActivityLog(activityLog);
                }
                catch (Exception x)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", new String[] { x.ToString() }));
                }
                #endregion

                #region Refresh Activity Log ...
                if (_activityLogsTabLoaded)
                {
                    _activityLogsTabLoaded = false;
                    this.ActivityLogTabItem_GotFocus(null, null);
                }
                #endregion
            }
        }

        private Boolean ConfirmDeleteLine()
        {
            return Client.UIManager.UIManager.ShowConfirmationMessageBox(
                LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        /// <summary>
        /// Refuses, with a warning, to delete a line whose item type Code is "004". It assumes
        /// _invoiceLine is set, which DeleteLine checks first.
        /// </summary>
        private Boolean ValidateDeleteInvoiceLineData()
        {
            InvoiceLineItemType InvoiceLineItemType =
                _invoiceLine.InvoiceLineItemType;
            #region Closed InvoiceLineItemType ...
            if (InvoiceLineItemType != null &&
                InvoiceLineItemType.Code.Equals("004"))
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(
                    LorraniaGUILanguage.GetGUIText("InvoiceMain", "CannotDeleteClosedDialogMessage"));
                return false;
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Deletes the current line from storage, puts its quantity back into stock and renumbers
        /// the remaining lines, all in one transaction. Returns true without doing anything when
        /// the line or any of the four managers is null.
        /// </summary>
        private Boolean DeleteInvoiceLineData()
        {
            if (this._invoiceLine != null &&
                _invoiceManager != null &&
                _invoiceLineManager != null &&
                _itemInventoryLocationManager != null &&
                _itemInventoryTransactionManager != null)
            {
                #region Variables ...
                this.IsProcessing = true;

                Item item =
                    _invoiceLine.Item;
                if (item == null)
                {
                    return false;
                }

                ItemInventoryTransaction newItemInventoryTransaction =
                    null;
                // For an inventoried item, the whole line quantity goes back to the default
                // location found by FindDefaultByItemId, and a null quantity gives 0. The amount
                // is positive here, the opposite sign of a quantity increase in
                // SaveInvoiceLineData.
                if (item.Inventoriable ?? false)
                {
                    ItemInventoryLocation defaultItemInventoryLocation =
                        _itemInventoryLocationManager.FindDefaultByItemId(
                        item.Id);
                    if (defaultItemInventoryLocation == null)
                    {
                        return false;
                    }

                    //Add New ItemInventoryTransaction 
                    Decimal quantityDifference =
                        0;
                    if (_invoiceLine.Quantity != null)
                    {
                        quantityDifference = _invoiceLine.Quantity.Value;
                    }
                    newItemInventoryTransaction =
                        InventoryParameter.CreateInvoiceItemInventoryTransaction(
                        item,
                        defaultItemInventoryLocation,
                        quantityDifference);
                    if (newItemInventoryTransaction != null)
                    {
                        // The stock transaction is tied to a freshly read copy of the invoice.
                        Invoice invoice = _invoiceManager.FindById(this.Invoice.Id);
                        newItemInventoryTransaction.Invoice = invoice;
                        newItemInventoryTransaction.IsChanged = true;
                    }
                }

                // The remaining lines are renumbered from 1 in list order, and each is marked
                // changed so it gets saved. With references 1, 2, 3, 4 and the second deleted, the
                // others become 1, 2, 3.
                List<InvoiceLine> updatedInvoiceLineList =
                    this.Invoice.InvoiceLineList.ToList();
                updatedInvoiceLineList.Remove(this._invoiceLine);
                Int32 updatedInvoiceLineListCount =
                    updatedInvoiceLineList.Count;
                for (Int32 i = 0; i < updatedInvoiceLineListCount; i++)
                {
                    InvoiceLine invoiceLine1 =
                        updatedInvoiceLineList[i];
                    invoiceLine1.LineReferenceNumber =
                        i + 1;
                    invoiceLine1.IsChanged =
                        true;

                    updatedInvoiceLineList.RemoveAt(i);
                    updatedInvoiceLineList.Insert(i, invoiceLine1);
                }
                #endregion

                #region Persistence ...
                try
                {
                    // The delete, the renumbered saves and the stock transaction share one
                    // LorraniaTransaction, and Complete is reached only after all of them succeed.
                    using (LorraniaTransaction transactionScope = new LorraniaTransaction())
                    {
                        _invoiceLineManager.Delete(
                            this._invoiceLine);
                        for (Int32 i = 0; i < updatedInvoiceLineListCount; i++)
                        {
                            InvoiceLine invoiceLine1 =
                                updatedInvoiceLineList[i];
                            _invoiceLineManager.Save(invoiceLine1);
                        }

                        if (newItemInventoryTransaction != null)
                        {
                            _itemInventoryTransactionManager.Save(
                            newItemInventoryTransaction);
                        }
                        transactionScope.Complete();
                    }
                }
                catch (Exception x)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "UnableDeleteRequestForQuoteLineErrorDialogMessage", new String[] { x.ToString() }));
                    this.IsProcessing = false;
                    return false;
                }
                #endregion

                this.IsProcessing = false;
            }

            return true;
        }
        #endregion

        #region Bill To Methods ...
        /// <summary>
        /// Copies the user's choice of billing address field by field onto the invoice. It is
        /// skipped while IsProcessing is set, so rebinding the combo does not overwrite the
        /// invoice.
        /// </summary>
        private void BillToComboBox_SelectionChanged(
            Object sender,
            SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            #region Get Associated Address ...
            Address address =
                this.billToComboBox.SelectedItem as Address;

            this.CopyFromBillingAddress(address);
            this.LoadAddressDetailData(billToComboBox, billToTextBox);
            #endregion

            this.ChangeEditStatus();
        }

        /// <summary>
        /// Copies the name, both address lines, the alternate line, the city and the zip code. A
        /// null address clears all six, so nothing from a previous choice remains.
        /// </summary>
        private void CopyFromBillingAddress(Address address)
        {
            if (address != null)
            {
                this.Invoice.BillingAddressName = address.Name;
                this.Invoice.BillingAddress1 = address.Address1;
                this.Invoice.BillingAddress2 = address.Address2;
                this.Invoice.BillingAddressAlt = address.AddressAlt;
                this.Invoice.BillingAddressCity = address.City;
                this.Invoice.BillingAddressZipCode = address.ZipCode;
            }
            else
            {
                this.Invoice.BillingAddressName = null;
                this.Invoice.BillingAddress1 = null;
                this.Invoice.BillingAddress2 = null;
                this.Invoice.BillingAddressAlt = null;
                this.Invoice.BillingAddressCity = null;
                this.Invoice.BillingAddressZipCode = null;
            }
        }

        private void EditBillingAddressButton_Click(
            Object sender,
            RoutedEventArgs e)
        {
            this.EditBillingAddress();
        }

        /// <summary>
        /// Edits the selected billing address in the address dialog, saves it and rebinds the
        /// combos, then copies the saved values onto the invoice explicitly. The explicit copy is
        /// needed because the SelectionChanged handler is suppressed during the rebind.
        /// </summary>
        private void EditBillingAddress()
        {
            Address address =
                billToComboBox.SelectedItem as Address;
            if (address == null)
            {
                return;
            }

            Address newAddress =
                this.LoadAddressWindow(address);
            if (newAddress != null)
            {
                #region Before ...
                // IsProcessing is raised before SetAddressesBinding so the SelectionChanged
                // handlers skip any selection changes the rebind causes.
                this.IsProcessing = true;
                this.SetAddressesBinding();
                #endregion

                #region After ...
                this.CopyFromBillingAddress(newAddress);
                this.LoadAddressDetailData(billToComboBox, billToTextBox);

                this.IsProcessing = false;
                #endregion
            }
        }

        /// <summary>
        /// Shows the address dialog and persists its result. Returns null when the dialog returns
        /// null or the save fails, so callers change nothing.
        /// </summary>
        private Address LoadAddressWindow(Address address)
        {
            Address newAddress =
                Maintenance.UIManager.UIManager.ShowAddressMaintenanceDialog(address);
            if (newAddress != null)
            {
                #region Correcting ...
                this.CorrectSaveAddressData(
                    ref newAddress);
                #endregion

                if (!this.SaveAddressData(ref newAddress))
                {
                    return null;
                }
            }

            return newAddress;
        }

        /// <summary>
        /// An address without a party is attached to the invoice's customer, read through
        /// CustomerFK.
        /// </summary>
        private void CorrectSaveAddressData(
            ref Address address)
        {
            if (address.Party == null)
            {
                address.Party =
                    _partyManager.FindById(Invoice.CustomerFK.Value);
            }
        }

        /// <summary>
        /// Saves the address and re-reads it by Id so the caller gets the stored version through
        /// the ref parameter. Returns true without saving when the address or the address manager
        /// is null.
        /// </summary>
        private Boolean SaveAddressData(
            ref Address address)
        {
            if (address != null &&
                _addressManager != null)
            {
                this.IsProcessing = true;

                #region Persistence ...
                try
                {
                    _addressManager.Save(address);
                    address =
                        _addressManager.FindById(address.Id);
                }
                catch (Exception x)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("Common", "UnableSaveAddressErrorDialogMessage", new String[] { x.ToString() }));
                    this.IsProcessing = false;
                    return false;
                }
                #endregion

                this.IsProcessing = false;
            }

            return true;
        }

        private void AddBillingAddressButton_Click(
            Object sender,
            RoutedEventArgs e)
        {
            this.AddBillingAddress();
        }

        /// <summary>
        /// Starts a new billing address with the address type whose Code is "001" and the cached
        /// current-division party matching the invoice customer. It then goes through the same
        /// dialog, save and rebind path as editing.
        /// </summary>
        private void AddBillingAddress()
        {
            Address newAddress =
                new Address();
            newAddress.AddressType =
                CachedData.AddressTypeList.Where(
                addressType1 =>
                addressType1.Code.Equals("001")).FirstOrDefault();

            if (newAddress.Party == null)
            {
                newAddress.Party = CachedData.PartyFromCurrentDivisionList.Where(
                    party1 => party1.Id == Invoice.Customer.Id).FirstOrDefault();
            }

            Address validateAddress =
                this.LoadAddressWindow(newAddress);
            if (validateAddress != null)
            {
                #region Before ...
                this.IsProcessing = true;
                this.SetAddressesBinding();
                #endregion

                #region After ...
                this.CopyFromBillingAddress(validateAddress);
                this.LoadAddressDetailData(billToComboBox, billToTextBox);

                this.IsProcessing = false;
                #endregion
            }
        }
        #endregion

        #region Ship To Methods ...
        /// <summary>
        /// Shipping counterpart of BillToComboBox_SelectionChanged, with the same IsProcessing
        /// guard and a field-by-field copy into the shipping fields.
        /// </summary>
        private void ShipToComboBox_SelectionChanged(
            Object sender,
            SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            #region Get Associated Address ...
            Address address =
                this.shipToComboBox.SelectedItem as Address;

            this.CopyFromShippingAddress(address);
            this.LoadAddressDetailData(shipToComboBox, shipToTextBox);
            #endregion

            this.ChangeEditStatus();
        }

        /// <summary>
        /// Same six-field copy as for billing, but into the shipping fields; a null address clears
        /// them.
        /// </summary>
        private void CopyFromShippingAddress(Address address)
        {
            if (address != null)
            {
                this.Invoice.ShippingAddressName = address.Name;
                this.Invoice.ShippingAddress1 = address.Address1;
                this.Invoice.ShippingAddress2 = address.Address2;
                this.Invoice.ShippingAddressAlt = address.AddressAlt;
                this.Invoice.ShippingAddressCity = address.City;
                this.Invoice.ShippingAddressZipCode = address.ZipCode;
            }
            else
            {
                this.Invoice.ShippingAddressName = null;
                this.Invoice.ShippingAddress1 = null;
                this.Invoice.ShippingAddress2 = null;
                this.Invoice.ShippingAddressAlt = null;
                this.Invoice.ShippingAddressCity = null;
                this.Invoice.ShippingAddressZipCode = null;
            }
        }

        private void EditShippingAddressButton_Click(
            Object sender,
            RoutedEventArgs e)
        {
            this.EditShippingAddress();
        }

        /// <summary>
        /// Same flow as EditBillingAddress, driven by the ship-to combo and writing the shipping
        /// fields.
        /// </summary>
        private void EditShippingAddress()
        {
            Address address =
                shipToComboBox.SelectedItem as Address;
            if (address == null)
            {
                return;
            }

            Address newAddress =
                this.LoadAddressWindow(address);
            if (newAddress != null)
            {
                #region Before ...
                this.IsProcessing = true;
                this.SetAddressesBinding();
                #endregion

                #region After ...
                this.CopyFromShippingAddress(newAddress);
                this.LoadAddressDetailData(shipToComboBox, shipToTextBox);

                this.IsProcessing = false;
                #endregion
            }
        }

        private void AddShippingAddressButton_Click(
            Object sender,
            RoutedEventArgs e)
        {
            this.AddShippingAddress();
        }

        /// <summary>
        /// Same as AddBillingAddress, except the address type is the one whose Code is "002" and
        /// the result fills the shipping fields.
        /// </summary>
        private void AddShippingAddress()
        {
            Address newAddress =
                new Address();
            newAddress.AddressType =
                CachedData.AddressTypeList.Where(
                addressType1 =>
                addressType1.Code.Equals("002")).FirstOrDefault();

            if (newAddress.Party == null)
            {
                newAddress.Party = CachedData.PartyFromCurrentDivisionList.Where(
                    party1 => party1.Id == Invoice.Customer.Id).FirstOrDefault();
            }

            Address validateAddress =
                this.LoadAddressWindow(newAddress);
            if (validateAddress != null)
            {
                #region Before ...
                this.IsProcessing = true;
                this.SetAddressesBinding();
                #endregion

                #region After ...
                this.CopyFromShippingAddress(validateAddress);
                this.LoadAddressDetailData(shipToComboBox, shipToTextBox);

                this.IsProcessing = false;
                #endregion
            }
        }
        #endregion
    }
}
