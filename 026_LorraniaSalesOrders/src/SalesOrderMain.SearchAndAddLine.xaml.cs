/*
 * Drives the search panel and the line-adding actions of the sales order maintenance screen. The
 * search-by combo box decides which value control is used (a free-text box, a customer combo box,
 * or neither) and whether a date range applies. The date picker handlers keep the dates in
 * _criteria in step with the picker, and the ValidateSearchData, CorrectSearchData and
 * SetupSearchControls overrides check, copy and reset those criteria. The shared IsProcessing flag
 * is raised around programmatic control changes, so handlers that test it return early. Adding a
 * line opens the line window with a cached line-item type, fills back-references, saves and
 * reloads the line, then refreshes the grid, the order, the item quantities and any tab already
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Persistence.SalesOrdersParameters;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.Services;

namespace Lorrania.SalesOrders
{
    public partial class SalesOrderMain : LorraniaMaintenanceWindowUserControl
    {
        #region Event Handler

        /// <summary>
        /// Stores the new search-by choice in _criteria and shows the controls that mode needs. It
        /// returns early while IsProcessing is set, so SetupSearchControls can set SelectedValue
        /// without this handler running again. It also returns when nothing is selected (index -1),
        /// because unboxing a null SelectedValue to the enum would throw.
        /// </summary>
        private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            if (searchByComboBox.ComboBox.SelectedIndex < 0)
                return;

            _criteria.SearchBy = (SalesOrderDictionary.SalesOrderSearchByEnum)searchByComboBox.ComboBox.SelectedValue;

            switch (_criteria.SearchBy)
            {
                // Customer mode takes its value from the customer combo box, whose items are
                // reloaded from the cached party list each time this mode is entered. The date
                // range stays enabled.
                case (SalesOrderDictionary.SalesOrderSearchByEnum.BillingCompanyName):
                    searchValueTextBox.Visibility = Visibility.Hidden;
                    searchDateRangePicker.IsEnabled = true;

                    searchValueComboBox.Visibility = Visibility.Visible;
                    searchItemButton.Visibility = Visibility.Hidden;
                    searchAtComboBox.Visibility = Visibility.Hidden;

                    if (!this.searchValueComboBox.IsEnabled)
                        this.searchValueComboBox.IsEnabled = true;

                    LoadCustomerComboBoxData();
                    break;

                case SalesOrderDictionary.SalesOrderSearchByEnum.HistoryAdjustment:
                case SalesOrderDictionary.SalesOrderSearchByEnum.HistorySales:
                    // The history modes take no search value. Whichever value control is currently
                    // visible is only disabled, not hidden, so only the date range matters.
                    if (searchValueTextBox.Visibility == Visibility.Visible)
                        searchValueTextBox.IsEnabled = false;

                    if (searchValueComboBox.Visibility == Visibility.Visible)
                        searchValueComboBox.IsEnabled = false;

                    searchDateRangePicker.IsEnabled = true;
                    searchItemButton.Visibility = Visibility.Hidden;
                    searchAtComboBox.Visibility = Visibility.Hidden;

                    // IsProcessing is raised while the picker is set, so the StartDateChanged and
                    // EndDateChanged handlers return early and do not write these displayed dates
                    // back into _criteria.
                    IsProcessing = true;

                    // DateTime.MinValue means no range has been chosen yet, so a default from one
                    // month back to today is shown. Otherwise the stored range is shown with one
                    // day taken off DateRangeTo, which undoes the extra day EndDateChanged adds: a
                    // stored upper bound of day N+1 displays as day N.
                    if (_criteria.DateRangeFrom == DateTime.MinValue)
                    {
                        searchDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
                        searchDateRangePicker.EndDate = DateTime.Today.Date;
                    }
                    else
                    {
                        searchDateRangePicker.StartDate = _criteria.DateRangeFrom;
                        searchDateRangePicker.EndDate = _criteria.DateRangeTo.AddDays(-1);
                    }

                    IsProcessing = false;
                    break;

                case SalesOrderDictionary.SalesOrderSearchByEnum.ItemNumber:
                case SalesOrderDictionary.SalesOrderSearchByEnum.ItemDescription:
                    // The item modes use the free-text box together with the advanced item search
                    // button and the search-at combo. When no search-at option has been picked
                    // yet, the first entry is preselected.
                    searchValueComboBox.Visibility = Visibility.Hidden;
                    searchDateRangePicker.IsEnabled = true;

                    searchValueTextBox.Visibility = Visibility.Visible;
                    searchItemButton.Visibility = Visibility.Visible;
                    searchAtComboBox.Visibility = Visibility.Visible;

                    if (!this.searchValueTextBox.IsEnabled)
                        this.searchValueTextBox.IsEnabled = true;

                    if (searchAtComboBox.ComboBox.SelectedIndex == -1)
                        searchAtComboBox.ComboBox.SelectedIndex = 0;

                    IsProcessing = true;

                    // Same date defaulting as the history modes: MinValue means unset, and
                    // otherwise the stored exclusive upper bound is shown one day earlier.
                    if (_criteria.DateRangeFrom == DateTime.MinValue)
                    {
                        searchDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
                        searchDateRangePicker.EndDate = DateTime.Today.Date;
                    }
                    else
                    {
                        searchDateRangePicker.StartDate = _criteria.DateRangeFrom;
                        searchDateRangePicker.EndDate = _criteria.DateRangeTo.AddDays(-1);
                    }

                    IsProcessing = false;
                    break;
                
                default:
                    // Any other mode is a plain text search with no date range. The previous
                    // mode's text is cleared.
                    searchValueComboBox.Visibility = Visibility.Hidden;
                    searchDateRangePicker.IsEnabled = false;

                    searchValueTextBox.Visibility = Visibility.Visible;
                    searchItemButton.Visibility = Visibility.Hidden;
                    searchAtComboBox.Visibility = Visibility.Hidden;

                    if (!this.searchValueTextBox.IsEnabled)
                        this.searchValueTextBox.IsEnabled = true;

                    IsProcessing = true;
                    
                    searchValueTextBox.Text = string.Empty;

                    IsProcessing = false;
                    break;
            }
        }

        /// <summary>
        /// Opens the advanced item search, seeded with the remembered search settings and the
        /// current text. The settings are copied into locals and passed by ref. They are written
        /// back to the fields only when an item was actually chosen, so cancelling the dialog
        /// leaves both the previous settings and the text box unchanged.
        /// </summary>
        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            int itemSearchType = _itemSearchType;
            int itemSearchBy = _itemSearchBy;
            int itemSearchAt = _itemSearchAt;
            string itemSearchValue = searchValueTextBox.Text.Trim();
            bool itemIncludeArchive = _itemIncludeArchive;
            bool includeAllDivI = _itemIncludeAllDivisions;

            Item item = null;

            Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy,
                ref itemSearchAt, ref itemSearchValue, ref itemIncludeArchive,
                ref item, ref includeAllDivI, false);

            if (item != null)
            {
                _itemSearchType = itemSearchType;
                _itemSearchBy = itemSearchBy;
                _itemSearchAt = itemSearchAt;
                _itemIncludeArchive = itemIncludeArchive;
                _itemIncludeAllDivisions = includeAllDivI;

                // In ItemNumber mode the chosen item's part number fills the box. Any other mode
                // gets the description; in the shown layouts, the only other mode that shows this
                // button is ItemDescription.
                if (_criteria.SearchBy == SalesOrderDictionary.SalesOrderSearchByEnum.ItemNumber)
                {
                    searchValueTextBox.Text = item.PartNumber;
                }
                else
                {
                    searchValueTextBox.Text = item.Description;
                }
                
                // The fourth search-at entry (index 3) is then selected, replacing whatever the
                // user had chosen before.
                searchAtComboBox.ComboBox.SelectedIndex = 3;
            }
        }

        #endregion

        #region Data Load

        /// <summary>
        /// Fills the customer combo box from the cached parties of the current division, sorted
        /// ascending by Name and displaying Name. IsProcessing is held during the load, so any
        /// selection changes it causes are ignored by handlers that test the flag.
        /// </summary>
        private void LoadCustomerComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<Party>.LoadCustomerComboBoxCachedData
                (CachedData.PartyFromCurrentDivisionList, searchValueComboBox.ComboBox);

            searchValueComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            searchValueComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        #endregion

        #region DateRange

        /// <summary>
        /// Copies a start date chosen by the user into _criteria.DateRangeFrom unchanged. It is
        /// ignored while IsProcessing is set, and a cleared picker (null) keeps the previous value.
        /// </summary>
        private void SearchDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
                return;

            DateTime? searchDateRangeFrom = searchDateRangePicker.StartDate;

            if (searchDateRangeFrom != null)
            {
                _criteria.DateRangeFrom = searchDateRangePicker.StartDate.Value;
            }
        }

        /// <summary>
        /// Stores the chosen end date plus one day, which makes DateRangeTo an exclusive bound
        /// covering the whole end day: choosing day N stores day N+1.
        /// SearchByComboBox_SelectionChanged subtracts that day again when redisplaying. A null end
        /// date leaves DateRangeTo unchanged.
        /// </summary>
        private void SearchDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
                return;

            DateTime? searchDateRangeTo = searchDateRangePicker.EndDate;

            if (searchDateRangeTo != null)
            {
                _criteria.DateRangeTo = searchDateRangePicker.EndDate.Value.AddDays(1);
            }
        }

        #endregion

        #region Search Methods

        /// <summary>
        /// Checks the input for the current mode in a fixed order, showing a localized error box
        /// and returning false at the first failure. Free-text modes need text that is not blank
        /// after trimming, so a value of only spaces fails. Customer mode needs a selected
        /// customer, and the history modes need both picker dates. The item modes are not checked
        /// for dates.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            if (_criteria.SearchBy != SalesOrderDictionary.SalesOrderSearchByEnum.BillingCompanyName
                && _criteria.SearchBy != SalesOrderDictionary.SalesOrderSearchByEnum.HistoryAdjustment
                && _criteria.SearchBy != SalesOrderDictionary.SalesOrderSearchByEnum.HistorySales
                && this.searchValueTextBox.Text.Trim().Length == 0)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDataEnteredDialogMessage"));
                return false;
            }

            if (_criteria.SearchBy == SalesOrderDictionary.SalesOrderSearchByEnum.BillingCompanyName
                && this.searchValueComboBox.ComboBox.SelectedItem == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoCustomerSelectedDialogMessage"));
                return false;
            }

            if ((_criteria.SearchBy == SalesOrderDictionary.SalesOrderSearchByEnum.HistoryAdjustment
                || _criteria.SearchBy == SalesOrderDictionary.SalesOrderSearchByEnum.HistorySales)
                && searchDateRangePicker.StartDate == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "FromDateBlankValidationDialogMessage"));
                return false;
            }

            if ((_criteria.SearchBy == SalesOrderDictionary.SalesOrderSearchByEnum.HistoryAdjustment
                || _criteria.SearchBy == SalesOrderDictionary.SalesOrderSearchByEnum.HistorySales)
                && searchDateRangePicker.EndDate == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ToDateBlankValidationDialogMessage"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the validated control values into _criteria. Each dated mode takes the picker
        /// dates when present and swaps From and To if they are reversed, so a range entered as
        /// From day 10, To day 3 becomes day 3 to day 10. Here DateRangeTo gets the picker end date
        /// without the extra day EndDateChanged adds.
        /// </summary>
        protected override void CorrectSearchData()
        {
            DateTime temp;
            
            switch (_criteria.SearchBy)
            {
                case SalesOrderDictionary.SalesOrderSearchByEnum.BillingCompanyName:
                    // The selected Party object itself becomes the search value; the as cast gives
                    // null if the selected item is not a Party.
                    _criteria.SearchValue = searchValueComboBox.ComboBox.SelectedItem as Party;

                    if (searchDateRangePicker.StartDate != null)
                    {
                        _criteria.DateRangeFrom = searchDateRangePicker.StartDate.Value;
                    }

                    if (searchDateRangePicker.EndDate != null)
                    {
                        _criteria.DateRangeTo = searchDateRangePicker.EndDate.Value;
                    }

                    if (_criteria.DateRangeTo < _criteria.DateRangeFrom)
                    {
                        temp = _criteria.DateRangeTo;
                        _criteria.DateRangeTo = _criteria.DateRangeFrom;
                        _criteria.DateRangeFrom = temp;
                    }

                    break;

                case SalesOrderDictionary.SalesOrderSearchByEnum.HistoryAdjustment:
                case SalesOrderDictionary.SalesOrderSearchByEnum.HistorySales:
                    if (searchDateRangePicker.StartDate != null)
                    {
                        _criteria.DateRangeFrom = searchDateRangePicker.StartDate.Value;
                    }

                    if (searchDateRangePicker.EndDate != null)
                    {
                        _criteria.DateRangeTo = searchDateRangePicker.EndDate.Value;
                    }

                    if (_criteria.DateRangeTo < _criteria.DateRangeFrom)
                    {
                        temp = _criteria.DateRangeTo;
                        _criteria.DateRangeTo = _criteria.DateRangeFrom;
                        _criteria.DateRangeFrom = temp;
                    }

                    break;

                case SalesOrderDictionary.SalesOrderSearchByEnum.ItemNumber:
                case SalesOrderDictionary.SalesOrderSearchByEnum.ItemDescription:
                    _criteria.SearchValue = this.searchValueTextBox.Text.Trim();

                    // With no search-at option selected, Begin is used.
                    if (searchAtComboBox.ComboBox.SelectedIndex == -1)
                        _criteria.SearchAt = SearchDictionary.SearchAtEnumAdv.Begin;
                    else
                        _criteria.SearchAt = (SearchDictionary.SearchAtEnumAdv)searchAtComboBox.ComboBox.SelectedValue;

                    if (searchDateRangePicker.StartDate != null)
                    {
                        _criteria.DateRangeFrom = searchDateRangePicker.StartDate.Value;
                    }

                    if (searchDateRangePicker.EndDate != null)
                    {
                        _criteria.DateRangeTo = searchDateRangePicker.EndDate.Value;
                    }

                    if (_criteria.DateRangeTo < _criteria.DateRangeFrom)
                    {
                        temp = _criteria.DateRangeTo;
                        _criteria.DateRangeTo = _criteria.DateRangeFrom;
                        _criteria.DateRangeFrom = temp;
                    }

                    break;

                default:
                    // Other modes use only the trimmed text, and their dates are left as they
                    // were.
                    _criteria.SearchValue = this.searchValueTextBox.Text.Trim();
                    break;
            }

            // The row limit comes from the division's SalesOrderMaximumResultCount when every link
            // in this chain is set; otherwise _criteria.Count keeps its existing value.
            if (this.UserContext.CurrentDivision != null && this.UserContext.CurrentDivision.DivisionParameter != null
                && this.UserContext.CurrentDivision.DivisionParameter.SalesOrderMaximumResultCount != null)
            {
                _criteria.Count = this.UserContext.CurrentDivision.DivisionParameter.SalesOrderMaximumResultCount.Value;
            }
        }

        /// <summary>
        /// Resets the search panel with a new criteria object for the current division.
        /// IsProcessing is held throughout, so setting the status and search-by selections does not
        /// let the selection handler act. That is why this method applies the per-mode control
        /// layout itself in the switch below.
        /// </summary>
        protected override void SetupSearchControls()
        {
            IsProcessing = true;

            _criteria = new SalesOrderMainSearchCriteria();
            _criteria.Division = this.UserContext.CurrentDivision;

            // sales order status
            _criteria.SalesOrderStatus = CachedData.SalesOrderStatusList.Where(
                salesOrderStatus1 => salesOrderStatus1.Code == "002").FirstOrDefault();

            // search by
            if (searchByComboBox.ComboBox.Items.Count > 0)
            {
                // With more than three search-by options the default is HistorySales over one
                // month back to today; otherwise it is SalesOrderNumber with no range. When the
                // combo box is empty, SearchBy keeps the new criteria object's default.
                if (searchByComboBox.ComboBox.Items.Count > 3)
                {
                    _criteria.SearchBy = SalesOrderDictionary.SalesOrderSearchByEnum.HistorySales;

                    _criteria.DateRangeFrom = DateTime.Today.Date.AddMonths(-1);
                    _criteria.DateRangeTo = DateTime.Today.Date;
                }
                else
                {
                    _criteria.SearchBy = SalesOrderDictionary.SalesOrderSearchByEnum.SalesOrderNumber;
                }
            }

            // The status shown is the cached status whose Code is "002", or null if the cache
            // holds none.
            searchSalesOrderStatusComboBox.ComboBox.SelectedItem = _criteria.SalesOrderStatus;
            searchByComboBox.ComboBox.SelectedValue = _criteria.SearchBy;

            switch (_criteria.SearchBy)
            {
                case SalesOrderDictionary.SalesOrderSearchByEnum.BillingCompanyName:
                    
                    searchValueComboBox.Visibility = Visibility.Visible;
                    searchValueComboBox.ComboBox.SelectedItem = null;
                    
                    searchItemButton.Visibility = Visibility.Hidden;
                    searchAtComboBox.Visibility = Visibility.Hidden;
                    
                    searchValueTextBox.Visibility = Visibility.Hidden;
                    
                    searchDateRangePicker.IsEnabled = true;
                    searchDateRangePicker.StartDate = _criteria.DateRangeFrom;
                    searchDateRangePicker.EndDate = _criteria.DateRangeTo;

                    break;

                case SalesOrderDictionary.SalesOrderSearchByEnum.HistoryAdjustment:
                case SalesOrderDictionary.SalesOrderSearchByEnum.HistorySales:
                    
                    searchItemButton.Visibility = Visibility.Hidden;
                    searchAtComboBox.Visibility = Visibility.Hidden;

                    searchValueComboBox.Visibility = Visibility.Hidden;
                    searchValueTextBox.Visibility = Visibility.Visible;

                    searchValueTextBox.IsEnabled = false;
                    searchDateRangePicker.IsEnabled = true;
                    // Dates are shown exactly as stored here; after the HistorySales default
                    // above, that is one month back to today.
                    searchDateRangePicker.StartDate = _criteria.DateRangeFrom;
                    searchDateRangePicker.EndDate = _criteria.DateRangeTo;

                    break;

                case SalesOrderDictionary.SalesOrderSearchByEnum.ItemNumber:
                case SalesOrderDictionary.SalesOrderSearchByEnum.ItemDescription:
                    
                    searchItemButton.Visibility = Visibility.Visible;
                    searchAtComboBox.Visibility = Visibility.Visible;

                    searchValueComboBox.Visibility = Visibility.Hidden;
                    searchValueTextBox.Visibility = Visibility.Visible;

                    searchValueTextBox.IsEnabled = true;
                    searchValueTextBox.Text = string.Empty;

                    // The search-at combo box takes the SearchAt value of the freshly created
                    // criteria.
                    searchAtComboBox.ComboBox.SelectedValue = _criteria.SearchAt;
                    searchDateRangePicker.IsEnabled = true;
                    searchDateRangePicker.StartDate = _criteria.DateRangeFrom;
                    searchDateRangePicker.EndDate = _criteria.DateRangeTo;

                    break;

                default:

                    searchItemButton.Visibility = Visibility.Hidden;
                    searchAtComboBox.Visibility = Visibility.Hidden;

                    searchValueComboBox.Visibility = Visibility.Hidden;
                    searchValueTextBox.Visibility = Visibility.Visible;

                    searchValueTextBox.IsEnabled = true;
                    searchValueTextBox.Text = string.Empty;
                    
                    searchDateRangePicker.IsEnabled = false;
                    
                    break;
            }

            IsProcessing = false;
        }

        #endregion

        #region Maintenance Methods

        /// <summary>
        /// Keeps _salesOrderLine in step with the selected grid row, refreshes the inventory
        /// figures for it and updates the main buttons. _salesOrderLine is null when the selection
        /// is cleared or is not a SalesOrderLine.
        /// </summary>
        private void SalesOrderLinesDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _salesOrderLine = salesOrderLinesDataGrid.SelectedItem as SalesOrderLine;

            LoadItemInformation(_salesOrderLine);

            SetMainButtonsStatus();
        }

        /// <summary>
        /// Shows the four inventory quantities for a line's item. It prefers the inventory already
        /// attached to the line's Item, and otherwise looks the item up by ItemFK, with -1 standing
        /// for no key. Zeros are shown when a piece is missing, including a null _itemManager, a
        /// null line or an item that is not found, and each null quantity shows as 0.
        /// </summary>
        private void LoadItemInformation(SalesOrderLine salesOrderLine)
        {
            IsProcessing = true;

            ItemInventory itemInventory = null;
            
            if (_itemManager != null)
            {
                if (salesOrderLine != null && salesOrderLine.Item != null && salesOrderLine.Item.ItemInventory != null)
                {
                    itemInventory = salesOrderLine.Item.ItemInventory;
                }
                else if (salesOrderLine != null)
                {
                    int itemFK = -1;
                    if (salesOrderLine.ItemFK != null)
                    {
                        itemFK = salesOrderLine.ItemFK.Value;
                    }

                    if (itemFK != -1)
                    {
                        Item item = _itemManager.FindById(itemFK);
                        
                        if (item != null)
                        {
                            itemInventory = item.ItemInventory;
                        }
                    }
                }
            }

            if (itemInventory != null)
            {
                decimal temp1 = 0;

                if (itemInventory.QuantityOnHand != null)
                {
                    temp1 = itemInventory.QuantityOnHand.Value;
                }

                quantityOnHandTextBox.Value = temp1;

                decimal temp2 = 0;

                if (itemInventory.QuantityDemand != null)
                {
                    temp2 = itemInventory.QuantityDemand.Value;
                }

                quantityDemandTextBox.Value = temp2;

                decimal temp3 = 0;

                if (itemInventory.QuantityOrdered != null)
                {
                    temp3 = itemInventory.QuantityOrdered.Value;
                }

                quantityOrderedTextBox.Value = temp3;

                decimal temp4 = 0;

                if (itemInventory.QuantityWorkInProcess != null)
                {
                    temp4 = itemInventory.QuantityWorkInProcess.Value;
                }

                quantityWorkInProcessTextBox.Value = temp4;
            }
            else
            {
                quantityOnHandTextBox.Value = 0;
                quantityDemandTextBox.Value = 0;
                quantityOrderedTextBox.Value = 0;
                quantityWorkInProcessTextBox.Value = 0;
            }

            IsProcessing = false;
        }

        // Adds a new sales order line.

        private void AddLineByStandardItemButton_Click(object sender, RoutedEventArgs e)
        {
            // The line-item type code depends on _isRMA: "002" when set, "001" otherwise.
            // FirstOrDefault yields null when the cache has no match, and that null is passed on
            // to AddLine.
            string code = _isRMA ? "002" : "001";
            SalesOrderLineItemType salesOrderLineItemType = CachedData.SalesOrderLineItemTypeList.Where(
                salesOrderLineItemType1 => salesOrderLineItemType1.Code == code).FirstOrDefault();

            AddLine(salesOrderLineItemType);
        }

        private void AddLineByMiscellaneousChargeButton_Click(object sender, RoutedEventArgs e)
        {
            // Uses the cached line-item type whose code is "003", or null if the cache has none.
            SalesOrderLineItemType salesOrderLineItemType = CachedData.SalesOrderLineItemTypeList.Where(
                salesOrderLineItemType1 => salesOrderLineItemType1.Code == "003").FirstOrDefault();

            AddLine(salesOrderLineItemType);
        }

        private void AddDebitCreditButton_Click(object sender, RoutedEventArgs e)
        {
            // Uses the cached line-item type whose code is "004", or null if the cache has none.
            SalesOrderLineItemType salesOrderLineItemType = CachedData.SalesOrderLineItemTypeList.Where(
                salesOrderLineItemType1 => salesOrderLineItemType1.Code == "004").FirstOrDefault();
            
            AddLine(salesOrderLineItemType);
        }

        // For Standard Item, Miscellaneous Charge and Debit Credit.

        private void AddLine(SalesOrderLineItemType salesOrderLineItemType)
        {
            // Nothing happens unless a sales order is loaded.
            if (this.SalesOrder == null)
                return;

            // activityLogList is passed to the line window by ref, so entries it adds can be
            // logged against the line after the save.
            List<ActivityLog> activityLogList = new List<ActivityLog>();
            List<QualityControl> qualityControlList = new List<QualityControl>();

            // The window opens in Add mode with no existing line. A null result means no line was
            // produced, and nothing else is done.
            SalesOrderLine salesOrderLine = UIManager.UIManager.ShowSalesOrderLineWindow(
                null, this.SalesOrder, salesOrderLineItemType,
                Lorrania.BusinessObjects.Enums.FileMode.Add,
                _salesOrderPermissions, ref activityLogList, _isRMA);
            
            if (salesOrderLine != null)
            {
                // Back-references are filled before saving. If the save fails, an error has
                // already been shown and the method stops, skipping the logging and all refreshes.
                // On success, salesOrderLine refers to the copy reloaded from storage.
                CorrectSaveSalesOrderLineData(ref salesOrderLine);

                if (!this.SaveSalesOrderLineData(ref salesOrderLine))
                    return;

                if (activityLogList.Count > 0)
                    CreateLineActivityLogs(activityLogList, salesOrderLine);

                for (int i = 0; i < qualityControlList.Count; i++)
                {
                    QualityControl qualityControl = qualityControlList[i];
                    this.SalesOrder.QualityControlList.Add(qualityControl);
                }

                // After the grid is reloaded, the saved line is located and selected. If IndexOf
                // finds no match it returns -1, which leaves no row selected, and _salesOrderLine
                // is then null.
                LoadSalesOrderLineDataGridData();

                IsProcessing = true;

                int index = this.salesOrderLinesDataGrid.Items.IndexOf(salesOrderLine);
                this.salesOrderLinesDataGrid.SelectedIndex = index;

                _salesOrderLine = salesOrderLinesDataGrid.SelectedItem as SalesOrderLine;

                IsProcessing = false;

                RecalculateSalesOrder();

                // LoadItemInformation runs on the line just selected, after the order has been
                // recalculated.
                LoadItemInformation(_salesOrderLine);

                SetMainButtonsStatus();

                // Tabs that were already loaded are marked unloaded and loaded again, so they are
                // rebuilt after the save. Tabs not yet loaded are left alone.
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

        /// <summary>
        /// Makes the line's object graph consistent before saving. When the line has no SalesOrder,
        /// it is fetched from _salesOrderManager by the current order's Id. Each lot and kit with
        /// no owner is pointed back at the line, and existing references are never overwritten.
        /// Both lists are iterated directly, so they must not be null.
        /// </summary>
        private void CorrectSaveSalesOrderLineData(ref SalesOrderLine salesOrderLine)
        {
            // sales order

            if (salesOrderLine.SalesOrder == null)
            {
                salesOrderLine.SalesOrder = _salesOrderManager.FindById(this.SalesOrder.Id);
            }

            // sales order line lot

            for (int i = 0; i < salesOrderLine.SalesOrderLineLotList.Count; i++)
            {
                SalesOrderLineLot salesOrderLineLot1 = salesOrderLine.SalesOrderLineLotList[i];

                if (salesOrderLineLot1.SalesOrderLine == null)
                {
                    salesOrderLineLot1.SalesOrderLine = salesOrderLine;
                }
            }

            // kit

            for (int i = 0; i < salesOrderLine.KitList.Count; i++)
            {
                Kit kit1 = salesOrderLine.KitList[i];

                if (kit1.SalesOrderLine == null)
                {
                    kit1.SalesOrderLine = salesOrderLine;
                }
            }
        }

        /// <summary>
        /// Saves the line through SalesOrderParameter, then reloads it by Id and replaces the
        /// caller's reference through ref, so later steps work with the stored copy. If either step
        /// throws, the exception text is shown in an error box, IsProcessing is cleared and false
        /// is returned. A null line returns true without saving.
        /// </summary>
        private bool SaveSalesOrderLineData(ref SalesOrderLine salesOrderLine)
        {
            if (salesOrderLine != null)
            {
                IsProcessing = true;

                try
                {
                    SalesOrderParameter.SaveSalesOrderLine(salesOrderLine);

                    // refresh

                    salesOrderLine = _salesOrderLineManager.FindById(salesOrderLine.Id);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderMain", "UnableSaveSalesOrderLineErrorDialogMessage", new string[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        #endregion
    }
}
