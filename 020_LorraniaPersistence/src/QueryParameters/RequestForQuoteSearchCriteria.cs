/*
 * Carries the criteria for a request-for-quote search: the report and filter identity, entity
 * selections and From/To ranges, four sort slots, six pairs of nullable date bounds, item text
 * bounds and three flags. The class only stores values. Each property can be set on its own, and
 * none is checked against another. ResetAll is the single method. It brings most members to a
 * baseline that differs from a freshly constructed instance for the keys, text and entity
 * references, so code that expects the -1 keys and empty-object references should call it first.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.QueryParameters
{
    /// <summary>
    /// <para>
    /// The RequestForQuoteSearchCriteria class represents query parameters for request for quote searches.
    /// </para>
    /// </summary>
    public class RequestForQuoteSearchCriteria
    {
        #region Query Criteria
        /// <summary>
        /// The four int keys start at 0 and FilterName at null on construction; ResetAll changes
        /// them to -1 and an empty string.
        /// </summary>
        public int ReportFilterCriteriaPK { get; set; }
        public string FilterName { get; set; }
        public int DivisionPK { get; set; }
        public int ReportTypePK { get; set; }
        public bool PublicSearch { get; set; }
        public int UserPK { get; set; }
        /// <summary>
        /// The entity criteria down to Estimator are auto-properties that stay null until assigned,
        /// or until ResetAll replaces each one with a new empty instance.
        /// </summary>
        public Catalog Catalog { get; set; }
        public CatalogCategory CatalogCategory { get; set; }
        public CustomerGroup CustomerGroup { get; set; }
        public Division Division { get; set; }
        /// <summary>
        /// Item classes, locations and customers each come as a From/To pair of separate objects;
        /// the class neither compares nor orders the two ends.
        /// </summary>
        public ItemClass ItemClassRangeFrom { get; set; }
        public ItemClass ItemClassRangeTo { get; set; }
        public Location LocationRangeFrom { get; set; }
        public Location LocationRangeTo { get; set; }
        /// <summary>
        /// The customer bounds sit alongside CustomerGroup. SearchByCustomerRange and
        /// SearchByCustomerGroup are separate flags, and nothing here stops both from being true at
        /// once.
        /// </summary>
        public Party CustomerRangeFrom { get; set; }
        public Party CustomerRangeTo { get; set; }
        public RequestForQuoteStatus RequestForQuoteStatus { get; set; }
        public User Estimator { get; set; }
        /// <summary>
        /// This is the first of four sort slots, each an independent value of the same enum that
        /// starts at the enum's zero value. ResetAll never assigns any of the four, so an earlier
        /// sort choice survives a reset.
        /// </summary>
        QuoteDictionary.RequestForQuoteReportSortByOptionsEnum requestForQuoteReportSortByOptionsEnumOne;
        public QuoteDictionary.RequestForQuoteReportSortByOptionsEnum RequestForQuoteReportSortByOptionsEnumOne
        {
            get
            {
                return requestForQuoteReportSortByOptionsEnumOne;
            }
            set
            {
                requestForQuoteReportSortByOptionsEnumOne = value;
            }
        }
        QuoteDictionary.RequestForQuoteReportSortByOptionsEnum requestForQuoteReportSortByOptionsEnumTwo;
        public QuoteDictionary.RequestForQuoteReportSortByOptionsEnum RequestForQuoteReportSortByOptionsEnumTwo
        {
            get
            {
                return requestForQuoteReportSortByOptionsEnumTwo;
            }
            set
            {
                requestForQuoteReportSortByOptionsEnumTwo = value;
            }
        }
        QuoteDictionary.RequestForQuoteReportSortByOptionsEnum requestForQuoteReportSortByOptionsEnumThree;
        public QuoteDictionary.RequestForQuoteReportSortByOptionsEnum RequestForQuoteReportSortByOptionsEnumThree
        {
            get
            {
                return requestForQuoteReportSortByOptionsEnumThree;
            }
            set
            {
                requestForQuoteReportSortByOptionsEnumThree = value;
            }
        }
        QuoteDictionary.RequestForQuoteReportSortByOptionsEnum requestForQuoteReportSortByOptionsEnumFour;
        public QuoteDictionary.RequestForQuoteReportSortByOptionsEnum RequestForQuoteReportSortByOptionsEnumFour
        {
            get
            {
                return requestForQuoteReportSortByOptionsEnumFour;
            }
            set
            {
                requestForQuoteReportSortByOptionsEnumFour = value;
            }
        }
        /// <summary>
        /// The six date ranges (close, create, due, follow-up, inquiry and receive) use nullable
        /// DateTime. An unset bound is therefore null both after construction and after ResetAll,
        /// and either end of a pair can be set alone.
        /// </summary>
        DateTime? closeDateRangeFrom = null;
        public DateTime? CloseDateRangeFrom
        {
            get
            {
                return closeDateRangeFrom;
            }
            set
            {
                closeDateRangeFrom = value;
            }
        }
        DateTime? closeDateRangeTo = null;
        public DateTime? CloseDateRangeTo
        {
            get
            {
                return closeDateRangeTo;
            }
            set
            {
                closeDateRangeTo = value;
            }
        }
        DateTime? createDateRangeFrom = null;
        public DateTime? CreateDateRangeFrom
        {
            get
            {
                return createDateRangeFrom;
            }
            set
            {
                createDateRangeFrom = value;
            }
        }
        DateTime? createDateRangeTo = null;
        public DateTime? CreateDateRangeTo
        {
            get
            {
                return createDateRangeTo;
            }
            set
            {
                createDateRangeTo = value;
            }
        }
        DateTime? dueDateRangeFrom = null;
        public DateTime? DueDateRangeFrom
        {
            get
            {
                return dueDateRangeFrom;
            }
            set
            {
                dueDateRangeFrom = value;
            }
        }
        DateTime? dueDateRangeTo = null;
        public DateTime? DueDateRangeTo
        {
            get
            {
                return dueDateRangeTo;
            }
            set
            {
                dueDateRangeTo = value;
            }
        }
        DateTime? followUpDateRangeFrom = null;
        public DateTime? FollowUpDateRangeFrom
        {
            get
            {
                return followUpDateRangeFrom;
            }
            set
            {
                followUpDateRangeFrom = value;
            }
        }
        DateTime? followUpDateRangeTo = null;
        public DateTime? FollowUpDateRangeTo
        {
            get
            {
                return followUpDateRangeTo;
            }
            set
            {
                followUpDateRangeTo = value;
            }
        }
        DateTime? inquiryDateRangeFrom = null;
        public DateTime? InquiryDateRangeFrom
        {
            get
            {
                return inquiryDateRangeFrom;
            }
            set
            {
                inquiryDateRangeFrom = value;
            }
        }
        DateTime? inquiryDateRangeTo = null;
        public DateTime? InquiryDateRangeTo
        {
            get
            {
                return inquiryDateRangeTo;
            }
            set
            {
                inquiryDateRangeTo = value;
            }
        }
        DateTime? receiveDateRangeFrom = null;
        public DateTime? ReceiveDateRangeFrom
        {
            get
            {
                return receiveDateRangeFrom;
            }
            set
            {
                receiveDateRangeFrom = value;
            }
        }
        DateTime? receiveDateRangeTo = null;
        public DateTime? ReceiveDateRangeTo
        {
            get
            {
                return receiveDateRangeTo;
            }
            set
            {
                receiveDateRangeTo = value;
            }
        }
        /// <summary>
        /// The item text bounds are null after construction and empty after ResetAll, so a check
        /// written for one of those states does not match the other.
        /// </summary>
        string itemRangeFrom;
        public string ItemRangeFrom
        {
            get
            {
                return itemRangeFrom;
            }
            set
            {
                itemRangeFrom = value;
            }
        }
        string itemRangeTo;
        public string ItemRangeTo
        {
            get
            {
                return itemRangeTo;
            }
            set
            {
                itemRangeTo = value;
            }
        }
        /// <summary>
        /// All three flags start false and ResetAll sets them false again, so for these members a
        /// new instance and a reset one agree.
        /// </summary>
        bool exactMatch = false;
        public bool ExactMatch
        {
            get
            {
                return exactMatch;
            }
            set
            {
                exactMatch = value;
            }
        }
        bool searchByCustomerRange = false;
        public bool SearchByCustomerRange
        {
            get
            {
                return searchByCustomerRange;
            }
            set
            {
                searchByCustomerRange = value;
            }
        }
        bool searchByCustomerGroup = false;
        public bool SearchByCustomerGroup
        {
            get
            {
                return searchByCustomerGroup;
            }
            set
            {
                searchByCustomerGroup = value;
            }
        }
        #endregion

        /// <summary>
        /// Restores the baseline for a new search: -1 keys, empty text, new empty entity objects,
        /// null dates and false flags. The four sort slots are not assigned here and keep whatever
        /// values they held before the call.
        /// </summary>
        public void ResetAll()
        {
            this.ReportFilterCriteriaPK = -1;
            this.FilterName = "";
            this.DivisionPK = -1;
            this.ReportTypePK = -1;
            this.PublicSearch = false;
            this.UserPK = -1;
            // Assigning through the auto-property setters gives each reference its own new object,
            // so instances the caller assigned earlier are left as they were.
            this.Catalog = new Catalog();
            this.CatalogCategory = new CatalogCategory();
            this.ItemClassRangeFrom = new ItemClass();
            this.ItemClassRangeTo = new ItemClass();
            this.CustomerGroup = new CustomerGroup();
            this.CustomerRangeFrom = new Party();
            this.CustomerRangeTo = new Party();
            this.Division = new Division();
            this.LocationRangeFrom = new Location();
            this.LocationRangeTo = new Location();
            this.RequestForQuoteStatus = new RequestForQuoteStatus();
            this.Estimator = new User();
            // The dates are cleared in a different order from their declaration; the order has no
            // effect because each assignment is independent.
            this.CreateDateRangeFrom = null;
            this.CreateDateRangeTo = null;
            this.DueDateRangeFrom = null;
            this.DueDateRangeTo = null;
            this.InquiryDateRangeFrom = null;
            this.InquiryDateRangeTo = null;
            this.CloseDateRangeFrom = null;
            this.CloseDateRangeTo = null;
            this.FollowUpDateRangeFrom = null;
            this.FollowUpDateRangeTo = null;
            this.ReceiveDateRangeFrom = null;
            this.ReceiveDateRangeTo = null;
            // These lines write the backing fields directly. The matching setters only store the
            // value, so the result is the same as going through the properties.
            this.itemRangeFrom = string.Empty;
            this.itemRangeTo = string.Empty;
            this.exactMatch = false;
            this.searchByCustomerRange = false;
            this.searchByCustomerGroup = false;
        }
    }
}
