/*
 * Part of the sales orders report class: it copies saved search criteria into the filter controls
 * and keeps those controls consistent while the user edits them. SetFilterForm reads each field of
 * _searchCriteria onto a control. For combo boxes, an Id of zero means no selection; for status
 * check boxes, it means unchecked. Selection-change handlers reload dependent lists: a division
 * reloads calendars, catalogs, customers, fiscal calendars and locations, and a catalog narrows
 * the category list. Each "All" check box and its individual status boxes clear one another, and
 * those handlers return early while IsProcessing is true.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.Cache;

namespace Lorrania.SalesOrders
{
  public partial class SalesOrdersReport
  {

    /// <summary>
    /// Pushes every stored criterion onto its control so a saved filter reappears as it was saved.
    /// Combo box selections use the stored object itself as SelectedItem, so WPF shows it only if
    /// the box's items contain a matching object; otherwise the selection stays empty.
    /// </summary>
    protected override void SetFilterForm()
    {
      bookedCheckBox.IsChecked = _searchCriteria.Booked;
      backLoggedCheckBox.IsChecked = _searchCriteria.BackLogged;
      calendarOptionsFiscalRadioButton.IsChecked = _searchCriteria.CalendarOptionsFiscal;
      calendarOptionsNoneRadioButton.IsChecked = _searchCriteria.CalendarOptionsNone;
      calendarOptionsPeriodRadioButton.IsChecked = _searchCriteria.CalendarOptionsPeriod;

      // An Id of zero marks a criterion with no stored choice, so the box is cleared rather than
      // left showing an earlier selection. The same rule applies to every lookup below.
      if (_searchCriteria.CalendarPeriod.Id != 0)
      {
        calendarPeriodComboBox.ComboBox.SelectedItem = _searchCriteria.CalendarPeriod;
      }
      else
      {
        calendarPeriodComboBox.ComboBox.SelectedItem = null;
      }

      if (_searchCriteria.FiscalCalendar.Id != 0)
      {
        fiscalCalendarComboBox.ComboBox.SelectedItem = _searchCriteria.FiscalCalendar;
      }
      else
      {
        fiscalCalendarComboBox.ComboBox.SelectedItem = null;
      }

      if (_searchCriteria.Catalog.Id != 0)
      {
        catalogComboBox.ComboBox.SelectedItem = _searchCriteria.Catalog;
      }
      else
      {
        catalogComboBox.ComboBox.SelectedItem = null;
      }

      if (_searchCriteria.CatalogCategory.Id != 0)
      {
        catalogCategoriesComboBox.ComboBox.SelectedItem = _searchCriteria.CatalogCategory;
      }
      else
      {
        catalogCategoriesComboBox.ComboBox.SelectedItem = null;
      }

      if (_searchCriteria.ItemClassRangeFrom.Id != 0)
      {
        itemClassRangeFromComboBox.ComboBox.SelectedItem = _searchCriteria.ItemClassRangeFrom;
      }
      else
      {
        itemClassRangeFromComboBox.ComboBox.SelectedItem = null;
      }

      if (_searchCriteria.ItemClassRangeTo.Id != 0)
      {
        itemClassRangeToComboBox.ComboBox.SelectedItem = _searchCriteria.ItemClassRangeTo;
      }
      else
      {
        itemClassRangeToComboBox.ComboBox.SelectedItem = null;
      }

      // The two customer radio buttons pick which of the customer controls below applies: the
      // group box or the from/to range.
      customerGroupRadioButton.IsChecked = _searchCriteria.SearchByCustomerGroup;
      customerRangeRadioButton.IsChecked = _searchCriteria.SearchByCustomerRange;

      if (_searchCriteria.CustomerGroup.Id != 0)
      {
        customerGroupComboBox.ComboBox.SelectedItem = (_searchCriteria.CustomerGroup);
      }
      else
      {
        customerGroupComboBox.ComboBox.SelectedItem = null;
      }

      if (_searchCriteria.CustomerRangeFrom.Id != 0)
      {
        customerRangeFromComboBox.ComboBox.SelectedItem = (_searchCriteria.CustomerRangeFrom);
      }
      else
      {
        customerRangeFromComboBox.ComboBox.SelectedItem = null;
      }

      if (_searchCriteria.CustomerRangeTo.Id != 0)
      {
        customerRangeToComboBox.ComboBox.SelectedItem = (_searchCriteria.CustomerRangeTo);
      }
      else
      {
        customerRangeToComboBox.ComboBox.SelectedItem = null;
      }
      // SelectedValue is matched against each item's selected value, so the enum shows only when
      // the combo box's items expose values of that enum type.
      dateOptionsComboBox.ComboBox.SelectedValue = _searchCriteria.SalesOrderDateRangeOptionsEnum;

      // DateTime.MinValue stands for "no date range", which clears both ends of the picker.
      if (_searchCriteria.DateRangeFrom != DateTime.MinValue)
      {
        dateRangePicker.StartDate = _searchCriteria.DateRangeFrom;
        // The stored upper bound is one day past the last included day, so the picker shows the
        // day before it. For example, a stored DateRangeTo of the 1st of a month displays as the
        // last day of the previous month.
        dateRangePicker.EndDate = _searchCriteria.DateRangeTo.AddDays(-1);
      }
      else
      {
        dateRangePicker.StartDate = null;
        dateRangePicker.EndDate = null;
      }

      expediterIntegerUpDown.Value = Convert.ToInt32(_searchCriteria.Expediter);
      // This value is overwritten by the LineTypeIncludeRMA check further down, which writes to
      // the same check box.
      lineTypeIncludeRMACheckBox.IsChecked = _searchCriteria.IncludeRMAs;
      searchPartNumberFromTextBox.Text = _searchCriteria.ItemRangeFrom;
      searchPartNumberToTextBox.Text = _searchCriteria.ItemRangeTo;
      exactMatchCheckBox.IsChecked = _searchCriteria.ExactMatch;

      // For status check boxes the stored criterion is an object, not a bool: any nonzero Id means
      // that status is included.
      if (_searchCriteria.LineIncludeAll.Id != 0)
      {
        salesOrderLineAllCheckBox.IsChecked = true;
      }
      else
      {
        salesOrderLineAllCheckBox.IsChecked = false;
      }
      if (_searchCriteria.LineIncludeClosed.Id != 0)
      {
        salesOrderLineClosedCheckBox.IsChecked = true;
      }
      else
      {
        salesOrderLineClosedCheckBox.IsChecked = false;
      }
      if (_searchCriteria.LineIncludeHold.Id != 0)
      {
        salesOrderLineHoldCheckBox.IsChecked = true;
      }
      else
      {
        salesOrderLineHoldCheckBox.IsChecked = false;
      }
      if (_searchCriteria.LineIncludeOpen.Id != 0)
      {
        salesOrderLineOpenCheckBox.IsChecked = true;
      }
      else
      {
        salesOrderLineOpenCheckBox.IsChecked = false;
      }
      if (_searchCriteria.LineIncludeProductionHold.Id != 0)
      {
        salesOrderLineProductionHoldCheckBox.IsChecked = true;
      }
      else
      {
        salesOrderLineProductionHoldCheckBox.IsChecked = false;
      }

      // Unlike the individual line types below, the "all line types" flag is stored as a bool and
      // copied directly.
      lineTypeAllCheckBox.IsChecked = _searchCriteria.LineTypeIncludeAll;

      if (_searchCriteria.LineTypeCreditDebitCharge.Id != 0)
      {
        lineTypeCreditDebitCheckBox.IsChecked = true;
      }
      else
      {
        lineTypeCreditDebitCheckBox.IsChecked = false;
      }
      if (_searchCriteria.LineTypeIncludeMiscellaneousCharge.Id != 0)
      {
        lineTypeMiscellaneousChargeCheckBox.IsChecked = true;
      }
      else
      {
        lineTypeMiscellaneousChargeCheckBox.IsChecked = false;
      }
      // This is the second write to lineTypeIncludeRMACheckBox in this method, so the Id of
      // LineTypeIncludeRMA decides what the box finally shows.
      if (_searchCriteria.LineTypeIncludeRMA.Id != 0)
      {
        lineTypeIncludeRMACheckBox.IsChecked = true;
      }
      else
      {
        lineTypeIncludeRMACheckBox.IsChecked = false;
      }
      if (_searchCriteria.LineTypeIncludeStandardItem.Id != 0)
      {
        lineTypeStandardItemCheckBox.IsChecked = true;
      }
      else
      {
        lineTypeStandardItemCheckBox.IsChecked = false;
      }

      if (_searchCriteria.LocationRangeFrom.Id != 0)
      {
        locationRangeFromComboBox.ComboBox.SelectedItem = _searchCriteria.LocationRangeFrom;
      }
      else
      {
        locationRangeFromComboBox.ComboBox.SelectedItem = null;
      }
      if (_searchCriteria.LocationRangeTo.Id != 0)
      {
        locationRangeToComboBox.ComboBox.SelectedItem = _searchCriteria.LocationRangeTo;
      }
      else
      {
        locationRangeToComboBox.ComboBox.SelectedItem = null;
      }

      if (_searchCriteria.LotIncludeAll.Id != 0)
      {
        salesOrderLotAllCheckBox.IsChecked = true;
      }
      else
      {
        salesOrderLotAllCheckBox.IsChecked = false;
      }
      if (_searchCriteria.LotIncludeClosed.Id != 0)
      {
        salesOrderLotClosedHoldCheckBox.IsChecked = true;
      }
      else
      {
        salesOrderLotClosedHoldCheckBox.IsChecked = false;
      }
      if (_searchCriteria.LotIncludeFirm.Id != 0)
      {
        salesOrderLotFirmCheckBox.IsChecked = true;
      }
      else
      {
        salesOrderLotFirmCheckBox.IsChecked = false;
      }
      if (_searchCriteria.LotIncludeForecast.Id != 0)
      {
        salesOrderLotForecastCheckBox.IsChecked = true;
      }
      else
      {
        salesOrderLotForecastCheckBox.IsChecked = false;
      }
      if (_searchCriteria.LotIncludePlanned.Id != 0)
      {
        salesOrderLotPlannedCheckBox.IsChecked = true;
      }
      else
      {
        salesOrderLotPlannedCheckBox.IsChecked = false;
      }
      if (_searchCriteria.OrderIncludeAll.Id != 0)
      {
        salesOrderAllCheckBox.IsChecked = true;
      }
      else
      {
        salesOrderAllCheckBox.IsChecked = false;
      }
      if (_searchCriteria.OrderIncludeClosed.Id != 0)
      {
        salesOrderClosedCheckBox.IsChecked = true;
      }
      else
      {
        salesOrderClosedCheckBox.IsChecked = false;
      }
      if (_searchCriteria.OrderIncludeHold.Id != 0)
      {
        salesOrderHoldCheckBox.IsChecked = true;
      }
      else
      {
        salesOrderHoldCheckBox.IsChecked = false;
      }
      if (_searchCriteria.OrderIncludeOpen.Id != 0)
      {
        salesOrderOpenCheckBox.IsChecked = true;
      }
      else
      {
        salesOrderOpenCheckBox.IsChecked = false;
      }
      if (_searchCriteria.OrderIncludeProductionHold.Id != 0)
      {
        salesOrderProductionHoldCheckBox.IsChecked = true;
      }
      else
      {
        salesOrderProductionHoldCheckBox.IsChecked = false;
      }

      // The release status, PO status, four sort keys, summary mode and view option are all
      // restored from enum and bool fields, with no zero-Id handling.
      orderReleaseStatusComboBox.ComboBox.SelectedValue = _searchCriteria.WorkOrderReleasedOptionsEnum;
      poStatusComboBox.ComboBox.SelectedValue = _searchCriteria.POStatusOptionsEnum;
      sortByComboBox1.ComboBox.SelectedValue = _searchCriteria.SalesOrderSortOptionsEnumOne;
      sortByComboBox2.ComboBox.SelectedValue = _searchCriteria.SalesOrderSortOptionsEnumTwo;
      sortByComboBox3.ComboBox.SelectedValue = _searchCriteria.SalesOrderSortOptionsEnumThree;
      sortByComboBox4.ComboBox.SelectedValue = _searchCriteria.SalesOrderSortOptionsEnumFour;
      summaryByCustomerRadioButton.IsChecked = _searchCriteria.SummaryByCustomer;
      summaryByLotsRadioButton.IsChecked = _searchCriteria.SummaryByLots;
      summaryByPartRadioButton.IsChecked = _searchCriteria.SummaryByPart;
      viewOptionsComboBox.ComboBox.SelectedValue = _searchCriteria.SalesOrderViewOptionsEnum;
      viewOptionsTextBox.Text = _searchCriteria.ViewTypeString;
      // The public flag comes from FilterCriteria, not _searchCriteria; Value reads the nullable
      // flag and requires it to be set.
      publicCheckBox.IsChecked = FilterCriteria.PublicFlag.Value;
      FilterName = _searchCriteria.FilterName;
    }

    /// <summary>
    /// Runs only when an item is selected. When the selection is cleared, for example by
    /// SetFilterForm setting null, SelectedIndex is -1 and the category box keeps its current list
    /// and enabled state.
    /// </summary>
    private void CatalogComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (catalogComboBox.ComboBox.SelectedIndex > -1)
      {
        // The selected item is treated as a Catalog, and its Id is used to filter the categories.
        Catalog c = catalogComboBox.ComboBox.SelectedItem as Catalog;
        catalogCategoriesComboBox.IsEnabled = true;
        LoadCatalogCatagoriesComboBoxes(c.Id);
      }
    }

    /// <summary>
    /// Despite its name, the parameter is compared with each category's CatalogFK, so callers pass
    /// a catalog Id.
    /// </summary>
    private void LoadCatalogCatagoriesComboBoxes(int catalogCategoryID)
    {
      // Clearing ItemsSource before assigning the filtered list detaches the previous catalog's
      // categories first.
      catalogCategoriesComboBox.ComboBox.ItemsSource = null;
      // ToList takes a snapshot of the cached categories that belong to the catalog, so the box
      // does not follow later cache changes until it is reloaded.
      catalogCategoriesComboBox.ComboBox.ItemsSource = CachedData.CatalogCategoryList.Where(c => c.CatalogFK == catalogCategoryID && c.CatalogFK != null).ToList();
      catalogCategoriesComboBox.DisplayMemberPath = "Name";
    }

    /// <summary>
    /// Index 0 is treated as "no date option", which empties the range. Any other option keeps an
    /// existing range, and only seeds a default when no start date is set yet.
    /// </summary>
    private void DateOptionsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (dateOptionsComboBox.ComboBox.SelectedIndex > 0)
      {
        if (dateRangePicker.StartDate == null)
        {
          // The default range runs from today to two months ahead; for example, a start on the
          // 15th gives an end on the 15th two months later.
          dateRangePicker.StartDate = DateTime.Today;
          dateRangePicker.EndDate = DateTime.Today.AddMonths(2);
        }
      }
      else
      {
        dateRangePicker.StartDate = null;
        dateRangePicker.EndDate = null;
      }
    }

    /// <summary>
    /// Stores the chosen division before the list loaders run, so it is in place when each list is
    /// rebuilt.
    /// </summary>
    private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      _division = divisionComboBox.ComboBox.SelectedItem as Division;
      LoadCalendarPeriodComboBox();
      LoadCatalogComboBox();
      LoadCustomerComboboxes();
      LoadFiscalCalendarComboBox();
      LoadLocationSearchComboBoxes();
      // IsProcessing is raised only around the programmatic customer range selections, so handlers
      // that check it return early during these two changes.
      IsProcessing = true;
      // The customer range defaults to the whole list: with ten customers, "from" is index 0 and
      // "to" is index 9. An empty list gives Count - 1 = -1, which clears the "to" selection.
      customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
      customerRangeToComboBox.ComboBox.SelectedIndex = customerRangeToComboBox.ComboBox.Items.Count - 1;
      IsProcessing = false;
    }

    private void ViewOptionsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Index 0 hides the text box; any other view option shows it. Hidden keeps its layout space,
      // so the surrounding controls do not shift.
      if (viewOptionsComboBox.ComboBox.SelectedIndex > 0)
      {
        viewOptionsTextBox.Visibility = Visibility.Visible;
      }
      else
      {
        viewOptionsTextBox.Visibility = Visibility.Hidden;
      }
    }

    /// <summary>
    /// Checking "All" orders clears every individual order status. Setting those boxes to false
    /// does not raise Checked, so OrderCheckBox_Checked does not turn "All" back off.
    /// </summary>
    private void SalesOrderAllCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      if (IsProcessing) { return; }
      if (salesOrderAllCheckBox.IsChecked.Value)
      {
        salesOrderAllCheckBox.IsChecked = true;
        salesOrderClosedCheckBox.IsChecked = false;
        salesOrderHoldCheckBox.IsChecked = false;
        salesOrderOpenCheckBox.IsChecked = false;
        salesOrderProductionHoldCheckBox.IsChecked = false;
      }
    }

    /// <summary>
    /// Same rule as for orders, applied to the line status boxes.
    /// </summary>
    private void SalesOrderLineAllCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      if (IsProcessing) { return; }
      if (salesOrderLineAllCheckBox.IsChecked.Value)
      {
        salesOrderLineAllCheckBox.IsChecked = true;
        salesOrderLineClosedCheckBox.IsChecked = false;
        salesOrderLineHoldCheckBox.IsChecked = false;
        salesOrderLineOpenCheckBox.IsChecked = false;
        salesOrderLineProductionHoldCheckBox.IsChecked = false;
      }
    }

    /// <summary>
    /// Same rule applied to the lot status boxes. The lot "closed" status uses
    /// salesOrderLotClosedHoldCheckBox.
    /// </summary>
    private void SalesOrderLotAllCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      if (IsProcessing) { return; }
      if (salesOrderLotAllCheckBox.IsChecked.Value)
      {
        salesOrderLotAllCheckBox.IsChecked = true;
        salesOrderLotClosedHoldCheckBox.IsChecked = false;
        salesOrderLotFirmCheckBox.IsChecked = false;
        salesOrderLotForecastCheckBox.IsChecked = false;
        salesOrderLotPlannedCheckBox.IsChecked = false;
      }
    }

    /// <summary>
    /// Counterpart of SalesOrderAllCheckBox_Checked: any checked individual order status clears
    /// "All". Together the two handlers keep "All" and the individual statuses from being checked
    /// at the same time.
    /// </summary>
    private void OrderCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      if (IsProcessing) { return; }
      if ((salesOrderClosedCheckBox.IsChecked.Value) || 
          (salesOrderHoldCheckBox.IsChecked.Value) || 
          (salesOrderOpenCheckBox.IsChecked.Value) || 
          (salesOrderProductionHoldCheckBox.IsChecked.Value))
      {
        salesOrderAllCheckBox.IsChecked = false;
      }
    }

    /// <summary>
    /// Same rule for line statuses: any individual line status being checked clears the line "All"
    /// box.
    /// </summary>
    private void LineCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      if (IsProcessing) { return; }
      if ((salesOrderLineClosedCheckBox.IsChecked.Value) || 
          (salesOrderLineHoldCheckBox.IsChecked.Value) || 
          (salesOrderLineOpenCheckBox.IsChecked.Value) || 
          (salesOrderLineProductionHoldCheckBox.IsChecked.Value))
      {
        salesOrderLineAllCheckBox.IsChecked = false;
      }
    }

    /// <summary>
    /// Same rule for lot statuses, using the four individual lot boxes.
    /// </summary>
    private void LotCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      if (IsProcessing) { return; }
      if ((salesOrderLotClosedHoldCheckBox.IsChecked.Value) || 
          (salesOrderLotFirmCheckBox.IsChecked.Value) || 
          (salesOrderLotForecastCheckBox.IsChecked.Value) || 
          (salesOrderLotPlannedCheckBox.IsChecked.Value))
      {
        salesOrderLotAllCheckBox.IsChecked = false;
      }
    }

    /// <summary>
    /// Checking "all line types" clears the four individual line-type boxes. IsChecked.Value
    /// requires the box not to be in the indeterminate state.
    /// </summary>
    private void LineTypeAllCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      if (IsProcessing) { return; }
      if (lineTypeAllCheckBox.IsChecked.Value)
      {
        lineTypeCreditDebitCheckBox.IsChecked = false;
        lineTypeIncludeRMACheckBox.IsChecked = false;
        lineTypeMiscellaneousChargeCheckBox.IsChecked = false;
        lineTypeStandardItemCheckBox.IsChecked = false;
      }
    }

  }
}
