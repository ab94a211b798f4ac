/*
 * Handles the ship-to address, supplier, activity-log and RFQ email parts of the purchase order
 * maintenance window. The shared IsProcessing flag is raised around changes the code makes to
 * bound lists and combo boxes, so the SelectionChanged and CellValueChanged handlers return early
 * instead of reacting to them. The selected supplier is tracked in _purchaseOrderSupplier: grid
 * selection sets it, and add, edit and delete reset it. Supplier edits come from a dialog, are
 * saved through _purchaseOrderSupplierManager, and are re-read by Id before they replace the entry
 * in PurchaseOrder.PurchaseOrderSupplierList. Emailing works on a copy of the order with its
 * children, records a send time on each supplier that was emailed, and saves it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.XtraReports.UI;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.PurchaseOrders.UIManager;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Persistence;

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseOrderMain.xaml
    /// </summary>
    public partial class PurchaseOrderMain : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Opens the party advanced search restricted to customers. When the user picks a party,
        /// the order is switched to ship to that customer, and the ship-to controls are rebound and
        /// reloaded.
        /// </summary>
        private void SearchDropShipment()
        {
            // These locals are passed by ref to the search dialog, which may overwrite them. Only
            // nonEditableParty is read after the dialog returns, and null there means no party was
            // chosen.
            int searchType = 5;
            int searchMethod = 0;
            int maxSearch = 0;
            string filterKeyword = string.Empty;
            Party nonEditableParty = null;

            Lorrania.Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(
                ref searchType,         // (In/Out) search type
                ref searchMethod,       // (In/Out) search method
                ref maxSearch,          // (In/Out) max search data
                ref filterKeyword,      // (In/Out) no filter keyword
                null,                   // IN (optional) parent BusinessEntity used to 
                                        //       filter search list.
                true,                   // (Allow Select Other Division)                      
                ref nonEditableParty,   // OUT Parent BusinessEntity selected 
                                        //   by user from the SearchResult
                PartySearchEnum.Customer,
                false
                );

            if (nonEditableParty != null)
            {
                // IsProcessing stays raised while the ship-to combo box is rebound and reloaded.
                // ShipToComboBox_SelectionChanged therefore ignores those changes and cannot copy
                // an address over the customer data just copied in.
                IsProcessing = true;

                //
                // Copy to shipping info
                //
                PurchaseOrder.ShipToCustomer                = true;
                // CopyFromCustomer fills the order's shipping data from the chosen party. The text
                // box is then read back from DropShippmentName, so it shows what the copy produced
                // rather than a value taken straight from the party.
                PurchaseOrderParameter.CopyFromCustomer(PurchaseOrder, nonEditableParty);
                dropShipmentTextBox.Text                    = PurchaseOrder.DropShippmentName;

                //
                // Set Binding
                //
                SetShippingAddressBinding();
                // The binding is set up first, and then the detail text is loaded for whatever the
                // combo box now holds.
                LoadAddressDetailData(shipToComboBox, shipToTextBox);

                IsProcessing = false;

                // Reached only when a party was chosen, so cancelling the search leaves the edit
                // status untouched.
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Reverses SearchDropShipment. It clears ShipToCustomer, refills the shipping data from
        /// the user's current division, and repeats the same guarded rebind-and-reload sequence.
        /// </summary>
        private void ResetDropShipmentButton_Click(object sender, RoutedEventArgs e)
        {
            IsProcessing = true;

            //
            // Copy to shipping info
            //
            PurchaseOrder.ShipToCustomer                 = false;
            PurchaseOrderParameter.CopyFromDivision(PurchaseOrder, UserContext.CurrentDivision);
            dropShipmentTextBox.Text                     = PurchaseOrder.DropShippmentName;

            //
            // Set Binding
            //
            SetShippingAddressBinding();
            LoadAddressDetailData(shipToComboBox, shipToTextBox);

            IsProcessing = false;

            ChangeEditStatus();
        }

        private void ShipToComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Skips selections made by the code during rebinding, so only a user's choice copies
            // an address into the order.
            if (IsProcessing)
            {
                return;
            }
            
            // The `as` cast yields null instead of throwing when nothing or a non-Address item is
            // selected, and that value is passed on as is.
            Address address = shipToComboBox.SelectedItem as Address;
            
            //
            // Set related PurchaseOrder detail
            //
            PurchaseOrderParameter.CopyFromShippingAddress(PurchaseOrder, address);
                
            LoadAddressDetailData(shipToComboBox, shipToTextBox);

            ChangeEditStatus();
        }

        private void EditShippingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            EditShippingAddress();
        }

        private void EditShippingAddress()
        {
            // Without a selected Address there is nothing to edit, so the method returns before
            // opening any window.
            Address address = shipToComboBox.SelectedItem as Address;

            if (address == null)
            {
                //
                // No selected entry. No need to do anything
                //
                return ;
            }

            // A null result from the address window skips every update below.
            Address updatedAddress = LoadAddressWindow(address);

            if (updatedAddress != null)
            {
                // The same rebind, copy and reload steps as the drop-shipment paths, guarded by
                // IsProcessing so the combo box handler does not fire a second copy.
                IsProcessing = true;

                //
                // Need to rebind the Address to get GUID, FK , and etc.
                // (the address here is NOT edited using BindingContext
                // retrieved from the underlying UserControl)
                //
                SetShippingAddressBinding();

                //
                // Copy info from users edited address to related PO shipping address
                //
                PurchaseOrderParameter.CopyFromShippingAddress(PurchaseOrder, updatedAddress);

                //
                // Refresh UI
                //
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
            // The new address is prefilled before the dialog opens. Its type is the cached address
            // type with code "002". Its owner depends on ShipToCustomer: the customer party when
            // shipping to a customer, otherwise the order's division. FirstOrDefault leaves a
            // field null when the cache has no match.
            Address address = new Address();
            address.AddressType = CachedData.AddressTypeList.Where(addressType1 => addressType1.Code.Equals("002")).FirstOrDefault();
            if (PurchaseOrder.ShipToCustomer == true)
                address.Party = CachedData.PartyFromCurrentDivisionList.Where(party1 => party1.Id == PurchaseOrder.Customer.Id).FirstOrDefault();
            else
                address.Division = CachedData.DivisionList.Where(division1 => division1.Id == PurchaseOrder.Division.Id).FirstOrDefault();

            // When the window returns an address, the same IsProcessing-guarded sequence as in
            // EditShippingAddress rebinds the list, copies the address into the order and
            // refreshes the detail text.
            Address returnedAddress = LoadAddressWindow(address);
            if (returnedAddress != null)
            {
                IsProcessing = true;
                SetShippingAddressBinding();
                PurchaseOrderParameter.CopyFromShippingAddress(PurchaseOrder, returnedAddress);
                LoadAddressDetailData(shipToComboBox, shipToTextBox);
                IsProcessing = false;
            }
        }

        #region Supplier

        /// <summary>
        /// Keeps _purchaseOrderSupplier in step with the grid selection; EditSupplier,
        /// DeleteSupplier and SetBidStatus all read it. The handler is skipped during IsProcessing,
        /// so programmatic replacement and reselection do not overwrite the tracked supplier.
        /// </summary>
        private void SuppliersListView_SelectionChanged(object sender, 
                                                System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }
            _purchaseOrderSupplier = suppliersDataGrid.SelectedItem as PurchaseOrderSupplier;
        }

        private void SuppliersListView_MouseDoubleClick(object sender, 
                                                System.Windows.Input.MouseButtonEventArgs e)
        {
            // Double-click editing needs a ModifyPrivilege that is both set and true. A null
            // privilege is treated the same as a denied one.
            if (MaintenancePermission.ModifyPrivilege == null ||
                !MaintenancePermission.ModifyPrivilege.Value)
            {
                return ;
            }
            EditSupplier();
        }

        private void QuantitiesDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }
            // Every user cell edit in the quantities grid re-runs the bid status pass over the
            // whole supplier list, and that pass ends with a Save.
            SetBidStatus();
        }

        /// <summary>
        /// Keeps the tracked supplier as the only one with bid status code "001" when it has that
        /// code: every other supplier with "001" is moved to "004". Example: A(001), B(001,
        /// tracked), C(002) leaves A at 004, keeps B at 001 and makes B the order's Party1, and
        /// leaves C untouched. The tracked supplier's row is always marked changed and replaced.
        /// </summary>
        private void SetBidStatus()
        {
            ObservableCollection<PurchaseOrderSupplier> supplierList
                = suppliersDataGrid.ItemsSource as ObservableCollection<PurchaseOrderSupplier>;

            // The position is captured before the loop so the grid selection can be restored at
            // the end, after the entries have been replaced and the order saved.
            int index = supplierList.IndexOf(_purchaseOrderSupplier);

            for (int i = 0; i < supplierList.Count; i++)
            {
                PurchaseOrderSupplier supplier = supplierList[i];;
                
                //
                // if the new selected item is not the same with the old one 
                // and both are bid, set the old one to no-bid
                //
                if (supplier.Id != _purchaseOrderSupplier.Id &&
                    _purchaseOrderSupplier.PurchaseOrderBidStatus.Code == "001" &&
                    supplier.PurchaseOrderBidStatus.Code == "001")
                {
                    // FirstOrDefault gives null if the cached bid status list has no "004" entry.
                    supplier.PurchaseOrderBidStatus = CachedData.PurchaseOrderBidStatusList
                        .Where(p => p.Code == "004")
                        .FirstOrDefault();

                    supplier.IsChanged = true;

                    IsProcessing = true;

                    // The same object is removed and reinserted at the same index, so the list
                    // order is kept while the list records a change for that row. IsProcessing
                    // makes the grid's selection handler ignore it.
                    PurchaseOrder.PurchaseOrderSupplierList.RemoveAt(i);
                    PurchaseOrder.PurchaseOrderSupplierList.Insert(i, supplier);

                    IsProcessing = false;
                }

                if (supplier.Id == _purchaseOrderSupplier.Id)
                {
                    supplier.IsChanged = true;

                    IsProcessing = true;

                    PurchaseOrder.PurchaseOrderSupplierList.RemoveAt(i);
                    PurchaseOrder.PurchaseOrderSupplierList.Insert(i, supplier);

                    IsProcessing = false;

                    // Only when the tracked supplier holds code "001" does it become the order's
                    // Party1, looked up in the cached party list by SupplierFK (null if absent).
                    // The order is then flagged as changed.
                    if (_purchaseOrderSupplier.PurchaseOrderBidStatus.Code == "001")
                    {
                        PurchaseOrder.Party1 = CachedData.PartyList
                            .Where(p => p.Id == supplier.SupplierFK).FirstOrDefault();
                        PurchaseOrder.IsChanged = true;
                    }
                }
            }
            
            // The order is saved once, after every supplier entry has been updated.
            Save();

            suppliersDataGrid.SelectedIndex = index;
        }

        /// <summary>
        /// Opens the supplier dialog on the tracked supplier. A non-null result is linked to the
        /// order if needed, saved and re-read by Id, then swapped into the order's list in place of
        /// the old object and selected. If the save fails, the method returns before the list is
        /// touched.
        /// </summary>
        private void EditSupplier()
        {
            if (_purchaseOrderSupplier == null)
            {
                return;
            }

            PurchaseOrderSupplier editedSupplier
                = Lorrania.PurchaseOrders.UIManager.UIManager.ShowPurchaseOrderSupplierDialog(_purchaseOrderSupplier);

            if (editedSupplier != null)
            {
                IsProcessing = true;

                CorrectSavePurchaseOrderSupplierData(ref editedSupplier);

                if (!SavePurchaseOrderSupplierData(ref editedSupplier))
                {
                    IsProcessing = false;
                    return;
                }

                PurchaseOrder.ReplacePurchaseOrderSupplier(_purchaseOrderSupplier, editedSupplier);

                suppliersDataGrid.SelectedItem = editedSupplier;
                _purchaseOrderSupplier = editedSupplier;

                IsProcessing = false;

                SetMainButtonsStatus();
            }
        }

        /// <summary>
        /// Attaches the supplier to the current PurchaseOrder only when PurchaseOrderFK has no
        /// value; a supplier that already has a key keeps its link. The ref parameter itself is
        /// never reassigned here.
        /// </summary>
        private void CorrectSavePurchaseOrderSupplierData(ref PurchaseOrderSupplier purchaseOrderSupplier)
        {
            IsProcessing = true;

            if (!purchaseOrderSupplier.PurchaseOrderFK.HasValue)
            {
                purchaseOrderSupplier.PurchaseOrder = PurchaseOrder;
            }

            IsProcessing = false;
        }

        // Save the purchaseOrder & the parsed update object after the save
        private bool SavePurchaseOrderSupplierData(ref PurchaseOrderSupplier purchaseOrderSupplier)
        {
            // A null supplier or a null manager skips the save and still returns true. False comes
            // only from an exception during the save or the reload.
            if (purchaseOrderSupplier != null && _purchaseOrderSupplierManager != null)
            {
                IsProcessing = true;

                try
                {
                    // Complete is called only if Save returns normally. If Save throws, the using
                    // block disposes the transaction without it having been completed.
                    using (LorraniaTransaction tx = new LorraniaTransaction())
                    {
                        _purchaseOrderSupplierManager.Save(purchaseOrderSupplier);
                        tx.Complete();
                    }                    

                    // Through ref, the caller's variable is replaced with a fresh copy read by Id,
                    // so callers carry on with the stored object rather than the one they passed
                    // in. This read happens after the transaction block has ended.
                    purchaseOrderSupplier = _purchaseOrderSupplierManager.
                            FindById(purchaseOrderSupplier.Id);
                }
                catch (System.Exception ex)
                {
                    // The message includes the full exception text, passed in as a format
                    // argument.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("Common"
                        , "UnableSaveSupplierErrorDialogMessage"
                        , new string[] { ex.ToString() }));

                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }

        private void AddSupplierButton_Click(object sender, RoutedEventArgs e)
        {
            AddSupplier();
        }

        /// <summary>
        /// The dialog is seeded with the current order. The supplier is linked, saved and re-read
        /// before it goes into the order's list, so a failed save leaves the list and the selection
        /// as they were.
        /// </summary>
        private void AddSupplier()
        {
            PurchaseOrderSupplier supplier
                = Lorrania.PurchaseOrders.UIManager.UIManager.ShowPurchaseOrderSupplierDialog(PurchaseOrder);

            if (supplier != null)
            {
                CorrectSavePurchaseOrderSupplierData(ref supplier);

                //
                // Save supplier and always use the new po supplier object retrieved from 
                // database
                //
                if (!SavePurchaseOrderSupplierData(ref supplier))
                {
                    return;
                }
                // IsProcessing is raised only after the save, around the list insert and
                // reselection that would otherwise trigger the grid selection handler.
                IsProcessing = true;

                PurchaseOrder.AddPurchaseOrderSupplier(supplier);
                
                suppliersDataGrid.SelectedItem = supplier;
                _purchaseOrderSupplier = supplier;

                IsProcessing = false;

                SetMainButtonsStatus();
            }
        }

        private void EditSupplierButton_Click(object sender, RoutedEventArgs e)
        {
            EditSupplier();
        }

        private void DeleteSupplierButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteSupplier();
        }

        /// <summary>
        /// The steps run in order: confirm, validate, note the row index, delete from the store,
        /// remove from the order's list, then select a neighbour. Example: with three rows and the
        /// middle one deleted, index 1 becomes 0 and the first row is selected; deleting the first
        /// row keeps index 0; when no rows remain, the index becomes -1 and the selection is
        /// cleared.
        /// </summary>
        private void DeleteSupplier()
        {
            if (_purchaseOrderSupplier == null)
            {
                return ;
            }

            if (!ConfirmDeleteSupplier())
            {
                return ;
            }

            if (!ValidateDeletePurchaseOrderSupplierData())
                return;

            IsProcessing = true;

            //
            // Get the selected index before deletion
            //
            int index = suppliersDataGrid.Items.IndexOf(_purchaseOrderSupplier);

            // The in-memory list changes only after the store delete has reported success.
            if (!DeletePurchaseOrderSupplierData())
            {                
                return;
            }

            //
            // Remove the item from the list of suppliers
            //
            PurchaseOrder.PurchaseOrderSupplierList.Remove(_purchaseOrderSupplier);

            //
            // Retrieve the PO Supplier detail
            //
            if (suppliersDataGrid.Items.Count > 0)
            {
                //
                // If deleted line item is not the top line
                // decrement the index to pick the previous one.
                //
                if (index > 0)
                    index--;
            }
            else
                index = -1;

            PurchaseOrderSupplier purchaseOrderSupplier = null;
            // A negative index leaves purchaseOrderSupplier null, which clears both the grid
            // selection and the tracked supplier.
            if (index >= 0)
            {
                purchaseOrderSupplier
                    = suppliersDataGrid.Items.GetItemAt(index) as PurchaseOrderSupplier;
            }

            suppliersDataGrid.SelectedItem = purchaseOrderSupplier;
            _purchaseOrderSupplier         = purchaseOrderSupplier;

            IsProcessing = false;

            SetMainButtonsStatus();
        }

        #region Delete supplier

        /// <summary>
        /// True means the user accepted the delete confirmation.
        /// </summary>
        private bool ConfirmDeleteSupplier()
        {
            return
                Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(
                LorraniaGUILanguage.GetGUIText(
                        "Common"
                        , "DeleteSupplierConfirmationDialogMessage"));
        }

        private bool ValidateDeletePurchaseOrderSupplierData()
        {

            return true;
        }
        
        private bool DeletePurchaseOrderSupplierData()
        {
            // Deletes through the manager directly, without a LorraniaTransaction. As with saving,
            // a null supplier or manager returns true without deleting anything.
            if (_purchaseOrderSupplier != null && _purchaseOrderSupplierManager != null)
            {
                IsProcessing = true;

                try
                {
                    _purchaseOrderSupplierManager.Delete(_purchaseOrderSupplier);
                }
                catch (System.Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(
                    LorraniaGUILanguage.GetGUIText("PurchaseOrderMaintenance"
                    , "UnableDeletePurchaseOrderSupplierErrorDialogMessage", new string[] { ex.ToString() }));

                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }

            return true;
        }

        #endregion Delete supplier
        #endregion Suppliers

        #region Activity Log

        private void ActivityLogTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            // The log is loaded every time the tab receives focus, not only the first time.
            LoadActivityLog();
        }
        
        /// <summary>
        /// Normalises the date picker before querying. With no start date, both dates are reset to
        /// the default month; reversed dates are swapped, for example a start on the 10th and an
        /// end on the 3rd become the 3rd to the 10th. A start date with no end date is left
        /// unchanged, and the loader then shows nothing.
        /// </summary>
        private void SearchActivityLog()
        {
            if (activityDateRangePicker.StartDate == null)
            {
                //
                // if dates are not searchValid, change default
                //
                SetSearchActivityDefaultDateRange();
            }
            else if (activityDateRangePicker.EndDate != null)
            {
                DateTime startDate = activityDateRangePicker.StartDate.Value;
                DateTime endDate = activityDateRangePicker.EndDate.Value;

                if (endDate < startDate)
                {
                    activityDateRangePicker.StartDate = endDate;
                    activityDateRangePicker.EndDate = startDate;
                }
            }

            LoadActivityLogsDataGrid();
        }

        private void SetSearchActivityDefaultDateRange()
        {
            // The default range runs from one month before today through today, both at midnight.
            activityDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
            activityDateRangePicker.EndDate = DateTime.Today.Date;
        }

        private void LoadActivityLogsDataGrid()
        {
            IsProcessing = true;

            // Clearing ItemsSource first means the grid stays empty when there is no order, when
            // either date is missing, or when the query returns null.
            activityLogsDataGrid.ItemsSource = null;

            if (PurchaseOrder != null)
            {
                DateTime startDate = DateTime.Now;
                DateTime endDate = DateTime.Now;
                List<ActivityLog> activityLogList = null;

                if (activityDateRangePicker.StartDate != null && // if dates are searchValid
                activityDateRangePicker.EndDate != null)
                {
                    startDate = activityDateRangePicker.StartDate.Value;
                    // One day is added to the upper bound so that logs later on the chosen end day
                    // are included when the picker holds that date at midnight.
                    endDate = activityDateRangePicker.EndDate.Value.AddDays(1);
                    activityLogList = _activityLogManager
                        .FindByDatesAndPurchaseOrderId(PurchaseOrder.Id, startDate, endDate);

                    if (activityLogList != null)
                    {
                        //
                        // Use observable, so if things change in collection,
                        // the PO Activity log will change too...
                        //
                        ObservableCollection<ActivityLog> list = new ObservableCollection<ActivityLog>(activityLogList);
                        activityLogsDataGrid.ItemsSource = list;
                    }
                }
            }

            // Columns are rebuilt on every load, including loads that produced no rows.
            SetupActivityLogsDataGrid();
            IsProcessing = false;
        }

        private void SetupActivityLogsDataGrid()
        {
            // Clearing first stops repeated loads from piling up duplicate columns. Each column is
            // inserted at the running columnIndex, giving the order first name, last name, date,
            // type, new value, old value, comment.
            activityLogsDataGrid.Columns.Clear();
            int columnIndex = 0;

            LorraniaDataGridTextColumn firstNameColumn = new LorraniaDataGridTextColumn();
            firstNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
                "Common", "FirstName"));
            firstNameColumn.ColumnMode = ColumnMode.FixContent;
            firstNameColumn.Binding = new System.Windows.Data.Binding("User.FirstName");
            firstNameColumn.Width = DataGridLength.Auto;

            activityLogsDataGrid.Columns.Insert(columnIndex, firstNameColumn);
            columnIndex++;

            LorraniaDataGridTextColumn lastNameColumn = new LorraniaDataGridTextColumn();
            lastNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
                "Common", "LastName"));
            lastNameColumn.ColumnMode = ColumnMode.FixContent;
            lastNameColumn.Binding = new System.Windows.Data.Binding("User.LastName");
            lastNameColumn.Width = DataGridLength.Auto;

            activityLogsDataGrid.Columns.Insert(columnIndex, lastNameColumn);
            columnIndex++;

            LorraniaDataGridTextColumn date = new LorraniaDataGridTextColumn();
            date.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
                "Common", "Date"));
            date.ColumnMode = ColumnMode.FixContent;
            date.Binding = new System.Windows.Data.Binding("DateStamp");
            date.Width = DataGridLength.Auto;

            activityLogsDataGrid.Columns.Insert(columnIndex, date);
            columnIndex++;

            LorraniaDataGridTextColumn activityType = new LorraniaDataGridTextColumn();
            activityType.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
                "Common", "ActivityType"));
            activityType.ColumnMode = ColumnMode.FixContent;
            activityType.Binding = new System.Windows.Data.Binding("ActivityLogType.Description");
            activityType.Width = DataGridLength.Auto;

            activityLogsDataGrid.Columns.Insert(columnIndex, activityType);
            columnIndex++;

            LorraniaDataGridTextColumn newValue = new LorraniaDataGridTextColumn();
            newValue.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
                "Common", "NewValue"));
            newValue.ColumnMode = ColumnMode.FixContent;
            newValue.Binding = new System.Windows.Data.Binding("NewVal");
            newValue.Width = DataGridLength.Auto;

            activityLogsDataGrid.Columns.Insert(columnIndex, newValue);
            columnIndex++;

            LorraniaDataGridTextColumn oldValue = new LorraniaDataGridTextColumn();
            oldValue.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
                "Common", "OldValue"));
            oldValue.ColumnMode = ColumnMode.FixContent;
            oldValue.Binding = new System.Windows.Data.Binding("OldVal");
            oldValue.Width = DataGridLength.Auto;

            activityLogsDataGrid.Columns.Insert(columnIndex, oldValue);
            columnIndex++;

            LorraniaDataGridTextColumn activityComment = new LorraniaDataGridTextColumn();
            activityComment.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
                "Common", "Comment"));
            // The comment column is the only one using FillContent; every other column is
            // FixContent.
            activityComment.ColumnMode = ColumnMode.FillContent;
            activityComment.Binding = new System.Windows.Data.Binding("Comment");
            activityComment.Width = DataGridLength.Auto;

            activityLogsDataGrid.Columns.Insert(columnIndex, activityComment);
            columnIndex++;

            // Runs last, after every column has been added to the grid.
            activityLogsDataGrid.LoadUserPreferences();
        }

        private void SearchActivityButton_Click(object sender, RoutedEventArgs e)
        {
            SearchActivityLog();
        }

        private void ActivityLogsDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            // Skips value changes raised while LoadActivityLogsDataGrid is filling the grid.
            if (IsProcessing)
            {
                return;
            }

            // A user edit saves the selected log and then re-runs the search, which reloads the
            // grid from the store.
            ActivityLog activityLog = activityLogsDataGrid.SelectedItem as ActivityLog;
            SaveActivityLogData(ref activityLog);

            // refresh the activity log list
            SearchActivityLog();
        }

        /// <summary>
        /// Follows the same pattern as SavePurchaseOrderSupplierData but without a transaction:
        /// save, re-read by Id into the ref parameter, and return false only on an exception.
        /// </summary>
        private bool SaveActivityLogData(ref ActivityLog activityLog)
        {
            if (activityLog != null && _activityLogManager != null)
            {
                IsProcessing = true;

                try
                {
                    _activityLogManager.Save(activityLog);

                    activityLog = _activityLogManager.FindById(activityLog.Id);
                }
                catch (System.Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText(
                        "Common", "UnableSaveActivityLogErrorDialogMessage"
                        , new string[] { ex.ToString() }));

                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        #endregion Activity Log

        #region Report

        //
        // Note : SendSingleEmailMenuItem_Click is an event handler for one of the item 
        // in the Send Email context menu item
        //
        private void SendSingleEmailMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The context-menu send targets only the supplier selected in the grid. Nothing
            // happens when no supplier is selected or when ValidateSendEmail fails.
            PurchaseOrderSupplier selectedSupplier =
                suppliersDataGrid.SelectedItem as PurchaseOrderSupplier;
            
            if (selectedSupplier != null)
            {
                if (ValidateSendEmail())
                    SendRFQEmails(selectedSupplier);
            }
        }
        
        private void SendEmailsButton_Click(object sender, RoutedEventArgs e)
        {
            // Passing null asks SendRFQEmails to process every supplier on the order.
            if (ValidateSendEmail())
                SendRFQEmails(null);
        }

        /// <summary>
        /// Builds a separate copy of the order for the report and fills in its Division from the
        /// cache when only DivisionFK is set. The report header and body text come from a dialog
        /// through ref. The copy is handed to ProcessEmail, while send dates are recorded on the
        /// live order's supplier list.
        /// </summary>
        private void SendRFQEmails(PurchaseOrderSupplier poSupplier)
        {            
            //
            // Reserve existing object graph to avoid re-retrieving to the database
            //

            PurchaseOrder tmpPurchaseOrder = new PurchaseOrder();
            // Copying the children as well means the report can use the existing object graph
            // without reloading it.
            tmpPurchaseOrder.CopyIncludeChildrenFrom(PurchaseOrder);

            {
                if (tmpPurchaseOrder.Division == null)
                {
                    if (tmpPurchaseOrder.DivisionFK != null)
                    {
                        tmpPurchaseOrder.Division = CachedData.DivisionList.Where(
                            d => d.Id == tmpPurchaseOrder.DivisionFK.Value
                         ).FirstOrDefault();
                    }
                }

                if (tmpPurchaseOrder.Division != null)
                {
                    // Looks up the division's stored addresses and keeps the first whose
                    // AddressTypeFK is 1 or 3.
                    List<Address> divisionAddressList
                        = _addressManager.FindAllByDivisionId(tmpPurchaseOrder.DivisionFK.Value);

                    Address divisionAddress = divisionAddressList
                        .Where(r => r.AddressTypeFK == 1 || r.AddressTypeFK == 3)
                        .FirstOrDefault();

                    if (divisionAddress != null)
                    {
                        // The copy's division address list is replaced by a new collection holding
                        // only that one address. If no address matches, the list is left as it
                        // was.
                        tmpPurchaseOrder.Division.AddressList = new ObservableCollection<Address>();
                        
                        tmpPurchaseOrder.Division.AddressList.Add(
                            divisionAddress
                        );
                    }
                }
            }

            string reportHeader = string.Empty;
            string reportBody   = string.Empty;

            Lorrania.PurchaseOrders.UIManager.UIManager.ShowPurchaseOrderRFQReportHederBody(
                ref reportHeader  // (ref/out) get report header
                , ref reportBody  // (ref/out) get report body
            );

            // With no supplier given, the loop walks every supplier on the order and skips those
            // whose contact email equals string.Empty.
            if (poSupplier == null)
            {
                //
                // Process all suppliers
                //
                //
                // Note : Should NOT use foreach, since the list is changed 
                // inside the loop
                //
                for (int i = 0; i < PurchaseOrder.PurchaseOrderSupplierList.Count; i++)
                {
                    PurchaseOrderSupplier purchaseOrderSupplier 
                        = PurchaseOrder.PurchaseOrderSupplierList[i];

                    if (purchaseOrderSupplier.Contact.Email != string.Empty)
                    {
                        if (ProcessEmail(purchaseOrderSupplier, tmpPurchaseOrder, reportHeader, reportBody))
                        {
                            //
                            // Save Date Sent info...
                            //
                            purchaseOrderSupplier.DateEmailSent = System.DateTime.Now;
                            purchaseOrderSupplier.IsChanged = true;

                            SavePurchaseOrderSupplierData(ref purchaseOrderSupplier);

                            // The reloaded copy replaces the entry at index i. Count does not
                            // change, so the loop index stays valid for the next iteration.
                            PurchaseOrder.PurchaseOrderSupplierList.RemoveAt(i);
                            PurchaseOrder.PurchaseOrderSupplierList.Insert(i, purchaseOrderSupplier);
                        }
                    }
                }
            }
            else
            {
                //
                // Process only one supplier
                //
                int r = PurchaseOrder.PurchaseOrderSupplierList.IndexOf(poSupplier);

                // The position is found before the email is sent, so the reloaded copy can replace
                // the original at that index and that row can be selected again.
                if (ProcessEmail(poSupplier, tmpPurchaseOrder, reportHeader, reportBody))
                {
                    //
                    // Save Date Sent info...
                    //
                    poSupplier.DateEmailSent = System.DateTime.Now;
                    poSupplier.IsChanged = true;

                    SavePurchaseOrderSupplierData(ref poSupplier);

                    PurchaseOrder.PurchaseOrderSupplierList.RemoveAt(r);
                    PurchaseOrder.PurchaseOrderSupplierList.Insert(r, poSupplier);
                
                    suppliersDataGrid.SelectedIndex = r;
                }
            }
        }
        #endregion Report
    }
}
