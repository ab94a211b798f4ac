/*
 * Holds the filter, range, sort and summary settings of a sales order report search as plain
 * settable properties, with ResetAll as its only behavior. A new instance starts with CLR
 * defaults: null objects, zero keys, false flags and DateTime.MinValue dates. ResetAll replaces
 * every property with a fixed baseline: keys become -1, object criteria become fresh default
 * instances, enums take BackLog, All, ConsiderAll or None, and the date range is widened. That
 * lets one instance be reused between searches.
 */
using System;

namespace Lorrania.Persistence.QueryParameters
{
    using System.Data.SqlTypes;
    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.Enums;

    public class SalesOrderReportSearchCriteria
    {
        /// <summary>
        /// Key fields for the saved filter, division, report type and user. ResetAll sets them to
        /// -1, so a reset instance is told apart from a new one, which holds 0.
        /// </summary>
        public int ReportFilterCriteriaPK { get; set; }
        public string FilterName { get; set; }
        public int DivisionPK { get; set; }
        public int ReportTypePK { get; set; }
        public bool PublicSearch { get; set; }
        public int UserPK { get; set; }

        /// <summary>
        /// Object-valued criteria are null on a new instance. After ResetAll they are
        /// default-constructed objects, so code running after a reset can read their members
        /// without null checks.
        /// </summary>
        public CalendarPeriod CalendarPeriod { get; set; }
        public Catalog Catalog { get; set; }
        public CatalogCategory CatalogCategory { get; set; }
        public CustomerGroup CustomerGroup { get; set; }
        public Division Division { get; set; }
        public FiscalCalendar FiscalCalendar { get; set; }
        public Item Item { get; set; }
        /// <summary>
        /// Paired From/To properties bound ranges of item class, location and customer. ResetAll
        /// gives each end its own object, so changing the From object never alters the To object.
        /// </summary>
        public ItemClass ItemClassRangeFrom { get; set; }
        public ItemClass ItemClassRangeTo { get; set; }
        public Location LocationRangeFrom { get; set; }
        public Location LocationRangeTo { get; set; }
        public Party CustomerRangeFrom { get; set; }
        public Party CustomerRangeTo { get; set; }
        public Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderViewOptionsEnum SalesOrderViewOptionsEnum { get; set; }
        public Lorrania.BusinessObjects.Enums.SalesOrderDictionary.POStatusOptionsEnum POStatusOptionsEnum { get; set; }
        public Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderDateRangeOptionsEnum SalesOrderDateRangeOptionsEnum { get; set; }
        public Lorrania.BusinessObjects.Enums.SalesOrderDictionary.WorkOrderReleasedOptionsEnum WorkOrderReleasedOptionsEnum { get; set; }
        /// <summary>
        /// Four independent sort slots share one enum type; ResetAll sets all four to None.
        /// </summary>
        public Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum SalesOrderSortOptionsEnumOne { get; set; }
        public Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum SalesOrderSortOptionsEnumTwo { get; set; }
        public Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum SalesOrderSortOptionsEnumThree { get; set; }
        public Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum SalesOrderSortOptionsEnumFour { get; set; }
        /// <summary>
        /// Each Include and LineType property holds an object rather than a flag. ResetAll replaces
        /// every one with a new default instance, so none keep values from an earlier search.
        /// </summary>
        public SalesOrderStatus LineIncludeAll { get; set; }
        public SalesOrderStatus LineIncludeClosed { get; set; }
        public SalesOrderStatus LineIncludeHold { get; set; }
        public SalesOrderStatus LineIncludeProductionHold { get; set; }
        public SalesOrderStatus LineIncludeOpen { get; set; }
        public SalesOrderStatus OrderIncludeAll { get; set; }
        public SalesOrderStatus OrderIncludeClosed { get; set; }
        public SalesOrderStatus OrderIncludeHold { get; set; }
        public SalesOrderStatus OrderIncludeProductionHold { get; set; }
        public SalesOrderStatus OrderIncludeOpen { get; set; }
        public SalesOrderLineItemType LineTypeCreditDebitCharge { get; set; }
        public SalesOrderLineItemType LineTypeIncludeMiscellaneousCharge { get; set; }
        public SalesOrderLineItemType LineTypeIncludeRMA { get; set; }
        public SalesOrderLineItemType LineTypeIncludeStandardItem { get; set; }
        public SalesOrderLineLotStatus LotIncludeAll { get; set; }
        public SalesOrderLineLotStatus LotIncludeClosed { get; set; }
        public SalesOrderLineLotStatus LotIncludeFirm { get; set; }
        public SalesOrderLineLotStatus LotIncludeForecast { get; set; }
        public SalesOrderLineLotStatus LotIncludePlanned { get; set; }

        /// <summary>
        /// Both bounds hold DateTime.MinValue on a new instance until ResetAll widens them.
        /// </summary>
        public DateTime DateRangeFrom { get; set; }
        public DateTime DateRangeTo { get; set; }
        /// <summary>
        /// ResetAll sets both item bounds to empty strings, not null.
        /// </summary>
        public string ItemRangeFrom { get; set; }
        public string ItemRangeTo { get; set; }
        public string ViewTypeString { get; set; }

        /// <summary>
        /// Option flags are all false after ResetAll, the same as on a new instance.
        /// </summary>
        public bool BackLogged { get; set; }
        public bool Booked { get; set; }
        public bool CalendarOptionsNone { get; set; }
        public bool CalendarOptionsFiscal { get; set; }
        public bool CalendarOptionsPeriod { get; set; }
        public bool ExactMatch { get; set; }
        public bool IncludeRMAs { get; set; }
        public bool LineTypeIncludeAll { get; set; }
        public bool SearchByCustomerRange { get; set; }
        public bool SearchByCustomerGroup { get; set; }
        public bool SummaryByCustomer { get; set; }
        public bool SummaryByLots { get; set; }
        public bool SummaryByPart { get; set; }
        /// <summary>
        /// Expediter resets to 0, unlike the key fields above, which reset to -1.
        /// </summary>
        public int Expediter { get; set; }

