/*
 * Code-behind for a purchase-order receiving window. It handles picking and editing the supplier,
 * recomputes due and discount dates and the currency conversion value when the header changes, and
 * runs the add, edit and delete flows for receiving lines, bill-to addresses and quality-control
 * records. It also loads the activity-log tab for a date range. Handlers share state: the
 * IsProcessing flag, which handlers check so they ignore changes the code makes itself; the
 * selected line; the selected quality control and its _index; and the tab-loaded flags that make
 * the quality-control and activity-log tabs load lazily. For a receipt that is already saved,
 * edits and deletes go to the line manager first and change the in-memory list only after that
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.PurchaseOrders.UIManager;
using Lorrania.PurchaseOrders.Util;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseOrderReceivingMain.xaml
    /// </summary>
    public partial class PurchaseOrderReceivingMain
    {
        #region Event Handlers

        /// <summary>
        /// Opens the party search dialog with its search settings passed by reference, but only the
        /// selected party is read back. If the dialog is cancelled (null party), the receipt is
        /// left untouched.
        /// </summary>
        private void SearchSupplier()
        {
            int itemSearchType = 3;
            int doSearch = 0;
            int customerSearchType = 0;
            String originalSearchString = String.Empty;
            Party selectedParty = null;

            Lorrania.Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref itemSearchType, ref doSearch, ref customerSearchType, ref originalSearchString, null, true, ref selectedParty, PartySearchEnum.None, false);
            if (selectedParty != null)
            {
                // Raises IsProcessing while the supplier's data is copied into the receipt, so
                // handlers for the fields that change do not react to each copied value.
                // ChangeEditStatus runs once after the copy is complete.
                IsProcessing = true;

                PurchaseOrderParameter.CopyFromSupplier(PurchaseOrderReceiving, selectedParty);

                IsProcessing = false;

                ChangeEditStatus();
            }
        }

        private void EditSupplierButton_Click(object sender, RoutedEventArgs e)
        {
            EditSupplier();
        }

        private void EditSupplier()
        {
            // Opens the party maintenance window on the receipt's current supplier and ignores the
            // result, so changes made there are not copied back into the receipt here.
            Lorrania.Maintenance.UIManager.UIManager.ShowPartyMaintenanceWindow(PurchaseOrderReceiving.Supplier);
        }
        
        private void InvoiceDateDatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // This guard is set by code that changes the date itself, such as the recalculations
            // below, so the handler does not recurse.
            if (IsProcessing)
            {
                return;
            }

            // Replaces the receipt's term with the cached term that has the same Code, which ties
            // the receipt to the shared cache instance. If no cached term matches, FirstOrDefault
            // gives null and the term is cleared.
            if (PurchaseOrderReceiving.Term != null)
            {
                PurchaseOrderReceiving.Term = CachedData.TermList.Where(term1 => term1.Code.Equals(PurchaseOrderReceiving.Term.Code)).FirstOrDefault();
            }

            // The due date is recalculated before the discount date, and both are recalculated
            // whenever the invoice date or the term changes, because both derive from these two
            // inputs.
            CalculateDueDate();
            CalculateDiscountDate();

            ChangeEditStatus();
        }

        private void TermComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            CalculateDueDate();
            CalculateDiscountDate();

            ChangeEditStatus();
        }

        /// <summary>
        /// Wraps the receipt's own due-date calculation in IsProcessing, so the bound date control
        /// changing does not re-enter the date and term handlers. The step is skipped when no
        /// receipt is loaded.
        /// </summary>
        private void CalculateDueDate()
        {
            IsProcessing = true;

            if (PurchaseOrderReceiving != null)
            {
                PurchaseOrderReceiving.CalculateDueDate();
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Same pattern as CalculateDueDate, for the discount date: the flag is raised around the
        /// model call so the resulting UI updates are ignored by the handlers.
        /// </summary>
        private void CalculateDiscountDate()
        {
            IsProcessing = true;

            if (PurchaseOrderReceiving != null)
            {
                PurchaseOrderReceiving.CalculateDiscountDate();
            }

            IsProcessing = false;
        }

        private void CurrencyCodeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;

            // Picks the conversion factor by comparing, with ==, the selected currency with the
            // currency of the current division's organization. If they match, the home factor is
            // used; otherwise the foreign factor is used. An empty selection leaves
            // ConversionValue unchanged.
            CurrencyCode _currencyCode = currencyCodeComboBox.SelectedItem as CurrencyCode;
            if (_currencyCode != null)
            {
                if (_currencyCode == UserContext.CurrentDivision.Organization.CurrencyCode)
                {
                    PurchaseOrderReceiving.ConversionValue = _currencyCode.ConversionFactorHome;
                }
                else
                {
                    PurchaseOrderReceiving.ConversionValue = _currencyCode.ConversionFactorForeign;
                }
            }

            IsProcessing = false;

            ChangeEditStatus();
        }

        private void ShowByHomeCurrencyCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // Switching the display currency only rebinds the fields and rebuilds the line grid's
            // columns, so the same stored values are shown in the other currency.
            SetBinding();
            SetupPurchaseOrderReceivingLinesDataGrid();

            ChangeEditStatus();
        }

        private void ShowByHomeCurrencyCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            SetBinding();
            SetupPurchaseOrderReceivingLinesDataGrid();

            ChangeDataStatus();
        }

        private void PurchaseOrderReceivingLinesDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Keeps _purchaseOrderReceivingLine in step with the grid selection, because EditLine
            // and DeleteLine act on this field rather than on the grid. A non-line selection
            // stores null.
            _purchaseOrderReceivingLine = purchaseOrderReceivingLinesDataGrid.SelectedItem as PurchaseOrderReceivingLine;

            SetMainButtonsStatus();
        }

        private void PurchaseOrderReceivingLinesDataGrid_Add(object sender, RoutedEventArgs e)
        {
            // Marks the routed event handled so it does not bubble further after the line is added
            // here.
            e.Handled = true;

            AddLine();
        }

        private void AddLine()
        {
            if (PurchaseOrderReceiving == null)
            {
                return;
            }

            // The add dialog returns a receipt only when lines were added. In that case the cached
            // line list is set to null and fetched again through GetPurchaseOrderLineList, so the
            // grid is reloaded from fresh data before the totals are recalculated.
            PurchaseOrderReceiving _po = UIManager.UIManager.ShowPurchaseOrderReceivingNewAdd(PurchaseOrderReceiving, null);
            if (_po != null)
            {
                IsProcessing = true;

                this.PurchaseOrderReceiving.PurchaseOrderReceivingLineList = null;
                this.GetPurchaseOrderLineList(this.PurchaseOrderReceiving);

                IsProcessing = false;
                LoadPurchaseOrderReceivingLinesDataGridData();
                RecalculcatePurchaseOrderReceiving();

                ChangeEditStatus();
            }
        }

        private void PurchaseOrderReceivingLinesDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            EditLine();
        }

        private void EditLine()
        {
            // Returns only when neither AccessPrivilege nor ModifyPrivilege is true, so either
            // privilege on its own is enough to edit a line.
            if ((this.MaintenancePermission.AccessPrivilege != true) && (this.MaintenancePermission.ModifyPrivilege != true))
            {
                return;
            }

            List<ActivityLog> _activityLogs = new List<ActivityLog>();

            // The quantity is captured before the dialog can change the line, and the cast to int
            // drops any fraction (for example, 7.9 becomes 7). A null quantity counts as 0.
            int _oldQuantity = 0; 
            if (_purchaseOrderReceivingLine.Quantity != null)
            {
                _oldQuantity = (int)_purchaseOrderReceivingLine.Quantity.Value;
            }

            // The dialog returns the edited line, or null if cancelled, and appends any activity
            // entries it creates to _activityLogs, which is passed by reference.
            PurchaseOrderReceivingLine _purchaseOrderReceivingLine1 = UIManager.UIManager.ShowPurchaseOrderReceivingLineMaintenance(_purchaseOrderReceivingLine,
                PurchaseOrderReceiving, _mode, _purchaseOrderPermissions, ref _activityLogs);
            if (_purchaseOrderReceivingLine1 != null)
            {
                // The line's parent receipt is filled in before saving. Only receipts that are not
                // new persist the line now, and the saved copy reloaded by the save replaces
                // _purchaseOrderReceivingLine1. New receipts keep the change in memory only. A
                // failed save stops here, so the list is left unchanged.
                CorrectSavePurchaseOrderReceivingLineData(ref _purchaseOrderReceivingLine1);
                if ((!this.PurchaseOrderReceiving.IsNew) && (!SavePurchaseOrderReceivingLineData(ref _purchaseOrderReceivingLine1, _oldQuantity)))
                {
                    return;
                }

                IsProcessing = true;

                // Swaps the old line object for the edited one in the receipt, then finds that
                // object in the grid and reselects it, so the selection and the
                // _purchaseOrderReceivingLine field point at the new instance.
                this.PurchaseOrderReceiving.ReplacePurchaseOrderReceivingLine(_purchaseOrderReceivingLine, _purchaseOrderReceivingLine1);
                int _index = purchaseOrderReceivingLinesDataGrid.Items.IndexOf(_purchaseOrderReceivingLine1);
                purchaseOrderReceivingLinesDataGrid.SelectedIndex = _index;
                purchaseOrderReceivingLinesDataGrid.CurrentItem = purchaseOrderReceivingLinesDataGrid.SelectedItem;
                _purchaseOrderReceivingLine = purchaseOrderReceivingLinesDataGrid.SelectedItem as PurchaseOrderReceivingLine;

                IsProcessing = false;

                RecalculcatePurchaseOrderReceiving();

                ChangeEditStatus();

                // Activity entries are written only after the line has been replaced and the
                // totals recalculated, and only if the dialog produced any.
                if (_activityLogs.Count > 0)
                {
                    CreateLineActivityLogs(_activityLogs, _purchaseOrderReceivingLine1);
                }

                // Clearing a loaded flag and calling the tab loader forces that tab to reload,
                // because each loader runs only while its flag is false. Tabs that have never been
                // opened are left to load on first focus.
                if (_activityLogsTabLoaded == true)
                {
                    _activityLogsTabLoaded = false;
                    ActivityLogTabItem_GotFocus(null, null);
                }

                if (_qualityControlTabItemLoaded == true)
                {
                    _qualityControlTabItemLoaded = false;
                    LoadQualityControl();
                }
            }
        }

        /// <summary>
        /// Fills in a missing parent receipt by loading the receipt with the current Id from the
        /// receiving manager, so the line carries its parent when saved.
        /// </summary>
        private void CorrectSavePurchaseOrderReceivingLineData(ref PurchaseOrderReceivingLine purchaseOrderReceivingLine)
        {
            if (purchaseOrderReceivingLine.PurchaseOrderReceiving == null)
            {
                purchaseOrderReceivingLine.PurchaseOrderReceiving = _purchaseOrderReceivingManager.FindById(this.PurchaseOrderReceiving.Id);
            }
        }

        /// <summary>
        /// Saves the line, then reloads it by Id and hands the stored copy back through the ref
        /// parameter. Returns false only when the save or reload throws, after showing the error.
        /// Returns true without doing anything if the line or the manager is null.
        /// </summary>
        private bool SavePurchaseOrderReceivingLineData(ref PurchaseOrderReceivingLine purchaseOrderReceivingLine, int oldQuantity)
        {
            if (purchaseOrderReceivingLine != null && _purchaseOrderReceivingLineManager != null)
            {
                IsProcessing = true;

                try
                {
                    _purchaseOrderReceivingLineManager.Save(purchaseOrderReceivingLine);
                    purchaseOrderReceivingLine = _purchaseOrderReceivingLineManager.FindById(purchaseOrderReceivingLine.Id);
                }
                catch (Exception ex)
                {
                    //Show error exception dialog box
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingMain", "UnableSavePurchaseOrderReceivingLineErrorDialogMessage", new string[] { ex.ToString() }));

                    // IsProcessing is cleared on the error path too, so the window's handlers do
                    // not stay suppressed after a failed save.
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        private void PurchaseOrderReceivingLinesDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            DeleteLine();
        }

        private void DeleteLine()
        {
            //Check must selected one record in data grid
            if (_purchaseOrderReceivingLine == null)
            {
                // Nothing to delete unless a line is selected, because the deletion works on the
                // _purchaseOrderReceivingLine field.
                return;
            }

            // Deletion is silently refused when the receipt status code is "003" or the line
            // status code is "004".
            if ((this.PurchaseOrderReceiving.PurchaseOrderReceivingStatus.Code == "003") ||
                (_purchaseOrderReceivingLine.PurchaseOrderReceivingLineStatus.Code == "004"))
            {
                return;
            }

            if (ConfirmDeleteLine() == true)
            {
                if (ValidateDeletePurchaseOrderReceivingLineData() == false)
                {
                    return;
                }
                // The activity entry is built with code "067", and the receipt and line Ids are
                // captured now, while the line still exists. The grid index is also recorded
                // before removal, so a neighbouring row can be selected afterwards.
                ActivityLog _activityLog = LogActivity.CreatedBasicLog("067", String.Empty, String.Empty, String.Empty);
                _activityLog.PurchaseOrderReceivingFK = this.PurchaseOrderReceiving.Id;
                _activityLog.PurchaseOrderReceivingLineFK = _purchaseOrderReceivingLine.Id;
                int _index = purchaseOrderReceivingLinesDataGrid.Items.IndexOf(_purchaseOrderReceivingLine);

                // For a saved receipt, the line is deleted through the manager first and removed
                // from the list only if that succeeds. A new receipt has nothing stored, so the
                // receipt model removes the line from memory itself.
                if (!this.PurchaseOrderReceiving.IsNew)
                {
                    if (DeletePurchaseOrderReceivingLineData() == false)
                    {
                        return;
                    }

                    IsProcessing = true;

                    this.PurchaseOrderReceiving.PurchaseOrderReceivingLineList.Remove(_purchaseOrderReceivingLine);

                    IsProcessing = false;
                }
                else
                {
                    IsProcessing = true;

                    this.PurchaseOrderReceiving.DeletePurchaseOrderReceivingLine(_purchaseOrderReceivingLine);

                    IsProcessing = false;
                }

                IsProcessing = true;

                // Picks the row to select after removal, using the grid's item count after the
                // delete. For example, deleting index 2 of 4 leaves 3 rows and selects index 1.
                // Deleting index 0 while other rows remain keeps index 0, the new first row. An
                // empty grid gives -1, which means no selection.
                if (purchaseOrderReceivingLinesDataGrid.Items.Count > 0)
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

                PurchaseOrderReceivingLine _item = null;
                if (_index >= 0)
                {
                    _item = purchaseOrderReceivingLinesDataGrid.Items.GetItemAt(_index) as PurchaseOrderReceivingLine;
                }
                purchaseOrderReceivingLinesDataGrid.SelectedItem = _item;
                // The field is set directly because the grid selection change happens while
                // IsProcessing is raised.
                _purchaseOrderReceivingLine = _item;
                
                IsProcessing = false;

                RecalculcatePurchaseOrderReceiving();

                ChangeEditStatus();

                // The activity log is saved after the UI has been updated. If saving it fails,
                // only an error message is shown and the deletion stands.
                try
                {
                    LogActivity.SaveActivityLog(_activityLog);
                }
                catch (Exception ex)
                {
                    //Show error exception dialog box
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", new string[] { ex.ToString() }));
                }

                
                // Reloads the tabs that are already loaded, so the deletion and its new log entry
                // appear there, using the same flag-reset pattern as EditLine.
                if (_activityLogsTabLoaded == true)
                {
                    _activityLogsTabLoaded = false;
                    ActivityLogTabItem_GotFocus(null, null);
                }

                if (_qualityControlTabItemLoaded == true)
                {
                    _qualityControlTabItemLoaded = false;
                    LoadQualityControl();
                }
            }
        }

        private Boolean ConfirmDeleteLine()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        private Boolean ValidateDeletePurchaseOrderReceivingLineData()
        {
            return true;
        }

        /// <summary>
        /// Deletes the selected line through the line manager. Returns false only if the manager
        /// throws, after showing the error. Returns true without deleting anything when the line or
        /// the manager is null.
        /// </summary>
        private Boolean DeletePurchaseOrderReceivingLineData()
        {
            if (_purchaseOrderReceivingLine != null && _purchaseOrderReceivingLineManager != null)
            {
                IsProcessing = true;

                try
                {
                    _purchaseOrderReceivingLineManager.Delete(_purchaseOrderReceivingLine);
                }
                catch (Exception ex)
                {
                    //Show error exception dialog box
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "UnableDeleteRequestForQuoteLineErrorDialogMessage", new string[] { ex.ToString() }));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Loads the quality-control list once and marks it loaded. EditLine and DeleteLine clear
        /// the flag before calling this to force a reload.
        /// </summary>
        private void LoadQualityControl()
        {
            if (!_qualityControlTabItemLoaded)
            {
                LoadQualityControlListViewData();

                _qualityControlTabItemLoaded = true;
            }
        }

        private void BillToComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores selection changes that come from rebinding or programmatic updates, such as
            // those made by EditBillingAddress and AddBillingAddress.
            if (IsProcessing == true)
            {
                return;
            }

            Address address = billToComboBox.SelectedItem as Address;
            // Copies the chosen bill-to address into the receipt, even when it is null, then
            // rebuilds the address text box from the combo box selection.
            PurchaseOrderParameter.CopyFromBillingAddress(PurchaseOrderReceiving, address);

            LoadAddressDetailData(billToComboBox, billToTextBox);

            ChangeEditStatus();
        }

        private void EditBillingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            EditBillingAddress();
        }

        private void EditBillingAddress()
        {
            // Editing needs a selected bill-to address. A dialog that is cancelled or a save that
            // fails (both give null from LoadAddressWindow) leaves the receipt and the bindings
            // alone.
            Address _address = billToComboBox.SelectedItem as Address;
            if (_address == null)
            {
                return;
            }

            Address address = LoadAddressWindow(_address);
            if (address != null)
            {
                IsProcessing = true;

                // The bill-to binding is set up again before the saved address is copied in and
                // the text is refreshed. All of this runs under IsProcessing, so
                // BillToComboBox_SelectionChanged does not run in between.
                SetBillingAddressBinding();

                PurchaseOrderParameter.CopyFromBillingAddress(PurchaseOrderReceiving, address);

                LoadAddressDetailData(billToComboBox, billToTextBox);

                IsProcessing = false;
            }
        }

        private void AddBillingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            AddBillingAddress();
        }

        private void AddBillingAddress()
        {
            // The new address gets the cached address type with code "001" and is linked to the
            // receipt's supplier through the current division's party cache. Either lookup can
            // give null if nothing matches, and a missing supplier would throw when its Id is
            // read.
            Address _address = new Address();
            _address.AddressType = CachedData.AddressTypeList.Where(addressType1 => addressType1.Code.Equals("001")).FirstOrDefault();
            _address.Party = CachedData.PartyFromCurrentDivisionList.Where(party1 => party1.Id == PurchaseOrderReceiving.Supplier.Id).FirstOrDefault();

            Address address = LoadAddressWindow(_address);
            if (address != null)
            {
                IsProcessing = true;

                SetBillingAddressBinding();

                PurchaseOrderParameter.CopyFromBillingAddress(PurchaseOrderReceiving, address);

                LoadAddressDetailData(billToComboBox, billToTextBox);

                IsProcessing = false;
            }
        }

        /// <summary>
        /// Shows the address dialog and saves the result. Returns the stored address, or null when
        /// the dialog is cancelled or the save fails, so callers need only one null check.
        /// </summary>
        private Address LoadAddressWindow(Address address)
        {
            Address _address = Lorrania.Client.UIManager.UIManager.ShowAddressMaintenanceDialog(address);
            if (_address != null)
            {
                if (!SaveAddressData(ref _address))
                {
                    _address = null;
                }
            }

            return _address;
        }

        /// <summary>
        /// Saves the address, then reloads it by Id into the ref parameter. Returns false only when
        /// this throws. When the address or the manager is null, it does nothing and returns true.
        /// </summary>
        private bool SaveAddressData(ref Address address)
        {
            if (address != null && _addressManager != null)
            {
                IsProcessing = true;

                try
                {
                    _addressManager.Save(address);
                    address = _addressManager.FindById(address.Id);
                }
                catch (Exception ex)
                {
                    //Show error exception dialog box
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveAddressErrorDialogMessage", new string[] { ex.ToString() }));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Builds multi-line address text from the non-empty parts. Street lines go first, each on
        /// its own line, then one line made of city, state code and zip. For example, Address1
        /// "A1", City "C", State code "S" and ZipCode "Z" give "A1\nC, S Z". With no address
        /// selected, the text box is cleared.
        /// </summary>
        private void LoadAddressDetailData(LorraniaComboBox comboBox, LorraniaTextBox textBox)
        {
            String text = String.Empty;

            Address address = comboBox.SelectedItem as Address;
            if (address != null)
            {
                if (address.Address1 != null && address.Address1.Length > 0)
                {
                    text = text + address.Address1;
                }

                if (address.Address2 != null && address.Address2.Length > 0)
                {
                    text = text + "\n" + address.Address2;
                }

                if (address.AddressAlt != null && address.AddressAlt.Length > 0)
                {
                    text = text + "\n" + address.AddressAlt;
                }

                String text1 = String.Empty;
                if (address.City != null && address.City.Length > 0)
                {
                    text1 = text1 + address.City;
                }

                if (address.State != null)
                {
                    if (address.State.Code != null && address.State.Code.Length > 0)
                    {
                        text1 = text1 + @", " + address.State.Code;
                    }
                }

                if (address.ZipCode != null && address.ZipCode.Length > 0)
                {
                    text1 = text1 + @" " + address.ZipCode;
                }

                // The city, state and zip line is appended only when one of those parts is
                // present. Note that a missing city still leaves the leading ", " before the state
                // code.
                if (text1.Length > 0)
                {
                    text = text + "\n" + text1;
                }
            }

            textBox.Text = text;
        }

        /// <summary>
        /// Loads the quality-control list the first time this tab gets focus, while the loaded flag
        /// is still false.
        /// </summary>
        private void QualityControlInformationTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!_qualityControlTabItemLoaded)
            {
                LoadQualityControlListViewData();
            }
        }

        private void QualityControlListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stores both the selected record and its position. EditQualityControl uses _index to
            // put the edited record back in the same place, and DeleteQualityControl recomputes it
            // itself.
            _qualityControl = qualityControlListView.SelectedItem as QualityControl;
            _index = qualityControlListView.SelectedIndex;
        }

        private void QualityControlListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click editing is ignored when the window is in View mode.
            if (this._mode == FileMode.View)
            {
                return;
            }

            EditQualityControl();
        }

        private void AddQualityControlButton_Click(object sender, RoutedEventArgs e)
        {
            AddQualityControl();
        }

        private void AddQualityControl()
        {
            // New quality-control records use the receipt's division, or the user's current
            // division when the receipt has none.
            Division RelatedDivision = this.PurchaseOrderReceiving.Division != null ? this.PurchaseOrderReceiving.Division : UserContext.CurrentDivision;
            QualityControl _qualityControl1 = Lorrania.Client.UIManager.UIManager.ShowQualityControlWindow(this.PurchaseOrderReceiving, RelatedDivision);
            if (_qualityControl1 != null)
            {
                IsProcessing = true;

                // The record is reloaded by Id after the dialog. If the list has no
                // ObservableCollection yet, one is created and bound, so later adds and removals
                // update the list view.
                _qualityControl1 = _qualityControlManager.FindById(_qualityControl1.Id);
                ObservableCollection<QualityControl> _qualityControlCollection = qualityControlListView.ItemsSource as ObservableCollection<QualityControl>;
                if (_qualityControlCollection == null)
                {
                    _qualityControlCollection = new ObservableCollection<QualityControl>();
                    _qualityControlCollection.Add(_qualityControl1);

                    qualityControlListView.ItemsSource = _qualityControlCollection;
                }
                else
                {
                    _qualityControlCollection.Add(_qualityControl1);
                }

                qualityControlListView.SelectedItem = _qualityControl1;
                _qualityControl = _qualityControl1;
                IsProcessing = false;

                SetMainButtonsStatus();
            }
        }

        private void EditQualityControlButton_Click(object sender, RoutedEventArgs e)
        {
            EditQualityControl();
        }

        private void EditQualityControl()
        {
            if (_qualityControl != null)
            {
                // After editing, the stored copy is reloaded and the old entry is removed at
                // _index. If the record still belongs to this receipt (its FK matches the receipt
                // Id), it is put back at the same position, or appended when _index is -1.
                QualityControl _qualityControl1 = Lorrania.Client.UIManager.UIManager.ShowQualityControlWindow(_qualityControl);
                if (_qualityControl1 != null)
                {
                    IsProcessing = true;

                    _qualityControl1 = _qualityControlManager.FindById(_qualityControl1.Id);

                    ObservableCollection<QualityControl> _qualityControlCollection = qualityControlListView.ItemsSource as ObservableCollection<QualityControl>;
                    _qualityControlCollection.RemoveAt(_index);

                    if (_qualityControl1.PurchaseOrderReceivingFK == this.PurchaseOrderReceiving.Id)
                    {
                        if (_index == -1)
                        {
                            _qualityControlCollection.Add(_qualityControl1);
                        }
                        else
                        {
                            _qualityControlCollection.Insert(_index, _qualityControl1);
                        }

                        qualityControlListView.SelectedItem = _qualityControl1;
                        this._qualityControl = _qualityControl1;
                    }
                    else
                    {
                        // If the record no longer belongs to this receipt, it stays removed and
                        // the selection is clamped to the last row. For example, editing index 2
                        // of 3 leaves 2 rows, so index 1 is selected.
                        if (_qualityControlCollection.Count - 1 < _index)
                        {
                            _index = _qualityControlCollection.Count - 1;
                        }

                        qualityControlListView.SelectedIndex = _index;
                    }

                    qualityControlListView.SelectedItem = _qualityControl1;
                    _qualityControl = _qualityControl1;
                    IsProcessing = false;

                    SetMainButtonsStatus();
                }
            }
        }

        private void DeleteQualityControlButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteQualityControl();
        }

        private void DeleteQualityControl()
        {
            if (_qualityControl != null)
            {
                if (ConfirmDeleteQualityControl())
                {
                    IsProcessing = true;

                    // The index is taken before the delete so the same position can be removed
                    // from the bound collection. If the delete fails, the flag is cleared and the
                    // list is left as it was.
                    _index = qualityControlListView.Items.IndexOf(_qualityControl);
                    if (DeleteQualityControlData() == false)
                    {
                        IsProcessing = false;
                        return;
                    }

                    ObservableCollection<QualityControl> _qualityControlCollection = qualityControlListView.ItemsSource as ObservableCollection<QualityControl>;
                    _qualityControlCollection.RemoveAt(_index);

                    // Selects the row above the removed one, stays at 0 if the first row was
                    // removed, and clears the selection when the list is now empty. This is the
                    // same rule DeleteLine uses.
                    if (qualityControlListView.Items.Count > 0)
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

                    QualityControl _item = null;
                    if (_index >= 0)
                    {
                        _item = qualityControlListView.Items.GetItemAt(_index) as QualityControl;
                    }
                    qualityControlListView.SelectedItem = _item;
                    this._qualityControl = _item;

                    IsProcessing = false;
                }
            }
        }

        private bool ConfirmDeleteQualityControl()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteQualityControlConfirmationDialogMessage"));
        }

        /// <summary>
        /// Returns false only when the manager throws while deleting, after showing the message.
        /// With no selection or no manager, nothing is deleted and true is returned.
        /// </summary>
        private bool DeleteQualityControlData()
        {
            if (_qualityControl != null)
            {
                if (_qualityControlManager != null)
                {
                    try
                    {
                        _qualityControlManager.Delete(_qualityControl);
                    }
                    catch (Exception ex)
                    {
                        Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteQualityControlErrorDialogMessage", new string[] { ex.ToString() }));
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Searches the log only while the tab is unloaded, then marks it loaded. EditLine and
        /// DeleteLine reset the flag and call this with null arguments to refresh it.
        /// </summary>
        private void ActivityLogTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!_activityLogsTabLoaded)
            {
                SearchActivityLog();

                _activityLogsTabLoaded = true;
            }
        }

        private void SearchActivityLog()
        {
            // If there is no start date, the last month is used. If both dates are set and the end
            // comes before the start, the two are swapped so the range is in order.
            if (activityDateRangePicker.StartDate == null)
            {
                SetSearchActivityDefaultDateRange();
            }
            else 
            {
                if (activityDateRangePicker.EndDate != null)
                {
                    DateTime fromDate = activityDateRangePicker.StartDate.Value;
                    DateTime toDate = activityDateRangePicker.EndDate.Value;

                    if (toDate < fromDate)
                    {
                        activityDateRangePicker.StartDate = toDate;
                        activityDateRangePicker.EndDate = fromDate;
                    }
                }
            }

            LoadActivityLogsDataGrid();
        }

        private void SetSearchActivityDefaultDateRange()
        {
            // The default range runs from one month before today up to today, with both ends at
            // midnight.
            activityDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
            activityDateRangePicker.EndDate = DateTime.Today.Date;
        }

        private void LoadActivityLogsDataGrid()
        {
            IsProcessing = true;

            // The grid is cleared first, so it stays empty when there is no receipt, when either
            // date is missing, or when the manager returns null.
            activityLogsDataGrid.ItemsSource = null;

            if (PurchaseOrderReceiving != null)
            {
                if (activityDateRangePicker.StartDate != null)
                {
                    if (activityDateRangePicker.EndDate != null)
                    {
                        DateTime fromDate = activityDateRangePicker.StartDate.Value;
                        // One day is added to the end date so that the whole end day is included.
                        // The query covers from the start date's midnight to the midnight after
                        // the chosen end date.
                        DateTime toDate = activityDateRangePicker.EndDate.Value.AddDays(1);

                        List<ActivityLog> _activityLogList = null;
                        _activityLogList = _activityLogManager.FindByDatesAndPurchaseOrderReceivingId(PurchaseOrderReceiving.Id, fromDate, toDate);
                        if (_activityLogList != null)
                        {
                            ObservableCollection<ActivityLog> _activityLogCollection = new ObservableCollection<ActivityLog>(_activityLogList);
                            activityLogsDataGrid.ItemsSource = _activityLogCollection;
                        }
                    }
                }
            }

            // The grid columns are set up whether or not any rows were loaded, and IsProcessing is
            // cleared only afterwards.
            SetupActivityLogsDataGrid();

            IsProcessing = false;
        }        
        #endregion
    }
}
