/*
 * Runs the search panel and the editing of an open purchase order in the main purchase order
 * window. Search controls are read into the shared _criteria object, checked, and normalized
 * before a search. Supplier, requisitioner, order-by, billing address and line actions each open a
 * dialog, save or copy what comes back, and refresh the form. The IsProcessing flag is set around
 * programmatic control and model changes, and the change handlers here return early while it is
 * set. Adding, editing and deleting a line first save pending header edits when IsEdit is set,
 * then persist the line, reload the order through OpenExist, restore the grid selection and call
 * Edit.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Client.Log;
using Lorrania.Resources;
using Lorrania.PurchaseOrders.Util;
using Lorrania.PurchaseOrders.UIManager;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Services.Cache;
using Lorrania.Persistence.PurchaseOrdersParameters;

namespace Lorrania.PurchaseOrders
{
  public partial class PurchaseOrderMain : LorraniaMaintenanceWindowUserControl
  {
    #region Search Area

    #region Load Data

    /// <summary>
    /// Fills the supplier picker from the cached parties of the current division and sorts it by
    /// Name, holding IsProcessing so handlers that check the flag ignore changes made while
    /// loading.
    /// </summary>
    private void LoadSupplierComboBoxData()
    {
      IsProcessing = true;
      GenericUtil<Party>.LoadSupplierComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, searchValueComboBox);
      searchValueComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
      searchValueComboBox.DisplayMemberPath = "Name";
      IsProcessing = false;
    }
    #endregion

    #region Event

    /// <summary>
    /// Copies the picked start date into the criteria as is. Changes made while IsProcessing is
    /// set, such as the defaults from SetupSearchControls, are skipped.
    /// </summary>
    private void SearchDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      if (IsProcessing) { return; }
      if (searchDateRangePicker.StartDate != null) { _criteria.DateRangeFrom = searchDateRangePicker.StartDate.Value; }
    }

    private void SearchDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      if (IsProcessing) { return; }
      // The end date is stored one day later, so picking the 10th gives DateRangeTo at midnight on
      // the 11th, past the whole picked day.
      if (searchDateRangePicker.EndDate != null) { _criteria.DateRangeTo = searchDateRangePicker.EndDate.Value.AddDays(1); }
    }
    #endregion

    #region Validate and Correct Data

    /// <summary>
    /// Shows an error and returns false for the first missing input: text for text-based search
    /// kinds, a selected supplier for Supplier, and both dates for Date. It reads
    /// _criteria.SearchBy as last stored by SetupSearchControls or CorrectSearchData, not the combo
    /// box itself.
    /// </summary>
    protected override bool ValidateSearchData()
    {
      // Every search kind other than Supplier and Date needs text, and whitespace-only input
      // counts as blank because of Trim.
      if (_criteria.SearchBy != PurchaseOrderDictionary.PurchaseOrderSearchByEnum.Supplier &&
          _criteria.SearchBy != PurchaseOrderDictionary.PurchaseOrderSearchByEnum.Date && searchValueTextBox.Text.Trim().Length == 0)
      {
        Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDataEnteredDialogMessage"));
        return false;
      }

      if (_criteria.SearchBy == PurchaseOrderDictionary.PurchaseOrderSearchByEnum.Supplier && searchValueComboBox.SelectedItem == null)
      {
        Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoSupplierSelectedDialogMessage"));
        return false;
      }

      if (_criteria.SearchBy == PurchaseOrderDictionary.PurchaseOrderSearchByEnum.Date)
      {
        if (searchDateRangePicker.StartDate == null)
        {
          Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "FromDateBlankValidationDialogMessage"));
          return false;
        }
      }

      // The end date is checked separately from the start date, so the message names the bound
      // that is missing.
      if (_criteria.SearchBy == PurchaseOrderDictionary.PurchaseOrderSearchByEnum.Date)
      {
        if (searchDateRangePicker.EndDate == null)
        {
          Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ToDateBlankValidationDialogMessage"));
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Rebuilds the criteria from the current control values. ResetAll clears earlier values so a
    /// value from a previous search kind does not carry over, then status, division and kind are
    /// read, followed by the value source that fits the kind.
    /// </summary>
    protected override void CorrectSearchData()
    {
      _criteria.ResetAll();
      _criteria.PurchaseOrderStatus = searchPurchaseOrderStatusComboBox.SelectedItem as PurchaseOrderStatus;
      _criteria.Division = UserContext.CurrentDivision;
      // SelectedValue must hold a PurchaseOrderSearchByEnum; unboxing null throws, so a search-by
      // choice is required.
      _criteria.SearchBy = (PurchaseOrderDictionary.PurchaseOrderSearchByEnum)searchByComboBox.SelectedValue;

      if (_criteria.SearchBy == PurchaseOrderDictionary.PurchaseOrderSearchByEnum.Supplier)
      {
        // The as cast yields null when no supplier is selected; ValidateSearchData refuses a
        // Supplier search in that case.
        _criteria.SearchValue = searchValueComboBox.SelectedItem as Party;
      }
      else if (_criteria.SearchBy == PurchaseOrderDictionary.PurchaseOrderSearchByEnum.Date)
      {
        if (searchDateRangePicker.StartDate != null) { _criteria.DateRangeFrom = searchDateRangePicker.StartDate.Value; }
        // Here the end date is taken as picked, without the extra day that the EndDateChanged
        // handler adds.
        if (searchDateRangePicker.EndDate != null) { _criteria.DateRangeTo = searchDateRangePicker.EndDate.Value; }
        // Reversed bounds are swapped so From never exceeds To: a start on the 20th and an end on
        // the 5th become From the 5th, To the 20th.
        if (_criteria.DateRangeTo < _criteria.DateRangeFrom)
        {
          DateTime date = _criteria.DateRangeTo;
          _criteria.DateRangeTo = _criteria.DateRangeFrom;
          _criteria.DateRangeFrom = date;
        }
      }
      else
      {
        // All other kinds use the trimmed text, matching the blank check in ValidateSearchData.
        _criteria.SearchValue = searchValueTextBox.Text.Trim();
      }

      // SearchAt is only overwritten when a choice exists; otherwise it keeps whatever ResetAll
      // left.
      if (searchAtComboBox.SelectedValue != null)
      {
        _criteria.SearchAt = (SearchDictionary.SearchAtEnumBasic)searchAtComboBox.SelectedValue;
      }

      // The result cap comes from the division parameter only when the whole chain is non-null;
      // otherwise Count keeps its reset value. The explicit int cast turns the nullable value into
      // the count after the null check.
      if (UserContext.CurrentDivision != null &&
        UserContext.CurrentDivision.DivisionParameter != null &&
        UserContext.CurrentDivision.DivisionParameter.PurchaseOrderMaximumResultCount != null)
      {
        _criteria.Count = (int)UserContext.CurrentDivision.DivisionParameter.PurchaseOrderMaximumResultCount;
      }
    }
    #endregion

    #region Set and Get Search Data

    /// <summary>
    /// Sets default criteria and pushes them into the controls with IsProcessing on, so the date
    /// and selection handlers do not write back partial values. It ends with CorrectSearchData, so
    /// _criteria matches what the controls now show.
    /// </summary>
    protected override void SetupSearchControls()
    {
      IsProcessing = true;

      ///Default Value
      _criteria = new PurchaseOrderMainSearchCriteria();
      _criteria.Division = UserContext.CurrentDivision;
      // The default status is the first cached status whose Code is "002"; if there is none, the
      // status stays null.
      _criteria.PurchaseOrderStatus = _purchaseOrderStatusList.Where(purchaseOrderStatus1 => purchaseOrderStatus1.Code == "002").FirstOrDefault();
      // The default kind depends on how many options the search-by box offers: more than two picks
      // Date, one or two picks PO, and an empty box leaves SearchBy at its constructor default.
      if (searchByComboBox.Items.Count > 0)
      {
        if (searchByComboBox.Items.Count > 2)
        {
          _criteria.SearchBy = PurchaseOrderDictionary.PurchaseOrderSearchByEnum.Date;
        }
        else
        {
          _criteria.SearchBy = PurchaseOrderDictionary.PurchaseOrderSearchByEnum.PO;
        }
      }

      ///Set and Get Search Data
      searchPurchaseOrderStatusComboBox.SelectedItem = _criteria.PurchaseOrderStatus;
      searchByComboBox.SelectedValue = _criteria.SearchBy;
      if (_criteria.SearchBy == PurchaseOrderDictionary.PurchaseOrderSearchByEnum.Supplier)
      {
        searchValueComboBox.SelectedItem = null;
      }
      else
      {
        searchValueTextBox.Text = string.Empty;
      }
      // The text box is shown and the supplier combo hidden whatever the kind; the branches above
      // only clear the value control that belongs to that kind.
      searchValueTextBox.Visibility = Visibility.Visible;
      searchValueComboBox.Visibility = Visibility.Hidden;
      if (_criteria.SearchBy == PurchaseOrderDictionary.PurchaseOrderSearchByEnum.Date)
      {
        searchValueTextBox.IsEnabled = false;
        searchDateRangePicker.IsEnabled = true;
        // Dates default to the last month up to today, for example from the 15th of the previous
        // month to the 15th of this one.
        searchDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
        searchDateRangePicker.EndDate = DateTime.Today.Date;
      }
      else
      {
        searchDateRangePicker.IsEnabled = false;
      }
      
      // Runs with IsProcessing still set. CorrectSearchData reads the pickers directly, so the
      // skipped date handlers are not needed.
      CorrectSearchData();
      IsProcessing = false;
    }

    #endregion

    #endregion
    
    #region Purchase Order Area

    #region Select and Edit Supplier

    private void SearchMainSupplierButton_Click(object sender, RoutedEventArgs e)
    {
      SearchMainSupplier();
    }

    /// <summary>
    /// Opens the party search dialog. When a party comes back, its supplier data is copied into the
    /// order, the billing address list is rebound and its detail text refreshed, and the form is
    /// marked edited. A cancelled dialog leaves party null and changes nothing.
    /// </summary>
    private void SearchMainSupplier()
    {
      int iSearchBy = 3;
      int iSearchAt = 0;
      int iSearchValue = 0;
      string sCode = string.Empty;
      Party party = null;
      Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref iSearchBy,
        ref iSearchAt,
        ref iSearchValue,
        ref sCode,
        null,
        true,
        ref party,
        PartySearchEnum.None,
        false);

      if (party != null)
      {
        // The copy and rebinding run under IsProcessing, so BillToComboBox_SelectionChanged
        // returns early if rebinding changes the bill-to selection. ChangeEditStatus runs only
        // after the flag is cleared.
        IsProcessing = true;
        PurchaseOrderParameter.CopyFromSupplier(PurchaseOrder, party);
        SetBillingAddressBinding();
        LoadAddressDetailData(billToComboBox, billToTextBox);
        IsProcessing = false;
        ChangeEditStatus();
      }
    }

    private void EditMainSupplierButton_Click(object sender, RoutedEventArgs e)
    {
      EditMainSupplier();
    }

    /// <summary>
    /// Opens the party maintenance window for the order's current supplier; nothing is read back or
    /// refreshed afterwards.
    /// </summary>
    private void EditMainSupplier()
    {
      Maintenance.UIManager.UIManager.ShowPartyMaintenanceWindow(PurchaseOrder.Supplier);
    }
    #endregion

    #region Select and Edit Requisitioner

    private void SearchRequisitionerButton_Click(object sender, RoutedEventArgs e)
    {
      SearchRequisitioner();
    }

    /// <summary>
    /// Follows the SearchMainSupplier pattern with the user search dialog, but copies only the
    /// requisitioner fields and does no address refresh.
    /// </summary>
    private void SearchRequisitioner()
    {
      Department department = null;
      int iRadioButton = 0;
      int iOption = 0;
      string sCode = "";
      User user = null;
      Client.UIManager.UIManager.ShowUserAdvanceSearchDialog(ref department,
        ref iRadioButton,
        ref iOption,
        ref sCode,
        ref user);

      if (user != null)
      {
        IsProcessing = true;
        PurchaseOrderParameter.CopyFromRequisitioner(PurchaseOrder, user);
        IsProcessing = false;
        ChangeEditStatus();
      }
    }

    private void EditRequisitionerButton_Click(object sender, RoutedEventArgs e)
    {
      EditRequisitioner();
    }

    /// <summary>
    /// Opens user maintenance for the current requisitioner; nothing in the order is refreshed
    /// afterwards.
    /// </summary>
    private void EditRequisitioner()
    {
      Maintenance.UIManager.UIManager.ShowUserMaintenanceWindow(PurchaseOrder.Requisitioner);
    }
    #endregion

    #region Select and Edit Order By

    private void SearchOrderByButton_Click(object sender, RoutedEventArgs e)
    {
      SearchOrderBy();
    }

    /// <summary>
    /// Mirrors SearchRequisitioner but copies the chosen user into the order-by fields.
    /// </summary>
    private void SearchOrderBy()
    {
      Department department = null;
      int iRadioButton = 0;
      int iOption = 0;
      string sCode = "";
      User user = null;
      Client.UIManager.UIManager.ShowUserAdvanceSearchDialog(ref department,
        ref iRadioButton,
        ref iOption,
        ref sCode,
        ref user);

      if (user != null)
      {
        IsProcessing = true;
        PurchaseOrderParameter.CopyFromOrderBy(PurchaseOrder, user);
        IsProcessing = false;
        ChangeEditStatus();
      }
    }

    private void EditOrderByButton_Click(object sender, RoutedEventArgs e)
    {
      EditOrderBy();
    }

    private void EditOrderBy()
    {
      Maintenance.UIManager.UIManager.ShowUserMaintenanceWindow(PurchaseOrder.OrderBy);
    }
    #endregion

    #region Load Item
    /// <summary>
    /// Picks the conversion factor for the selected currency: the home factor when it is the
    /// organization's own currency, the foreign factor otherwise. A null selection keeps the old
    /// ConversionValue but still marks the form edited.
    /// </summary>
    private void CurrencyCodeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (IsProcessing) { return; }
      IsProcessing = true;

      CurrencyCode currencyCode = currencyCodeComboBox.SelectedItem as CurrencyCode;
      if (currencyCode != null)
      {
        if (currencyCode == UserContext.CurrentDivision.Organization.CurrencyCode) {
          PurchaseOrder.ConversionValue = currencyCode.ConversionFactorHome ;
        }
        else {
          PurchaseOrder.ConversionValue = currencyCode.ConversionFactorForeign;
        }
      }
      
      IsProcessing = false; ;
      ChangeEditStatus();
    }

    /// <summary>
    /// Switching the home-currency display rebinds the form and sets up the lines grid again for
    /// the new choice.
    /// </summary>
    private void ShowByHomeCurrencyCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      if (IsProcessing) { return; }
      SetBinding();
      SetupPurchaseOrderLinesDataGrid();
      ChangeEditStatus();
    }

    /// <summary>
    /// Does the same rebinding as the checked handler, but calls ChangeDataStatus rather than
    /// ChangeEditStatus.
    /// </summary>
    private void ShowByHomeCurrencyCheckBox_Unchecked(object sender, RoutedEventArgs e)
    {
      if (IsProcessing) { return; }
      SetBinding();
      SetupPurchaseOrderLinesDataGrid();
      ChangeDataStatus();
    }
    #endregion

    #region Add PO Lines

    /// <summary>
    /// Tracks the selected line in _purchaseOrderLine, which EditLine and DeleteLine act on.
    /// Updates are skipped under IsProcessing, so those methods assign the field themselves after
    /// restoring a selection in code.
    /// </summary>
    private void PurchaseOrderLinesDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (IsProcessing) { return; }
      _purchaseOrderLine = purchaseOrderLinesDataGrid.SelectedItem as PurchaseOrderLine;
      SetMainButtonsStatus();
    }

    private void AddPOButton_Click(object sender, RoutedEventArgs e)
    {
      AddLine();
    }

    /// <summary>
    /// Saves pending header edits first and stops if validation or the save fails. The line dialog
    /// then opens in Edit mode with no existing line. A returned line is pointed at the reloaded
    /// order, saved and logged, and the order is reopened with the new line selected.
    /// </summary>
    private void AddLine()
    {
      if (PurchaseOrder == null) { return; }

      if (IsEdit)
      {
        if (!ValidateSaveData()) { return; }
        if (!SaveData()) { return; }
        EndSaveData();
      }

      List<ActivityLog> activityLogs = new List<ActivityLog>();
      // The dialog fills activityLogs through ref, and only a non-empty list is written through
      // CreateLineActivityLogs.
      PurchaseOrderLine purchaseOrderLine = UIManager.UIManager.ShowPurchaseOrderLineMaintenance(null, PurchaseOrder, FileMode.Edit, _purchaseOrderPermissions, ref activityLogs, PurchaseOrder.Party1);
      if (purchaseOrderLine != null)
      {
        CorrectSavePurchaseOrderLineData(ref purchaseOrderLine);
        if (!SavePurchaseOrderLineData(ref purchaseOrderLine)) { return; }
        if (activityLogs.Count > 0) { CreateLineActivityLogs(activityLogs, purchaseOrderLine); }

        // OpenExist reloads the order so the grid holds the saved line. IndexOf then finds its
        // row, and a result of -1 leaves no row selected.
        OpenExist(PurchaseOrder);

        IsProcessing = true;
        int currentIndex = purchaseOrderLinesDataGrid.Items.IndexOf(purchaseOrderLine);
        purchaseOrderLinesDataGrid.SelectedIndex = currentIndex;
        _purchaseOrderLine = purchaseOrderLinesDataGrid.SelectedItem as PurchaseOrderLine;
        IsProcessing = false;

        Edit();

        // The activity log tab is refreshed only if it was loaded before. The flag is cleared
        // before LoadActivityLog, so the tab counts as not yet loaded.
        if (_activityLogTabItemLoaded)
        {
          _activityLogTabItemLoaded = false;
          LoadActivityLog();
        }
      }
    }

    /// <summary>
    /// Sets the line's parent to the order fetched again by Id from _purchaseOrderManager, not to
    /// the in-memory PurchaseOrder object.
    /// </summary>
    private void CorrectSavePurchaseOrderLineData(ref PurchaseOrderLine purchaseOrderLine)
    {
      purchaseOrderLine.PurchaseOrder = _purchaseOrderManager.FindById(PurchaseOrder.Id);
    }

    /// <summary>
    /// Saves the line and replaces the caller's reference with the copy re-read by Id, which is why
    /// the parameter is ref. On an exception it shows the error text, clears IsProcessing and
    /// returns false. A null line counts as success.
    /// </summary>
    private bool SavePurchaseOrderLineData(ref PurchaseOrderLine purchaseOrderLine)
    {
      if (purchaseOrderLine != null)
      {
        IsProcessing = true;
        try
        {
          PurchaseOrderParameter.SavePurchaseOrderLine(purchaseOrderLine);
          purchaseOrderLine = _purchaseOrderLineManager.FindById(purchaseOrderLine.Id);
        }
        catch (Exception ex)
        {
          Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "UnableSavePurchaseOrderLineErrorDialogMessage", ex.ToString()));
          IsProcessing = false;
          return false;
        }
        IsProcessing = false;
      }
      return true;
    }
    #endregion

    #region Edit PO Lines

    private void PurchaseOrderLinesDataGrid_Edit(object sender, RoutedEventArgs e)
    {
      // Marking the routed event handled before editing stops further routing of the same event.
      e.Handled = true;
      EditLine();
    }

    private void EditLine()
    {
      // Both privileges are nullable and only a value of true counts, so null means no access and
      // the method returns without action.
      if (MaintenancePermission.AccessPrivilege != true && MaintenancePermission.ModifyPrivilege != true) { return; }

      if (IsEdit)
      {
        if (!ValidateSaveData()) { return; }
        if (!SaveData()) { return; }
        EndSaveData();
      }

      List<ActivityLog> activityLogs = new List<ActivityLog>();
      FileMode fileMode = _mode;
      // An order whose status Code is "003" opens the line read-only, even when the form is in
      // Edit mode.
      if (fileMode == FileMode.Edit && PurchaseOrder.PurchaseOrderStatus != null && PurchaseOrder.PurchaseOrderStatus.Code == "003") { fileMode = FileMode.View; }
      
      PurchaseOrderLine purchaseOrderLine = UIManager.UIManager.ShowPurchaseOrderLineMaintenance(_purchaseOrderLine, PurchaseOrder, fileMode, _purchaseOrderPermissions, ref activityLogs, PurchaseOrder.Party1);
      if (purchaseOrderLine != null)
      {
        // The row position is taken before OpenExist replaces the grid items, so the same position
        // can be selected again afterwards.
        int currentIndex = purchaseOrderLinesDataGrid.Items.IndexOf(_purchaseOrderLine);
        CorrectSavePurchaseOrderLineData(ref purchaseOrderLine);
        if (!SavePurchaseOrderLineData(ref purchaseOrderLine)) { return; }
        if (activityLogs.Count > 0) { CreateLineActivityLogs(activityLogs, purchaseOrderLine); }

        OpenExist(PurchaseOrder);

        IsProcessing = true;
        purchaseOrderLinesDataGrid.SelectedIndex = currentIndex;
        _purchaseOrderLine = purchaseOrderLinesDataGrid.SelectedItem as PurchaseOrderLine;
        IsProcessing = false;

        // Unlike AddLine, editing calls RecalculatePurchaseOrder before going back to edit mode.
        RecalculatePurchaseOrder();
        Edit();

        if (_activityLogTabItemLoaded)
        {
          _activityLogTabItemLoaded = false;
          LoadActivityLog();
        }
      }
    }
    #endregion

    #region Delete PO Lines

    private void PurchaseOrderLinesDataGrid_Delete(object sender, RoutedEventArgs e)
    {
      e.Handled = true;
      DeleteLine();
    }

    private void DeleteLine()
    {
      if (_purchaseOrderLine == null) { return; }
      if (PurchaseOrder.PurchaseOrderStatus.Code == "003") { return; }

      // The first line (LineReferenceNumber 1) of a blanket order cannot be deleted.
      if (_purchaseOrderLine.BlanketPurchaseOrder == true && _purchaseOrderLine.LineReferenceNumber == 1)
      {
        Client.UIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "BlanketPO1stLineDeletionDialogMessage"));
        return;
      }

      // A line with received quantity is refused before any save happens;
      // ValidateDeletePurchaseOrderLineData repeats this check after confirmation.
      if (_purchaseOrderLine.QuantityReceived > 0)
      {
        Client.UIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "POLineHasQuantityReceivedDialogMessage"));
        return;
      }

      if (IsEdit)
      {
        if (!ValidateSaveData()) { return; }
        if (!SaveData()) { return; }
        EndSaveData();
      }

      // The && short-circuits, so validation runs only after the user confirms.
      if (ConfirmDeleteLine() && ValidateDeletePurchaseOrderLineData())
      {
        int currentIndex = purchaseOrderLinesDataGrid.Items.IndexOf(_purchaseOrderLine);
        if (!DeletePurchaseOrderLineData()) { return; }

        LoadPurchaseOrderLineData(PurchaseOrder);
        LoadPurchaseOrderLinesDataGridData();

        // Logs the deletion with activity code "057" against the order and the removed line's Id,
        // which _purchaseOrderLine still holds at this point. A failed log save is reported but
        // does not stop the refresh.
        ActivityLog activityLog = LogActivity.CreatedBasicLog("057", string.Empty, string.Empty, string.Empty);
        activityLog.PurchaseOrderFK = PurchaseOrder.Id;
        activityLog.PurchaseOrderLineFK = _purchaseOrderLine.Id;
        try
        {
          LogActivity.SaveActivityLog(activityLog);
        }
        catch (Exception ex)
        {
          Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", ex.ToString()));
        }

        IsProcessing = true;
        // Selects the row before the deleted one. Deleting index 3 selects index 2, deleting index
        // 0 keeps 0 (the new first row), and an empty grid gets -1 for no selection.
        if (purchaseOrderLinesDataGrid.Items.Count > 0)
        {
          if (currentIndex > 0) { currentIndex--; }
        }
        else
        {
          currentIndex = -1;
        }

        OpenExist(PurchaseOrder);

        purchaseOrderLinesDataGrid.SelectedIndex = currentIndex;
        _purchaseOrderLine = purchaseOrderLinesDataGrid.SelectedItem as PurchaseOrderLine;
        IsProcessing = false;

        RecalculatePurchaseOrder();
        Edit();

        if (_activityLogTabItemLoaded)
        {
          _activityLogTabItemLoaded = false;
          LoadActivityLog();
        }
      }
    }

    private bool ConfirmDeleteLine()
    {
      return Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
    }

    private bool ValidateDeletePurchaseOrderLineData()
    {
      if (_purchaseOrderLine != null)
      {
        if (_purchaseOrderLine.QuantityReceived > 0)
        {
          Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "CannotDeleteLineHasReceivingDialogMessage"));
          return false;
        }
      }
      return true;
    }

    private bool DeletePurchaseOrderLineData()
    {
      if (_purchaseOrderLine != null)
      {
        IsProcessing = true;
        PurchaseOrder.PurchaseOrderLineList.Remove(_purchaseOrderLine);

        ///ReArrange LineReferenceNumber
        for (int i = 0; i < PurchaseOrder.PurchaseOrderLineList.Count; i++)
        {
          PurchaseOrderLine purchaseOrderLine = PurchaseOrder.PurchaseOrderLineList[i];
          purchaseOrderLine.LineReferenceNumber = i + 1;
          purchaseOrderLine.IsChanged = true;
        }

        // Any exception from the delete or the re-saves shows the error text and returns false
        // with IsProcessing cleared.
        try
        {
          PurchaseOrderParameter.DeletePurchaseOrderLine(_purchaseOrderLine);

          ///ReArrange LineReferenceNumber
          for (int i = 0; i < PurchaseOrder.PurchaseOrderLineList.Count; i++)
          {
            PurchaseOrderLine purchaseOrderLine = PurchaseOrder.PurchaseOrderLineList[i];
            PurchaseOrderParameter.SavePurchaseOrderLine(purchaseOrderLine);
          }
        }
        catch (Exception ex)
        {
          Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "UnableDeletePurchaseOrderLineErrorDialogMessage", ex.ToString()));
          IsProcessing = false;
          return false;
        }

        IsProcessing = false;
      }
      return true;
    }

    #endregion

    #region Recalculate

    /// <summary>
    /// A change to a calculation input recalculates the order and marks it edited. Programmatic
    /// changes made under IsProcessing do not start another recalculation.
    /// </summary>
    private void CalculateTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      if (IsProcessing) { return; }
      RecalculatePurchaseOrder();
      ChangeEditStatus();
    }
    #endregion

    #endregion

    #region Addresses Area

    #region Load and Edit Billing Address

    /// <summary>
    /// Copies the chosen address into the order's billing fields and refreshes the detail text. A
    /// null selection is passed on to CopyFromBillingAddress as is.
    /// </summary>
    private void BillToComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (IsProcessing) { return; }
      Address address = billToComboBox.SelectedItem as Address;
      PurchaseOrderParameter.CopyFromBillingAddress(PurchaseOrder, address);
      LoadAddressDetailData(billToComboBox, billToTextBox);
      ChangeEditStatus();
    }

    private void EditBillingAddressButton_Click(object sender, RoutedEventArgs e)
    {
      EditBillingAddress();
    }

    /// <summary>
    /// Edits the selected billing address in a dialog. Only a saved result is copied back, and the
    /// binding is rebuilt under IsProcessing so the selection handler does not run.
    /// </summary>
    private void EditBillingAddress()
    {
      Address address = billToComboBox.SelectedItem as Address;
      if (address == null) { return; }

      Address returnedAddress = LoadAddressWindow(address);
      if (returnedAddress != null)
      {
        IsProcessing = true;
        SetBillingAddressBinding();
        PurchaseOrderParameter.CopyFromBillingAddress(PurchaseOrder, returnedAddress);
        LoadAddressDetailData(billToComboBox, billToTextBox);
        IsProcessing = false;
      }
    }

    /// <summary>
    /// Returns the saved and re-read address, or null when the dialog is cancelled or the save
    /// fails, so callers only need a null check.
    /// </summary>
    private Address LoadAddressWindow(Address address)
    {
      Address outputAddress = Client.UIManager.UIManager.ShowAddressMaintenanceDialog(address);
      if (outputAddress != null)
      {
        CorrectSaveAddressData(ref outputAddress);
        if (!SaveAddressData(ref outputAddress))
        {
          outputAddress = null;
        }
      }

      return outputAddress;
    }

    private void CorrectSaveAddressData(ref Address address)
    {
      Party party = address.Party;
    }

    /// <summary>
    /// Replaces the caller's address with the stored copy re-read by Id. When the address or
    /// _addressManager is null, nothing is saved but true is still returned.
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
          Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveAddressErrorDialogMessage", ex.ToString()));
          IsProcessing = false;
          return false;
        }
        IsProcessing = false;
      }
      return true;
    }
    #endregion

    #region Add Billing Address

    private void AddBillingAddressButton_Click(object sender, RoutedEventArgs e)
    {
      AddBillingAddress();
    }

    /// <summary>
    /// Creates an address preset to the address type with Code "001" and to the supplier's party,
    /// matched by Id in the division cache, so PurchaseOrder.Supplier must be non-null. The rest
    /// follows EditBillingAddress.
    /// </summary>
    private void AddBillingAddress()
    {
      Address address = new Address();
      address.AddressType = CachedData.AddressTypeList.Where(addressType1 => addressType1.Code.Equals("001")).FirstOrDefault();
      address.Party = CachedData.PartyFromCurrentDivisionList.Where(party1 => party1.Id == PurchaseOrder.Supplier.Id).FirstOrDefault();

      Address returnedAddress = LoadAddressWindow(address);
      if (returnedAddress != null)
      {
        IsProcessing = true;
        SetBillingAddressBinding();
        PurchaseOrderParameter.CopyFromBillingAddress(PurchaseOrder, returnedAddress);
        LoadAddressDetailData(billToComboBox, billToTextBox);
        IsProcessing = false;
      }
    }

    #endregion

    #region Select Drop Shipment

    /// <summary>
    /// Passes the click on to SearchDropShipment.
    /// </summary>
    private void SearchDropShipmentButton_Click(object sender, RoutedEventArgs e)
    {
      SearchDropShipment();
    }
    #endregion

    #endregion
    
  }
}
