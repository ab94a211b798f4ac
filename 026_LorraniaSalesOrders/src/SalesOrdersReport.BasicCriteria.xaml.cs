/*
 * Copies the basic criteria controls of the sales orders report window into the shared
 * _searchCriteria object. SetBasic reads combo boxes, the date range picker, the expediter
 * up-down, check boxes and radio buttons, and writes the matching criteria properties. Status and
 * line-type check boxes are turned into records from cached lookup lists by matching fixed codes.
 * Any property that is set only when a control has a selection or is checked keeps the value
 * _searchCriteria already held. The summary radio buttons then decide which backlog, booked and
 * calendar values are copied and which are forced to false.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Services.Cache;

namespace Lorrania.SalesOrders
{
  public partial class SalesOrdersReport : LorraniaQueryWindowUserControl
  {
    /// <summary>
    /// Fills _searchCriteria from the current control state. It only assigns and never resets, so
    /// unchecked or unselected controls leave earlier values in place.
    /// </summary>
    private void SetBasic()
    {
      if (catalogComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.Catalog = catalogComboBox.ComboBox.SelectedItem as Catalog;

        // A category is read only when a catalog is selected, so a category chosen without a
        // catalog is ignored.
        if (catalogCategoriesComboBox.ComboBox.SelectedIndex > -1)
        {
          _searchCriteria.CatalogCategory = catalogCategoriesComboBox.ComboBox.SelectedItem as CatalogCategory;
        }
      }

      if (customerGroupComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.CustomerGroup = customerGroupComboBox.ComboBox.SelectedItem as CustomerGroup;
      }
      
      // The unboxing cast needs SelectedValue to hold this enum type, so the date options combo
      // box must have a selection before this runs.
      _searchCriteria.SalesOrderDateRangeOptionsEnum = (SalesOrderDictionary.SalesOrderDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;
      // Only StartDate is tested, so EndDate must also be set whenever StartDate is.
      if (dateRangePicker.StartDate != null)
      {
        _searchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
        // Adding one day moves the upper bound to midnight after the chosen end day, so times
        // within that day stay below it. For example, an end date of 10 March gives 11 March
        // 00:00.
        _searchCriteria.DateRangeTo = dateRangePicker.EndDate.Value.AddDays(1);
      }

      // The explicit cast needs the up-down to hold a value.
      _searchCriteria.Expediter = (int)expediterIntegerUpDown.Value;

      // IsChecked is a nullable bool, so .Value requires each check box read this way to be
      // checked or unchecked, not indeterminate. This box also sets LineTypeIncludeRMA further
      // down.
      _searchCriteria.IncludeRMAs = lineTypeIncludeRMACheckBox.IsChecked.Value;

      // Line Detail Criteria
      if (salesOrderLineAllCheckBox.IsChecked.Value)
      {
        // Each checked box stores the cached status whose Code matches. FirstOrDefault gives null
        // if the cache has no such code. Line statuses use SalesOrderStatusList with "006" for
        // All, while the order block below uses "001" for All from the same list.
        _searchCriteria.LineIncludeAll = Lorrania.Services.Cache.CachedData.SalesOrderStatusList.Where(s => s.Code == "006").FirstOrDefault();
      }
      if (salesOrderLineClosedCheckBox.IsChecked.Value)
      {
        _searchCriteria.LineIncludeClosed = Lorrania.Services.Cache.CachedData.SalesOrderStatusList.Where(s => s.Code == "005").FirstOrDefault();
      }
      if (salesOrderLineHoldCheckBox.IsChecked.Value)
      {
        _searchCriteria.LineIncludeHold = Lorrania.Services.Cache.CachedData.SalesOrderStatusList.Where(s => s.Code == "003").FirstOrDefault();
      }
      if (salesOrderLineOpenCheckBox.IsChecked.Value)
      {
        _searchCriteria.LineIncludeOpen = Lorrania.Services.Cache.CachedData.SalesOrderStatusList.Where(s => s.Code == "002").FirstOrDefault();
      }
      if (salesOrderLineProductionHoldCheckBox.IsChecked.Value)
      {
        _searchCriteria.LineIncludeProductionHold = Lorrania.Services.Cache.CachedData.SalesOrderStatusList.Where(s => s.Code == "004").FirstOrDefault();
      }


      // Lot Detail Criteria
      if (salesOrderLotAllCheckBox.IsChecked.Value)
      {
        // Lot statuses come from SalesOrderLineLotStatusList, which is a separate code set, so
        // equal codes here do not mean the same status as in the line and order blocks.
        _searchCriteria.LotIncludeAll = Lorrania.Services.Cache.CachedData.SalesOrderLineLotStatusList.Where(s => s.Code == "005").FirstOrDefault();
      }
      if (salesOrderLotClosedHoldCheckBox.IsChecked.Value)
      {
        _searchCriteria.LotIncludeClosed = Lorrania.Services.Cache.CachedData.SalesOrderLineLotStatusList.Where(s => s.Code == "004").FirstOrDefault();
      }
      if (salesOrderLotFirmCheckBox.IsChecked.Value)
      {
        _searchCriteria.LotIncludeFirm = Lorrania.Services.Cache.CachedData.SalesOrderLineLotStatusList.Where(s => s.Code == "003").FirstOrDefault();
      }
      if (salesOrderLotForecastCheckBox.IsChecked.Value)
      {
        _searchCriteria.LotIncludeForecast = Lorrania.Services.Cache.CachedData.SalesOrderLineLotStatusList.Where(s => s.Code == "001").FirstOrDefault();
      }
      if (salesOrderLotPlannedCheckBox.IsChecked.Value)
      {
        _searchCriteria.LotIncludePlanned = Lorrania.Services.Cache.CachedData.SalesOrderLineLotStatusList.Where(s => s.Code == "002").FirstOrDefault();
      }


      //Sales Order Criteria
      if (salesOrderAllCheckBox.IsChecked.Value)
      {
        // Order criteria share the codes "002" to "005" with the line criteria above and differ
        // only in the All code.
        _searchCriteria.OrderIncludeAll = Lorrania.Services.Cache.CachedData.SalesOrderStatusList.Where(s => s.Code == "001").FirstOrDefault();
      }
      if (salesOrderClosedCheckBox.IsChecked.Value)
      {
        _searchCriteria.OrderIncludeClosed = Lorrania.Services.Cache.CachedData.SalesOrderStatusList.Where(s => s.Code == "005").FirstOrDefault();
      }
      if (salesOrderHoldCheckBox.IsChecked.Value)
      {
        _searchCriteria.OrderIncludeHold = Lorrania.Services.Cache.CachedData.SalesOrderStatusList.Where(s => s.Code == "003").FirstOrDefault();
      }
      if (salesOrderOpenCheckBox.IsChecked.Value)
      {
        _searchCriteria.OrderIncludeOpen = Lorrania.Services.Cache.CachedData.SalesOrderStatusList.Where(s => s.Code == "002").FirstOrDefault();
      }
      if (salesOrderProductionHoldCheckBox.IsChecked.Value)
      {
        _searchCriteria.OrderIncludeProductionHold = Lorrania.Services.Cache.CachedData.SalesOrderStatusList.Where(s => s.Code == "004").FirstOrDefault();
      }
      

      //Line Type Items
      _searchCriteria.LineTypeIncludeAll = lineTypeAllCheckBox.IsChecked.Value;

      if (lineTypeCreditDebitCheckBox.IsChecked.Value)
      {
        _searchCriteria.LineTypeCreditDebitCharge = Lorrania.Services.Cache.CachedData.SalesOrderLineItemTypeList.Where(s => s.Code == "004").FirstOrDefault();
      }
      if (lineTypeMiscellaneousChargeCheckBox.IsChecked.Value)
      {
        _searchCriteria.LineTypeIncludeMiscellaneousCharge = Lorrania.Services.Cache.CachedData.SalesOrderLineItemTypeList.Where(s => s.Code == "003").FirstOrDefault(); 
      }
      if (lineTypeIncludeRMACheckBox.IsChecked.Value)
      {
        _searchCriteria.LineTypeIncludeRMA = Lorrania.Services.Cache.CachedData.SalesOrderLineItemTypeList.Where(s => s.Code == "002").FirstOrDefault(); 
      }
      if (lineTypeStandardItemCheckBox.IsChecked.Value)
      {
        _searchCriteria.LineTypeIncludeStandardItem = Lorrania.Services.Cache.CachedData.SalesOrderLineItemTypeList.Where(s => s.Code == "001").FirstOrDefault(); 
      }


      //Miscellaneous Options
      _searchCriteria.SearchByCustomerGroup = customerGroupRadioButton.IsChecked.Value;
      _searchCriteria.SearchByCustomerRange = customerRangeRadioButton.IsChecked.Value;

      // These raw copies are overwritten by the summary blocks below whenever one of those radio
      // buttons is checked.
      _searchCriteria.SummaryByCustomer = summaryByCustomerRadioButton.IsChecked.Value;
      _searchCriteria.SummaryByLots = summaryByLotsRadioButton.IsChecked.Value;
      _searchCriteria.SummaryByPart = summaryByPartRadioButton.IsChecked.Value;
      // The view type is taken as free text with no checking.
      _searchCriteria.ViewTypeString = viewOptionsTextBox.Text;

      // The lots summary forces backlog, booked and all calendar options to false. CalendarPeriod
      // and FiscalCalendar are not cleared and may keep earlier values.
      if (summaryByLotsRadioButton.IsChecked == true)
      {
        _searchCriteria.SummaryByCustomer = false;
        _searchCriteria.SummaryByLots = true;
        _searchCriteria.SummaryByPart = false;

        _searchCriteria.BackLogged = false;
        _searchCriteria.Booked = false;

        _searchCriteria.CalendarOptionsFiscal = false;
        _searchCriteria.CalendarOptionsNone = false;
        _searchCriteria.CalendarOptionsPeriod = false;
      }

      // The customer summary copies backlog, booked and the calendar options from their controls.
      if (summaryByCustomerRadioButton.IsChecked == true)
      {
        _searchCriteria.SummaryByCustomer = true;
        _searchCriteria.SummaryByLots = false;
        _searchCriteria.SummaryByPart = false;

        _searchCriteria.BackLogged = backLoggedCheckBox.IsChecked.Value;
        _searchCriteria.Booked = bookedCheckBox.IsChecked.Value;

        _searchCriteria.CalendarOptionsFiscal = calendarOptionsFiscalRadioButton.IsChecked.Value;
        _searchCriteria.CalendarOptionsNone = calendarOptionsNoneRadioButton.IsChecked.Value;
        _searchCriteria.CalendarOptionsPeriod = calendarOptionsPeriodRadioButton.IsChecked.Value;

        // The period and fiscal calendar are copied only when selected. Otherwise the previous
        // values remain.
        if (calendarPeriodComboBox.ComboBox.SelectedItem != null)
        {
          _searchCriteria.CalendarPeriod = calendarPeriodComboBox.ComboBox.SelectedItem as CalendarPeriod;
        }

        if (fiscalCalendarComboBox.ComboBox.SelectedItem != null)
        {
          _searchCriteria.FiscalCalendar = fiscalCalendarComboBox.ComboBox.SelectedItem as FiscalCalendar;
        }
         
      }
 
      // The part summary matches the customer summary except that Booked is forced to false. If
      // several summary radio buttons were checked, this block runs last and its values win.
      if (summaryByPartRadioButton.IsChecked == true)
      {
        _searchCriteria.SummaryByCustomer = false;
        _searchCriteria.SummaryByLots = false;
        _searchCriteria.SummaryByPart = true;

        _searchCriteria.BackLogged = backLoggedCheckBox.IsChecked.Value;
        _searchCriteria.Booked = false;

        _searchCriteria.CalendarOptionsFiscal = calendarOptionsFiscalRadioButton.IsChecked.Value;
        _searchCriteria.CalendarOptionsNone = calendarOptionsNoneRadioButton.IsChecked.Value;
        _searchCriteria.CalendarOptionsPeriod = calendarOptionsPeriodRadioButton.IsChecked.Value;

        if (calendarPeriodComboBox.ComboBox.SelectedItem != null)
        {
          _searchCriteria.CalendarPeriod = calendarPeriodComboBox.ComboBox.SelectedItem as CalendarPeriod;
        }

        if (fiscalCalendarComboBox.ComboBox.SelectedItem != null)
        {
          _searchCriteria.FiscalCalendar = fiscalCalendarComboBox.ComboBox.SelectedItem as FiscalCalendar;
        }
      }
    }
  }
}
