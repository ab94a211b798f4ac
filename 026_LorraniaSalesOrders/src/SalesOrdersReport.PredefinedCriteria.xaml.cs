/*
 * Rebuilds sales order search settings from a saved report filter when the user picks one from a
 * combo box, then redraws the filter form from them. The saved filter keeps most settings as
 * numbered text fields (Criteria01 to Criteria57). Each field is converted to the type its slot
 * needs: boolean, integer, date, enum value, or an entity found by Id in the client's cached
 * lists. The first conversion that throws stops the remaining assignments and skips the form
 * refresh, and an error dialog is shown instead. The handler replaces both the base FilterCriteria
 * and _searchCriteria, which the rest of the class reads.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Client;
using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Controls;
using Lorrania.Services.Cache;

namespace Lorrania.SalesOrders
{
    /// <summary>
    /// Interaction logic for SalesOrdersReport.xaml
    /// </summary>
    public partial class SalesOrdersReport : LorraniaQueryWindowUserControl
    {
        /// <summary>
        /// Handles the combo box's SelectionChanged and reads the control from e.OriginalSource
        /// rather than from sender.
        /// </summary>
        private void PredefinedCriterialComboBox_SelectionChanged(object sender,SelectionChangedEventArgs e)
        {
            // SelectionChanged is a routed event, so OriginalSource is the control that raised it.
            // The direct cast sits outside the try block, so if it fails the error is not reported
            // through the dialog below.
            LorraniaComboBox lorraniaComboBox = (LorraniaComboBox)e.OriginalSource;
            // A cleared selection (null) does nothing, so the previous criteria and form state
            // stay as they were.
            if (lorraniaComboBox.SelectedItem != null)
            {
                // The `as` cast gives null for an item that is not a ReportFilterCriteria. In that
                // case the first read of FilterCriteria inside the try throws
                // NullReferenceException, which ends in the error dialog.
                base.FilterCriteria = lorraniaComboBox.SelectedItem as ReportFilterCriteria;  
                // A new criteria object is assigned before the try. If a later step fails,
                // _searchCriteria holds a partly filled object rather than the earlier one.
                _searchCriteria = new SalesOrderReportSearchCriteria();
                // ResetAll sets the starting state. Lookup slots whose saved Id is zero or
                // negative are never assigned below, so they keep whatever ResetAll gave them.
                _searchCriteria.ResetAll();
                // Every conversion below can throw on badly formed saved text. All of them share
                // this one try, so a single bad field discards the whole filter.
                try
                {
                  
                    //Setup FilterCriteria
                    _searchCriteria.ReportFilterCriteriaPK = this.FilterCriteria.ReportFilterCriteriaPK;
                    _searchCriteria.FilterName = this.FilterCriteria.ReportFilterName;
                    // These four values come from typed properties of the saved filter and are
                    // cast directly, not parsed from text.
                    _searchCriteria.DivisionPK = (int)this.FilterCriteria.DivisionFK;
                    _searchCriteria.ReportTypePK = (int)this.FilterCriteria.ReportTypeFK;
                    _searchCriteria.PublicSearch = (bool)this.FilterCriteria.PublicFlag;
                    _searchCriteria.UserPK = (int)this.FilterCriteria.UserFK;
                    // For string input, Convert.ToBoolean accepts "True" or "False" in any letter
                    // case, returns false for null, and throws FormatException for any other text.
                    _searchCriteria.BackLogged = Convert.ToBoolean(this.FilterCriteria.Criteria01);
                    _searchCriteria.Booked = Convert.ToBoolean(this.FilterCriteria.Criteria02);
                    _searchCriteria.CalendarOptionsFiscal = Convert.ToBoolean(this.FilterCriteria.Criteria03);
                    _searchCriteria.CalendarOptionsNone = Convert.ToBoolean(this.FilterCriteria.Criteria04);
                    _searchCriteria.CalendarOptionsPeriod = Convert.ToBoolean(this.FilterCriteria.Criteria05);
                    // Lookup pattern repeated below: Convert.ToInt32 returns 0 for null, so an
                    // empty field skips the lookup, and non-numeric text throws. For "12", the
                    // first cached calendar period with Id 12 is taken. If no cached item matches,
                    // FirstOrDefault gives null. The Id text is parsed again inside the lambda for
                    // each element checked.
                    if (Convert.ToInt32(this.FilterCriteria.Criteria06) > 0) _searchCriteria.CalendarPeriod = CachedData.CalendarPeriodList.Where(c => c.Id == Convert.ToInt32(this.FilterCriteria.Criteria06)).FirstOrDefault();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria07) > 0) _searchCriteria.Catalog = CachedData.CatalogList.Where(c => c.Id == Convert.ToInt32(this.FilterCriteria.Criteria07)).FirstOrDefault<Catalog>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria08) > 0) _searchCriteria.CatalogCategory = CachedData.CatalogCategoryList.Where(c => c.Id == Convert.ToInt32(this.FilterCriteria.Criteria08)).FirstOrDefault<CatalogCategory>();
                    // The From and To bounds are looked up separately in the same cached list.
                    // Their order relative to each other is not checked here.
                    if (Convert.ToInt32(this.FilterCriteria.Criteria09) > 0) _searchCriteria.ItemClassRangeFrom = CachedData.ItemClassList.Where(i => i.Id == Convert.ToInt32(this.FilterCriteria.Criteria09)).FirstOrDefault<ItemClass>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria10) > 0) _searchCriteria.ItemClassRangeTo = CachedData.ItemClassList.Where(i => i.Id == Convert.ToInt32(this.FilterCriteria.Criteria10)).FirstOrDefault<ItemClass>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria11) > 0) _searchCriteria.CustomerGroup = CachedData.CustomerGroupList.Where(c => c.Id == Convert.ToInt32(this.FilterCriteria.Criteria11)).FirstOrDefault<CustomerGroup>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria12) > 0) _searchCriteria.CustomerRangeFrom = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(this.FilterCriteria.Criteria12)).FirstOrDefault<Party>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria13) > 0) _searchCriteria.CustomerRangeTo = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(this.FilterCriteria.Criteria13)).FirstOrDefault<Party>();
                    // Enum.Parse accepts a member name (case-sensitive) or a numeric string. Null
                    // throws ArgumentNullException and an unknown name throws ArgumentException. A
                    // numeric string parses even if no member has that value.
                    _searchCriteria.SalesOrderDateRangeOptionsEnum = (BusinessObjects.Enums.SalesOrderDictionary.SalesOrderDateRangeOptionsEnum)Enum.Parse(typeof(BusinessObjects.Enums.SalesOrderDictionary.SalesOrderDateRangeOptionsEnum), this.FilterCriteria.Criteria14);
                    // Convert.ToDateTime parses with the current culture and returns
                    // DateTime.MinValue for null. Text saved under a different date format may
                    // parse to another date or throw.
                    _searchCriteria.DateRangeFrom = Convert.ToDateTime(this.FilterCriteria.Criteria15);
                    _searchCriteria.DateRangeTo = Convert.ToDateTime(this.FilterCriteria.Criteria16);
                    if (Convert.ToInt32(this.FilterCriteria.Criteria17) > 0) _searchCriteria.Division = CachedData.DivisionList.Where(d => d.Id == Convert.ToInt32(this.FilterCriteria.Criteria17)).FirstOrDefault<Division>();
                    // The expediter is kept as a raw integer with no cache lookup, so 0 or
                    // negative values are stored as they are.
                    _searchCriteria.Expediter = Convert.ToInt32(this.FilterCriteria.Criteria18);
                    if (Convert.ToInt32(this.FilterCriteria.Criteria19) > 0) _searchCriteria.FiscalCalendar = CachedData.FiscalCalendarList.Where(f => f.Id == Convert.ToInt32(this.FilterCriteria.Criteria19)).FirstOrDefault<FiscalCalendar>();
                    // The item range bounds are copied as text, unchanged and unvalidated.
                    _searchCriteria.ItemRangeFrom = this.FilterCriteria.Criteria20;
                    _searchCriteria.ItemRangeTo = this.FilterCriteria.Criteria21;
                    _searchCriteria.ExactMatch = Convert.ToBoolean(this.FilterCriteria.Criteria22);
                    // Each line-status include slot holds the matching SalesOrderStatus entity,
                    // not a flag. A slot with no saved Id keeps its reset value.
                    if (Convert.ToInt32(this.FilterCriteria.Criteria23) > 0) _searchCriteria.LineIncludeAll = CachedData.SalesOrderStatusList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria23)).FirstOrDefault<SalesOrderStatus>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria24) > 0) _searchCriteria.LineIncludeClosed = CachedData.SalesOrderStatusList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria24)).FirstOrDefault<SalesOrderStatus>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria25) > 0) _searchCriteria.LineIncludeHold = CachedData.SalesOrderStatusList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria25)).FirstOrDefault<SalesOrderStatus>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria26) > 0) _searchCriteria.LineIncludeOpen = CachedData.SalesOrderStatusList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria26)).FirstOrDefault<SalesOrderStatus>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria27) > 0) _searchCriteria.LineIncludeProductionHold = CachedData.SalesOrderStatusList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria27)).FirstOrDefault<SalesOrderStatus>();
                    // The "all" option for line types is a boolean, while the four line-type slots
                    // after it hold SalesOrderLineItemType entities.
                    _searchCriteria.LineTypeIncludeAll = Convert.ToBoolean(this.FilterCriteria.Criteria28);
                    if (Convert.ToInt32(this.FilterCriteria.Criteria29) > 0) _searchCriteria.LineTypeCreditDebitCharge = CachedData.SalesOrderLineItemTypeList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria29)).FirstOrDefault<SalesOrderLineItemType>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria30) > 0) _searchCriteria.LineTypeIncludeMiscellaneousCharge = CachedData.SalesOrderLineItemTypeList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria30)).FirstOrDefault<SalesOrderLineItemType>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria31) > 0) _searchCriteria.LineTypeIncludeRMA = CachedData.SalesOrderLineItemTypeList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria31)).FirstOrDefault<SalesOrderLineItemType>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria32) > 0) _searchCriteria.LineTypeIncludeStandardItem = CachedData.SalesOrderLineItemTypeList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria32)).FirstOrDefault<SalesOrderLineItemType>();
                    // Location bounds use the same lookup pattern, with no check that From comes
                    // before To.
                    if (Convert.ToInt32(this.FilterCriteria.Criteria33) > 0) _searchCriteria.LocationRangeFrom = CachedData.LocationList.Where(l => l.Id == Convert.ToInt32(this.FilterCriteria.Criteria33)).FirstOrDefault<Location>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria34) > 0) _searchCriteria.LocationRangeTo = CachedData.LocationList.Where(l => l.Id == Convert.ToInt32(this.FilterCriteria.Criteria34)).FirstOrDefault<Location>();
                    // The lot include slots resolve against the lot status list, not the order
                    // status list used for line and order slots.
                    if (Convert.ToInt32(this.FilterCriteria.Criteria35) > 0) _searchCriteria.LotIncludeAll = CachedData.SalesOrderLineLotStatusList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria35)).FirstOrDefault<SalesOrderLineLotStatus>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria36) > 0) _searchCriteria.LotIncludeClosed = CachedData.SalesOrderLineLotStatusList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria36)).FirstOrDefault<SalesOrderLineLotStatus>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria37) > 0) _searchCriteria.LotIncludeFirm = CachedData.SalesOrderLineLotStatusList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria37)).FirstOrDefault<SalesOrderLineLotStatus>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria38) > 0) _searchCriteria.LotIncludeForecast = CachedData.SalesOrderLineLotStatusList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria38)).FirstOrDefault<SalesOrderLineLotStatus>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria39) > 0) _searchCriteria.LotIncludePlanned = CachedData.SalesOrderLineLotStatusList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria39)).FirstOrDefault<SalesOrderLineLotStatus>();
                    // The order-level include slots use the same SalesOrderStatus list as the
                    // line-level slots above, but read from their own criteria fields.
                    if (Convert.ToInt32(this.FilterCriteria.Criteria40) > 0) _searchCriteria.OrderIncludeAll = CachedData.SalesOrderStatusList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria40)).FirstOrDefault<SalesOrderStatus>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria41) > 0) _searchCriteria.OrderIncludeClosed = CachedData.SalesOrderStatusList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria41)).FirstOrDefault<SalesOrderStatus>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria42) > 0) _searchCriteria.OrderIncludeHold = CachedData.SalesOrderStatusList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria42)).FirstOrDefault<SalesOrderStatus>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria43) > 0) _searchCriteria.OrderIncludeOpen = CachedData.SalesOrderStatusList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria43)).FirstOrDefault<SalesOrderStatus>();
                    if (Convert.ToInt32(this.FilterCriteria.Criteria44) > 0) _searchCriteria.OrderIncludeProductionHold = CachedData.SalesOrderStatusList.Where(s => s.Id == Convert.ToInt32(this.FilterCriteria.Criteria44)).FirstOrDefault<SalesOrderStatus>();
                    // Unlike the lookups, enum fields are parsed unconditionally. An empty or
                    // missing value throws and stops the load.
                    _searchCriteria.WorkOrderReleasedOptionsEnum = (BusinessObjects.Enums.SalesOrderDictionary.WorkOrderReleasedOptionsEnum)Enum.Parse(typeof(BusinessObjects.Enums.SalesOrderDictionary.WorkOrderReleasedOptionsEnum),this.FilterCriteria.Criteria45);
                    _searchCriteria.POStatusOptionsEnum = (BusinessObjects.Enums.SalesOrderDictionary.POStatusOptionsEnum)Enum.Parse(typeof(BusinessObjects.Enums.SalesOrderDictionary.POStatusOptionsEnum), this.FilterCriteria.Criteria46);
                    // These two booleans appear to choose between searching by the customer group
                    // or by the customer range resolved earlier; both are restored as saved.
                    _searchCriteria.SearchByCustomerGroup = Convert.ToBoolean(this.FilterCriteria.Criteria47);
                    _searchCriteria.SearchByCustomerRange = Convert.ToBoolean(this.FilterCriteria.Criteria48);
                    // The four sort levels all parse into the same enum type. Each needs valid
                    // saved text, so a filter saved with fewer sort fields fails here.
                    _searchCriteria.SalesOrderSortOptionsEnumOne = (BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum)Enum.Parse(typeof(BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum), this.FilterCriteria.Criteria49);
                    _searchCriteria.SalesOrderSortOptionsEnumTwo = (BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum)Enum.Parse(typeof(BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum), this.FilterCriteria.Criteria50);
                    _searchCriteria.SalesOrderSortOptionsEnumThree = (BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum)Enum.Parse(typeof(BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum), this.FilterCriteria.Criteria51);
                    _searchCriteria.SalesOrderSortOptionsEnumFour = (BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum)Enum.Parse(typeof(BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum), this.FilterCriteria.Criteria52);
                    // The three summary options are independent booleans, so any combination of
                    // them can be restored.
                    _searchCriteria.SummaryByCustomer = Convert.ToBoolean(this.FilterCriteria.Criteria53);
                    _searchCriteria.SummaryByLots = Convert.ToBoolean(this.FilterCriteria.Criteria54);
                    _searchCriteria.SummaryByPart = Convert.ToBoolean(this.FilterCriteria.Criteria55);
                    // The view option is parsed as an enum, while the view type just below is
                    // copied as raw text.
                    _searchCriteria.SalesOrderViewOptionsEnum = (BusinessObjects.Enums.SalesOrderDictionary.SalesOrderViewOptionsEnum)Enum.Parse(typeof(BusinessObjects.Enums.SalesOrderDictionary.SalesOrderViewOptionsEnum), this.FilterCriteria.Criteria56);
                    _searchCriteria.ViewTypeString = this.FilterCriteria.Criteria57;
                    // The form is refreshed only after every assignment has succeeded, so it never
                    // shows a partly converted filter. After a failure it keeps showing the
                    // previous values.
                    SetFilterForm();
                }
                catch (Exception ex)
                {
                    // The full exception text, including its stack trace, is passed with the
                    // "Common" resource key to build the dialog message.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToOpenReportFilterCriteriaErrorDialogMessage", ex.ToString()));
                }
            }
        }
    }
}