        /// <summary>
        /// The steps run in groups: keys and name, object criteria, enum options, Include objects,
        /// then ranges and flags. The order carries no dependency, since no step reads another
        /// property.
        /// </summary>
        public void ResetAll()
        {
            this.ReportFilterCriteriaPK = -1;
            this.FilterName = "";
            this.DivisionPK = -1;
            this.ReportTypePK = -1;
            this.PublicSearch = false;
            this.UserPK = -1;

            // Fresh instances mean objects held from an earlier search are no longer referenced by
            // this one.
            this.CalendarPeriod = new CalendarPeriod();
            this.Catalog = new Catalog();
            this.CatalogCategory = new CatalogCategory();
            this.ItemClassRangeFrom = new ItemClass();
            this.ItemClassRangeTo = new ItemClass();
            this.CustomerGroup = new CustomerGroup();
            this.CustomerRangeFrom = new Party();
            this.CustomerRangeTo = new Party();
            this.Division = new Division();
            this.FiscalCalendar = new FiscalCalendar();
            this.Item = new Item();
            this.LocationRangeFrom = new Location();
            this.LocationRangeTo = new Location();
            // Enum defaults: BackLog view, All for PO status and work-order release, ConsiderAll
            // for dates, and None for each sort slot.
            this.SalesOrderViewOptionsEnum = Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderViewOptionsEnum.BackLog;
            this.SalesOrderViewOptionsEnum = Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderViewOptionsEnum.BackLog;
            this.POStatusOptionsEnum = Lorrania.BusinessObjects.Enums.SalesOrderDictionary.POStatusOptionsEnum.All;
            this.POStatusOptionsEnum = Lorrania.BusinessObjects.Enums.SalesOrderDictionary.POStatusOptionsEnum.All;
            this.SalesOrderDateRangeOptionsEnum = Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderDateRangeOptionsEnum.ConsiderAll;
            this.SalesOrderDateRangeOptionsEnum = Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderDateRangeOptionsEnum.ConsiderAll;
            this.WorkOrderReleasedOptionsEnum = Lorrania.BusinessObjects.Enums.SalesOrderDictionary.WorkOrderReleasedOptionsEnum.All;
            this.WorkOrderReleasedOptionsEnum = Lorrania.BusinessObjects.Enums.SalesOrderDictionary.WorkOrderReleasedOptionsEnum.All;
            this.SalesOrderSortOptionsEnumOne = Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum.None;
            this.SalesOrderSortOptionsEnumOne = Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum.None;
            this.SalesOrderSortOptionsEnumTwo = Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum.None;
            this.SalesOrderSortOptionsEnumTwo = Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum.None;
            this.SalesOrderSortOptionsEnumThree = Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum.None;
            this.SalesOrderSortOptionsEnumThree = Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum.None;
            this.SalesOrderSortOptionsEnumFour = Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum.None;
            this.SalesOrderSortOptionsEnumFour = Lorrania.BusinessObjects.Enums.SalesOrderDictionary.SalesOrderSortOptionsEnum.None;
            this.LineIncludeAll = new SalesOrderStatus();
            this.LineIncludeClosed = new SalesOrderStatus();
            this.LineIncludeHold = new SalesOrderStatus();
            this.LineIncludeProductionHold = new SalesOrderStatus();
            this.LineIncludeOpen = new SalesOrderStatus();
            this.OrderIncludeAll = new SalesOrderStatus();
            this.OrderIncludeClosed = new SalesOrderStatus();
            this.OrderIncludeHold = new SalesOrderStatus();
            this.OrderIncludeProductionHold = new SalesOrderStatus();
            this.OrderIncludeOpen = new SalesOrderStatus();
            this.LineTypeCreditDebitCharge = new SalesOrderLineItemType();
            this.LineTypeIncludeMiscellaneousCharge = new SalesOrderLineItemType();
            this.LineTypeIncludeRMA = new SalesOrderLineItemType();
            this.LineTypeIncludeStandardItem = new SalesOrderLineItemType();
            this.LotIncludeAll = new SalesOrderLineLotStatus();
            this.LotIncludeClosed = new SalesOrderLineLotStatus();
            this.LotIncludeFirm = new SalesOrderLineLotStatus();
            this.LotIncludeForecast = new SalesOrderLineLotStatus();
            this.LotIncludePlanned = new SalesOrderLineLotStatus();

            // SqlDateTime.MinValue is the lowest value a SQL Server datetime holds.
            // DateTime.MinValue lies below it and would overflow when sent as a datetime
            // parameter. The upper bound is the largest DateTime.
            this.DateRangeFrom = SqlDateTime.MinValue.Value;
            this.DateRangeTo = DateTime.MaxValue;
            this.ItemRangeFrom = string.Empty;
            this.ItemRangeTo = string.Empty;
            this.ViewTypeString = string.Empty;

            // Every flag is cleared, including the three calendar choices, leaving none of them
            // selected.
            this.BackLogged = false;
            this.Booked = false;
            this.CalendarOptionsNone = false;
            this.CalendarOptionsFiscal = false;
            this.CalendarOptionsPeriod = false;
            this.ExactMatch = false;
            this.IncludeRMAs = false;
            this.LineTypeIncludeAll = false;
            this.SearchByCustomerRange = false;
            this.SearchByCustomerGroup = false;
            this.SummaryByCustomer = false;
            this.SummaryByLots = false;
            this.SummaryByPart = false;
            this.Expediter = 0;
        }
    }
}
