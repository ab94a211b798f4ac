using System;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.QueryParameters
{
    /// <summary>
    /// Represents a collection of Search Criteria needed to create a Query search instance..
    /// </summary>
    public class SearchCriteria
    {
        /// <summary>
        /// Gets or sets the report filter saved search PK.
        /// </summary>
        /// <value>The report filter saved search PK.</value>
        public int ReportFilterCriteriaPK { get; set; }

        /// <summary>
        /// Gets or sets the name of the filter.
        /// </summary>
        /// <value>The name of the filter.</value>
        public string FilterName { get; set; }

        /// <summary>
        /// Gets or sets the division PK.
        /// </summary>
        /// <value>The division PK.</value>
        public int DivisionPK { get; set; }

        /// <summary>
        /// Gets or sets the report type PK.
        /// </summary>
        /// <value>The report type PK.</value>
        public int ReportTypePK { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [public search].
        /// </summary>
        /// <value><c>true</c> if [public search]; otherwise, <c>false</c>.</value>
        public bool PublicSearch { get; set; }

        /// <summary>
        /// Gets or sets the user PK.
        /// </summary>
        /// <value>The user PK.</value>
        public int UserPK { get; set; }

        /// <summary>
        /// Gets or sets the calendar period.
        /// </summary>
        /// <value>The calendar period.</value>
        public CalendarPeriod CalendarPeriod { get; set; }

        /// <summary>
        /// Gets or sets the catalog.
        /// </summary>
        /// <value>The catalog.</value>
        public Catalog Catalog { get; set; }

        /// <summary>
        /// Gets or sets the catalog category.
        /// </summary>
        /// <value>The catalog category.</value>
        public CatalogCategory CatalogCategory { get; set; }

        /// <summary>
        /// Gets or sets the customer group.
        /// </summary>
        /// <value>The customer group.</value>
        public CustomerGroup CustomerGroup { get; set; }

        /// <summary>
        /// Gets or sets the department.
        /// </summary>
        /// <value>The department.</value>
        public Department Department { get; set; }

        /// <summary>
        /// Gets or sets the division.
        /// </summary>
        /// <value>The division.</value>
        public Division Division { get; set; }

        /// <summary>
        /// Gets or sets the fiscal calendar.
        /// </summary>
        /// <value>The fiscal calendar.</value>
        public FiscalCalendar FiscalCalendar { get; set; }

        /// <summary>
        /// Gets or sets the item.
        /// </summary>
        /// <value>The item.</value>
        public Item Item { get; set; }

        /// <summary>
        /// Gets or sets the type of the transaction.
        /// </summary>
        /// <value>The type of the transaction.</value>
        public ItemInventoryTransactionType TransactionType { get; set; }

        /// <summary>
        /// Gets or sets the type of the item.
        /// </summary>
        /// <value>The type of the item.</value>
        public ItemType ItemType { get; set; }

        /// <summary>
        /// Gets or sets the item class range from.
        /// </summary>
        /// <value>The item class range from.</value>
        public ItemClass ItemClassRangeFrom { get; set; }

        /// <summary>
        /// Gets or sets the item class range to.
        /// </summary>
        /// <value>The item class range to.</value>
        public ItemClass ItemClassRangeTo { get; set; }

        /// <summary>
        /// Gets or sets the location range from.
        /// </summary>
        /// <value>The location range from.</value>
        public Location LocationRangeFrom { get; set; }

        /// <summary>
        /// Gets or sets the location range to.
        /// </summary>
        /// <value>The location range to.</value>
        public Location LocationRangeTo { get; set; }

        /// <summary>
        /// Gets or sets the type of the location.
        /// </summary>
        /// <value>The type of the location.</value>
        public LocationType LocationType { get; set; }

        /// <summary>
        /// Gets or sets the machine category.
        /// </summary>
        /// <value>The machine category.</value>
        public MachineCategory MachineCategory { get; set; }

        /// <summary>
        /// Gets or sets the type of the machine.
        /// </summary>
        /// <value>The type of the machine.</value>
        public MachineType MachineType { get; set; }

        /// <summary>
        /// Gets or sets the customer range from.
        /// </summary>
        /// <value>The customer range from.</value>
        public Party CustomerRangeFrom { get; set; }

        /// <summary>
        /// Gets or sets the customer range to.
        /// </summary>
        /// <value>The customer range to.</value>
        public Party CustomerRangeTo { get; set; }

        /// <summary>
        /// Gets or sets the vendor.
        /// </summary>
        /// <value>The vendor.</value>
        public Party Vendor { get; set; }

        /// <summary>
        /// Gets or sets the purchase order status.
        /// </summary>
        /// <value>The purchase order status.</value>
        public PurchaseOrderStatus PurchaseOrderStatus { get; set; }

        /// <summary>
        /// Gets or sets the request for quote status.
        /// </summary>
        /// <value>The request for quote status.</value>
        public RequestForQuoteStatus RequestForQuoteStatus { get; set; }

        /// <summary>
        /// Gets or sets the site.
        /// </summary>
        /// <value>The site.</value>
        public Site Site { get; set; }

        /// <summary>
        /// Gets or sets the user from.
        /// </summary>
        /// <value>The user from.</value>
        public User UserFrom { get; set; }

        /// <summary>
        /// Gets or sets the user to.
        /// </summary>
        /// <value>The user to.</value>
        public User UserTo { get; set; }

        /// <summary>
        /// Gets or sets the work center.
        /// </summary>
        /// <value>The work center.</value>
        public WorkCenter WorkCenter { get; set; }

        /// <summary>
        /// Gets or sets the work order assembly BOM status.
        /// </summary>
        /// <value>The work order assembly BOM status.</value>
        public WorkOrderAssemblyBOMStatus WorkOrderAssemblyBOMStatus { get; set; }

        /// <summary>
        /// Gets or sets the work order status.
        /// </summary>
        /// <value>The work order status.</value>
        public WorkOrderStatus WorkOrderStatus { get; set; }

        /// <summary>
        /// Gets or sets the type of the work order hour.
        /// </summary>
        /// <value>The type of the work order hour.</value>
        public WorkOrderTypeOfHour WorkOrderTypeOfHour { get; set; }

        /// <summary>
        /// Gets or sets the date range from.
        /// </summary>
        /// <value>The date range from.</value>
        public DateTime DateRangeFrom { get; set; }

        /// <summary>
        /// Gets or sets the date range to.
        /// </summary>
        /// <value>The date range to.</value>
        public DateTime DateRangeTo { get; set; }

        /// <summary>
        /// Gets or sets the close date range from.
        /// </summary>
        /// <value>The close date range from.</value>
        public DateTime? CloseDateRangeFrom { get; set; }

        /// <summary>
        /// Gets or sets the close date range to.
        /// </summary>
        /// <value>The close date range to.</value>
        public DateTime? CloseDateRangeTo { get; set; }

        /// <summary>
        /// Gets or sets the create date range from.
        /// </summary>
        /// <value>The create date range from.</value>
        public DateTime? CreateDateRangeFrom { get; set; }

        /// <summary>
        /// Gets or sets the create date range to.
        /// </summary>
        /// <value>The create date range to.</value>
        public DateTime? CreateDateRangeTo { get; set; }

        /// <summary>
        /// Gets or sets the due date range from.
        /// </summary>
        /// <value>The due date range from.</value>
        public DateTime? DueDateRangeFrom { get; set; }

        /// <summary>
        /// Gets or sets the due date range to.
        /// </summary>
        /// <value>The due date range to.</value>
        public DateTime? DueDateRangeTo { get; set; }

        /// <summary>
        /// Gets or sets the follow up date range from.
        /// </summary>
        /// <value>The follow up date range from.</value>
        public DateTime? FollowUpDateRangeFrom { get; set; }

        /// <summary>
        /// Gets or sets the follow up date range to.
        /// </summary>
        /// <value>The follow up date range to.</value>
        public DateTime? FollowUpDateRangeTo { get; set; }

        /// <summary>
        /// Gets or sets the inquiry date range from.
        /// </summary>
        /// <value>The inquiry date range from.</value>
        public DateTime? InquiryDateRangeFrom { get; set; }

        /// <summary>
        /// Gets or sets the inquiry date range to.
        /// </summary>
        /// <value>The inquiry date range to.</value>
        public DateTime? InquiryDateRangeTo { get; set; }

        /// <summary>
        /// Gets or sets the production date range from.
        /// </summary>
        /// <value>The production date range from.</value>
        public DateTime? ProductionDateRangeFrom { get; set; }

        /// <summary>
        /// Gets or sets the production date range to.
        /// </summary>
        /// <value>The production date range to.</value>
        public DateTime? ProductionDateRangeTo { get; set; }

        /// <summary>
        /// Gets or sets the receive date range from.
        /// </summary>
        /// <value>The receive date range from.</value>
        public DateTime? ReceiveDateRangeFrom { get; set; }

        /// <summary>
        /// Gets or sets the receive date range to.
        /// </summary>
        /// <value>The receive date range to.</value>
        public DateTime? ReceiveDateRangeTo { get; set; }

        /// <summary>
        /// Gets or sets the bom flag.
        /// </summary>
        /// <value>The bom flag.</value>
        public int BOM { get; set; }

        /// <summary>
        /// Gets or sets the cell number.
        /// </summary>
        /// <value>The cell number.</value>
        public int CellNumber { get; set; }

        /// <summary>
        /// Gets or sets the expediter.
        /// </summary>
        /// <value>The expediter.</value>
        public int Expediter { get; set; }

        /// <summary>
        /// Gets or sets the type of the line.
        /// </summary>
        /// <value>The type of the line.</value>
        public int LineTypeIncludeAll { get; set; }

        /// <summary>
        /// Gets or sets the meet estimated hours from.
        /// </summary>
        /// <value>The meet estimated hours from.</value>
        public int MeetEstimatedHoursFrom { get; set; }

        /// <summary>
        /// Gets or sets the meet estimated hours to.
        /// </summary>
        /// <value>The meet estimated hours to.</value>
        public int MeetEstimatedHoursTo { get; set; }

        /// <summary>
        /// Gets or sets the over estimate range from.
        /// </summary>
        /// <value>The over estimate range from.</value>
        public int OverEstimateRangeFrom { get; set; }

        /// <summary>
        /// Gets or sets the over estimate range to.
        /// </summary>
        /// <value>The over estimate range to.</value>
        public int OverEstimateRangeTo { get; set; }

        /// <summary>
        /// Gets or sets the length of the period.
        /// </summary>
        /// <value>The length of the period.</value>
        public int PeriodLentgh { get; set; }

        /// <summary>
        /// Gets or sets the date options.
        /// </summary>
        /// <value>The date options.</value>
        public string DateOptions { get; set; }

        /// <summary>
        /// Gets or sets the invoive status.
        /// </summary>
        /// <value>The invoive status.</value>
        public string InvoiveStatus { get; set; }

        /// <summary>
        /// Gets or sets the inventory options.
        /// </summary>
        /// <value>The inventory options.</value>
        public string InventoryOptions { get; set; }

        /// <summary>
        /// Gets or sets the item range from.
        /// </summary>
        /// <value>The item range from.</value>
        public string ItemRangeFrom { get; set; }

        /// <summary>
        /// Gets or sets the item range to.
        /// </summary>
        /// <value>The item range to.</value>
        public string ItemRangeTo { get; set; }

        /// <summary>
        /// Gets or sets the item type code.
        /// </summary>
        /// <value>The item type code.</value>
        public string ItemTypeCode { get; set; }

        /// <summary>
        /// Gets or sets the order status.
        /// </summary>
        /// <value>The order status.</value>
        public string OrderStatus { get; set; }

        /// <summary>
        /// Gets or sets the PO status.
        /// </summary>
        /// <value>The PO status.</value>
        public string POStatus { get; set; }

        /// <summary>
        /// Gets or sets the rework string.
        /// </summary>
        /// <value>The rework string.</value>
        public string ReworkString { get; set; }

        /// <summary>
        /// Gets or sets the sort criteria one.
        /// </summary>
        /// <value>The sort criteria one.</value>
        public string SortCriteriaOne { get; set; }

        /// <summary>
        /// Gets or sets the sort criteria two.
        /// </summary>
        /// <value>The sort criteria two.</value>
        public string SortCriteriaTwo { get; set; }

        /// <summary>
        /// Gets or sets the sort criteria three.
        /// </summary>
        /// <value>The sort criteria three.</value>
        public string SortCriteriaThree { get; set; }

        /// <summary>
        /// Gets or sets the sort criteria four.
        /// </summary>
        /// <value>The sort criteria four.</value>
        public string SortCriteriaFour { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the type of the view.
        /// </summary>
        /// <value>The type of the view.</value>
        public string ViewType { get; set; }

        /// <summary>
        /// Gets or sets the type of the view.
        /// </summary>
        /// <value>The type of the view.</value>
        public string ViewTypeString { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [active employee].
        /// </summary>
        /// <value><c>true</c> if [active employee]; otherwise, <c>false</c>.</value>
        public bool ActiveEmployee { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [back logged].
        /// </summary>
        /// <value><c>true</c> if [back logged]; otherwise, <c>false</c>.</value>
        public bool BackLogged { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [booked].
        /// </summary>
        /// <value><c>true</c> if [booked]; otherwise, <c>false</c>.</value>
        public bool Booked { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [calendar options none].
        /// </summary>
        /// <value><c>true</c> if [calendar options none]; otherwise, <c>false</c>.</value>
        public bool CalendarOptionsNone { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [calendar options fiscal].
        /// </summary>
        /// <value><c>true</c> if [calendar options fiscal]; otherwise, <c>false</c>.</value>
        public bool CalendarOptionsFiscal { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [calendar options period].
        /// </summary>
        /// <value><c>true</c> if [calendar options period]; otherwise, <c>false</c>.</value>
        public bool CalendarOptionsPeriod { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [corrective action required].
        /// </summary>
        /// <value><c>true</c> if [corrective action required]; otherwise, <c>false</c>.</value>
        public bool CorrectiveActionRequired { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [corrective action taken].
        /// </summary>
        /// <value><c>true</c> if [corrective action taken]; otherwise, <c>false</c>.</value>
        public bool CorrectiveActionTaken { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SearchCriteria" /> is daily.
        /// </summary>
        /// <value><c>true</c> if daily; otherwise, <c>false</c>.</value>
        public bool Daily { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [do not show those with fixed schedules].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [do not show those with fixed schedules]; otherwise, <c>false</c>.
        /// </value>
        public bool DoNotShowThoseWithFixedSchedules { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [do not show those saying do not schedule].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [do not show those saying do not schedule]; otherwise, <c>false</c>.
        /// </value>
        public bool DoNotShowThoseSayingDoNotSchedule { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [DMR completed].
        /// </summary>
        /// <value><c>true</c> if [DMR completed]; otherwise, <c>false</c>.</value>
        public bool DMRCompleted { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [DMR all].
        /// </summary>
        /// <value><c>true</c> if [DMR all]; otherwise, <c>false</c>.</value>
        public bool DMRAll { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [exact match].
        /// </summary>
        /// <value><c>true</c> if [exact match]; otherwise, <c>false</c>.</value>
        public bool ExactMatch { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [group by customer].
        /// </summary>
        /// <value><c>true</c> if [group by customer]; otherwise, <c>false</c>.</value>
        public bool GroupByCustomer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include fully depreciated assets].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [include fully depreciated assets]; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeFullyDepreciatedAssets { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include production hold].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [include production hold]; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeProductionHold { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include RMAs].
        /// </summary>
        /// <value><c>true</c> if [include RMAs]; otherwise, <c>false</c>.</value>
        public bool IncludeRMAs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SearchCriteria" /> is inspect.
        /// </summary>
        /// <value><c>true</c> if inspect; otherwise, <c>false</c>.</value>
        public bool Inspect { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SearchCriteria" /> is maintenance.
        /// </summary>
        /// <value><c>true</c> if maintenance; otherwise, <c>false</c>.</value>
        public bool Maintenance { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SearchCriteria" /> is miscellaneous.
        /// </summary>
        /// <value><c>true</c> if miscellaneous; otherwise, <c>false</c>.</value>
        public bool Miscellaneous { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SearchCriteria" /> is monthly.
        /// </summary>
        /// <value><c>true</c> if monthly; otherwise, <c>false</c>.</value>
        public bool Monthly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [open DMR].
        /// </summary>
        /// <value><c>true</c> if [open DMR]; otherwise, <c>false</c>.</value>
        public bool OpenDMR { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [QC status closed].
        /// </summary>
        /// <value><c>true</c> if [QC status closed]; otherwise, <c>false</c>.</value>
        public bool QCStatusClosed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [QC status all].
        /// </summary>
        /// <value><c>true</c> if [QC status all]; otherwise, <c>false</c>.</value>
        public bool QCStatusALL { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [QC status open].
        /// </summary>
        /// <value><c>true</c> if [QC status open]; otherwise, <c>false</c>.</value>
        public bool QCStatusOpen { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [QTY received all].
        /// </summary>
        /// <value><c>true</c> if [QTY received all]; otherwise, <c>false</c>.</value>
        public bool QtyReceivedAll { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [QTY received equals zero].
        /// </summary>
        /// <value><c>true</c> if [QTY received equals zero]; otherwise, <c>false</c>.</value>
        public bool QtyReceivedEqualsZero { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [QTY received GT zero].
        /// </summary>
        /// <value><c>true</c> if [QTY received GT zero]; otherwise, <c>false</c>.</value>
        public bool QtyReceivedGTZero { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SearchCriteria"/> is run.
        /// </summary>
        /// <value><c>true</c> if run; otherwise, <c>false</c>.</value>
        public bool Run { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [search by customer range].
        /// </summary>
        /// <value><c>true</c> if [search by customer range]; otherwise, <c>false</c>.</value>
        public bool SearchByCustomerRange { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [search by customer group].
        /// </summary>
        /// <value><c>true</c> if [search by customer group]; otherwise, <c>false</c>.</value>
        public bool SearchByCustomerGroup { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [search by department].
        /// </summary>
        /// <value><c>true</c> if [search by department]; otherwise, <c>false</c>.</value>
        public bool SearchByDepartment { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [search by employee].
        /// </summary>
        /// <value><c>true</c> if [search by employee]; otherwise, <c>false</c>.</value>
        public bool SearchByEmployee { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [search by purchase order receving].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [search by purchase order receving]; otherwise, <c>false</c>.
        /// </value>
        public bool SearchByPurchaseOrderReceving { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [search by sales order].
        /// </summary>
        /// <value><c>true</c> if [search by sales order]; otherwise, <c>false</c>.</value>
        public bool SearchBySalesOrder { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [search by work center].
        /// </summary>
        /// <value><c>true</c> if [search by work center]; otherwise, <c>false</c>.</value>
        public bool SearchByWorkCenter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [search by work order].
        /// </summary>
        /// <value><c>true</c> if [search by work order]; otherwise, <c>false</c>.</value>
        public bool SearchByWorkOrder { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SearchCriteria" /> is setup.
        /// </summary>
        /// <value><c>true</c> if setup; otherwise, <c>false</c>.</value>
        public bool Setup { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show est run time].
        /// </summary>
        /// <value><c>true</c> if [show est run time]; otherwise, <c>false</c>.</value>
        public bool ShowEstRunTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show est set up time].
        /// </summary>
        /// <value><c>true</c> if [show est set up time]; otherwise, <c>false</c>.</value>
        public bool ShowEstSetUpTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show hours].
        /// </summary>
        /// <value><c>true</c> if [show hours]; otherwise, <c>false</c>.</value>
        public bool ShowHours { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show percentage].
        /// </summary>
        /// <value><c>true</c> if [show percentage]; otherwise, <c>false</c>.</value>
        public bool ShowPercentage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [summary by customer].
        /// </summary>
        /// <value><c>true</c> if [summary by customer]; otherwise, <c>false</c>.</value>
        public bool SummaryByCustomer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [summary by detail].
        /// </summary>
        /// <value><c>true</c> if [summary by detail]; otherwise, <c>false</c>.</value>
        public bool SummaryByDetail { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [by invioce].
        /// </summary>
        /// <value><c>true</c> if [by invioce]; otherwise, <c>false</c>.</value>
        public bool SummaryByInvioce { get; set; }

        /// <summary>
        /// Gets or sets the type of the by.
        /// </summary>
        /// <value>The type of the by.</value>
        public bool SummaryByLots { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [summary by part].
        /// </summary>
        /// <value><c>true</c> if [summary by part]; otherwise, <c>false</c>.</value>
        public bool SummaryByPart { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [supplier].
        /// </summary>
        /// <value><c>true</c> if [supplier]; otherwise, <c>false</c>.</value>
        public bool Supplier { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [staging].
        /// </summary>
        /// <value><c>true</c> if [staging]; otherwise, <c>false</c>.</value>
        public bool Staging { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [tear down].
        /// </summary>
        /// <value><c>true</c> if [tear down]; otherwise, <c>false</c>.</value>
        public bool TearDown { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [transit].
        /// </summary>
        /// <value><c>true</c> if [transit]; otherwise, <c>false</c>.</value>
        public bool Transit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SearchCriteria" /> is weekly.
        /// </summary>
        /// <value><c>true</c> if weekly; otherwise, <c>false</c>.</value>
        public bool Weekly { get; set; }

        /// <summary>
        /// Resets the fields to the class's default settings.
        /// </summary>
        public void ResetAll()
        {
            ReportFilterCriteriaPK = -1;
            FilterName = "";
            DivisionPK = -1;
            ReportTypePK = -1;
            PublicSearch = false;
            UserPK = -1;
            CalendarPeriod = new CalendarPeriod();
            Catalog = new Catalog();
            CatalogCategory = new CatalogCategory();
            ItemClassRangeFrom = new ItemClass();
            ItemClassRangeTo = new ItemClass();
            CustomerGroup = new CustomerGroup();
            CustomerRangeFrom = new Party();
            CustomerRangeTo = new Party();
            Department = new Department();
            Division = new Division();
            FiscalCalendar = new FiscalCalendar();
            Item = new Item();
            ItemType = new ItemType();
            LocationRangeFrom = new Location();
            LocationRangeTo = new Location();
            LocationType = new LocationType();
            MachineCategory = new MachineCategory();
            MachineType = new MachineType();
            PurchaseOrderStatus = new PurchaseOrderStatus();
            RequestForQuoteStatus = new RequestForQuoteStatus();
            TransactionType = new ItemInventoryTransactionType();
            UserFrom = new User();
            UserTo = new User();
            Vendor = new Party();
            WorkCenter = new WorkCenter();
            WorkOrderAssemblyBOMStatus = new WorkOrderAssemblyBOMStatus();
            WorkOrderStatus = new WorkOrderStatus();
            Site = new Site();
            WorkOrderTypeOfHour = new WorkOrderTypeOfHour();
            DateRangeFrom = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            DateRangeTo = DateTime.MaxValue;
            CreateDateRangeFrom = null;
            CreateDateRangeTo = null;
            DueDateRangeFrom = null;
            DueDateRangeTo = null;
            InquiryDateRangeFrom = null;
            InquiryDateRangeTo = null;
            CloseDateRangeFrom = null;
            CloseDateRangeTo = null;
            FollowUpDateRangeFrom = null;
            FollowUpDateRangeTo = null;
            ProductionDateRangeFrom = null;
            ProductionDateRangeTo = null;
            ReceiveDateRangeFrom = null;
            ReceiveDateRangeTo = null;
            BOM = -1;
            CellNumber = 0;
            Expediter = 0;
            LineTypeIncludeAll = 0;
            MeetEstimatedHoursFrom = 0;
            MeetEstimatedHoursTo = 0;
            OverEstimateRangeFrom = 0;
            OverEstimateRangeTo = 0;
            PeriodLentgh = 0;
            DateOptions = string.Empty;
            InvoiveStatus = string.Empty;
            InventoryOptions = string.Empty;
            ItemRangeFrom = string.Empty;
            ItemRangeTo = string.Empty;
            ItemTypeCode = string.Empty;
            OrderStatus = string.Empty;
            POStatus = string.Empty;
            ReworkString = string.Empty;
            SortCriteriaOne = string.Empty;
            SortCriteriaTwo = string.Empty;
            SortCriteriaThree = string.Empty;
            SortCriteriaFour = string.Empty;
            Status = string.Empty;
            ViewType = string.Empty;
            ViewTypeString = string.Empty;
            ActiveEmployee = false;
            BackLogged = false;
            Booked = false;
            CalendarOptionsNone = false;
            CalendarOptionsFiscal = false;
            CalendarOptionsPeriod = false;
            CorrectiveActionRequired = false;
            CorrectiveActionTaken = false;
            Daily = false;
            DoNotShowThoseWithFixedSchedules = false;
            DoNotShowThoseSayingDoNotSchedule = false;
            DMRCompleted = false;
            DMRAll = false;
            ExactMatch = false;
            GroupByCustomer = false;
            IncludeFullyDepreciatedAssets = false;
            IncludeProductionHold = false;
            IncludeRMAs = false;
            Inspect = false;
            Maintenance = false;
            Miscellaneous = false;
            Monthly = false;
            OpenDMR = false;
            QCStatusALL = false;
            QCStatusClosed = false;
            QCStatusOpen = false;
            QtyReceivedAll = false;
            QtyReceivedEqualsZero = false;
            QtyReceivedGTZero = false;
            Run = false;
            SearchByCustomerRange = false;
            SearchByCustomerGroup = false;
            SearchByDepartment = false;
            SearchByEmployee = false;
            SearchByPurchaseOrderReceving = false;
            SearchBySalesOrder = false;
            SearchByWorkCenter = false;
            SearchByWorkOrder = false;
            ShowEstRunTime = false;
            ShowEstSetUpTime = false;
            ShowHours = false;
            ShowPercentage = false;
            SummaryByCustomer = false;
            SummaryByDetail = false;
            SummaryByInvioce = false;
            SummaryByLots = false;
            SummaryByPart = false;
            Setup = false;
            Supplier = false;
            Staging = false;
            TearDown = false;
            Transit = false;
            Weekly = false;
        }
    }
}
