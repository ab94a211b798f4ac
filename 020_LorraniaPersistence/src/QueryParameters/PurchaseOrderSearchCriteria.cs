/*
 * Holds the filters, sort choices and options for purchase order and receiving queries, along with
 * the identity of a saved filter (its key, name, division, report type, owner and public flag).
 * The properties are plain storage. ResetAll puts every member into a known starting state:
 * numeric keys become -1, reference filters become new empty objects, optional enums become null,
 * and the date range becomes as wide as it can be. Call ResetAll before filling in a new search so
 * that no values are carried over from an earlier one.
 */
using System;
using Lorrania.BusinessObjects;
using System.Data.SqlTypes;
using Lorrania.BusinessObjects.Enums;
using static Lorrania.BusinessObjects.Enums.PurchaseOrderDictionary;

namespace Lorrania.Persistence.QueryParameters
{
    public class PurchaseOrderSearchCriteria
    {
        /// <summary>
        /// ResetAll sets this, DivisionPK, ReportTypePK and UserPK to -1.
        /// </summary>
        public Int32 ReportFilterCriteriaPK
        {
            get;
            set;
        }

        public String FilterName
        {
            get;
            set;
        }

        public Int32 DivisionPK
        {
            get;
            set;
        }

        public Int32 ReportTypePK
        {
            get;
            set;
        }

        public Boolean PublicSearch
        {
            get;
            set;
        }

        public Int32 UserPK
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, and reset to null. Its non-nullable counterpart
        /// PurchaseOrderQueryDateRangeOptionsEnum instead resets to Entered.
        /// </summary>
        public PurchaseOrderQueryBOMEnum? PurchaseOrderQueryBOMEnum
        {
            get;
            set;
        }

        public PurchaseOrderQueryDateRangeOptionsEnum PurchaseOrderQueryDateRangeOptionsEnum
        {
            get;
            set;
        }

        public PurchaseOrderQueryRejectedOptionsEnum? PurchaseOrderQueryRejectedOptionsEnum
        {
            get;
            set;
        }

        /// <summary>
        /// The One, Two and Three properties hold up to three sort choices for purchase order
        /// queries, and each is reset to null. The receiving sort properties below follow the same
        /// pattern.
        /// </summary>
        public PurchaseOrderQuerySortOptionsEnum? PurchaseOrderQuerySortOptionsEnumOne
        {
            get;
            set;
        }

        public PurchaseOrderQuerySortOptionsEnum? PurchaseOrderQuerySortOptionsEnumTwo
        {
            get;
            set;
        }

        public PurchaseOrderQuerySortOptionsEnum? PurchaseOrderQuerySortOptionsEnumThree
        {
            get;
            set;
        }

        /// <summary>
        /// Cannot be null, so ResetAll sets it to Entered.
        /// </summary>
        public PurchaseOrderReceivingDateRangeOptionsEnum PurchaseOrderReceivingDateRangeOptionsEnum
        {
            get;
            set;
        }

        public PurchaseOrderReceivingSortOptionsEnum? PurchaseOrderReceivingSortOptionsEnumOne
        {
            get;
            set;
        }

        public PurchaseOrderReceivingSortOptionsEnum? PurchaseOrderReceivingSortOptionsEnumTwo
        {
            get;
            set;
        }

        public PurchaseOrderReceivingSortOptionsEnum? PurchaseOrderReceivingSortOptionsEnumThree
        {
            get;
            set;
        }

        /// <summary>
        /// Every reference-typed filter from here through PurchaseOrderReceivingStatus is reset to
        /// a newly constructed empty object, not to null. Code that reads members off these filters
        /// after a reset therefore finds an object rather than a null reference.
        /// </summary>
        public Catalog Catalog
        {
            get;
            set;
        }

        public CatalogCategory CatalogCategory
        {
            get;
            set;
        }

        public Division Division
        {
            get;
            set;
        }

        public ItemType ItemType
        {
            get;
            set;
        }

        /// <summary>
        /// Customer, sales person and item each have a From and To pair bounding a range. After a
        /// reset the party bounds are empty Party objects and the item bounds are empty strings.
        /// </summary>
        public Party CustomerRangeFrom
        {
            get;
            set;
        }

        public Party CustomerRangeTo
        {
            get;
            set;
        }

        public Party SalesPersonRangeFrom
        {
            get;
            set;
        }

        public Party SalesPersonRangeTo
        {
            get;
            set;
        }

        public Party Vendor
        {
            get;
            set;
        }

        public PurchaseOrderStatus PurchaseOrderStatus
        {
            get;
            set;
        }

        public PurchaseOrderReceivingStatus PurchaseOrderReceivingStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Cannot be null. A reset sets it to SqlDateTime.MinValue, which is 1753-01-01, and sets
        /// DateRangeTo to DateTime.MaxValue.
        /// </summary>
        public DateTime DateRangeFrom
        {
            get;
            set;
        }

        public DateTime DateRangeTo
        {
            get;
            set;
        }

        /// <summary>
        /// Held as an integer. A reset sets it to 0, while the key fields reset to -1.
        /// </summary>
        public Int32 Expediter
        {
            get;
            set;
        }

        public String ItemRangeFrom
        {
            get;
            set;
        }

        public String ItemRangeTo
        {
            get;
            set;
        }

        public Boolean ApprovedReceivers
        {
            get;
            set;
        }

        public Boolean ExactMatch
        {
            get;
            set;
        }

        public Boolean ExportedReceivers
        {
            get;
            set;
        }

        public Boolean NotPosted
        {
            get;
            set;
        }

        public Boolean PaidInFull
        {
            get;
            set;
        }

        public Boolean Posted
        {
            get;
            set;
        }

        public Boolean SummaryByCustomer
        {
            get;
            set;
        }

        public Boolean SummaryByPart
        {
            get;
            set;
        }

        /// <summary>
        /// The steps set independent members, so their order does not matter. Calling this more
        /// than once is harmless: each call makes fresh empty objects and drops the earlier ones.
        /// </summary>
        public void ResetAll()
        {
            ReportFilterCriteriaPK = -1;
            FilterName = "";

            DivisionPK = -1;
            ReportTypePK = -1;
            PublicSearch = false;
            UserPK = -1;

            Catalog = new Catalog();
            CatalogCategory = new CatalogCategory();
            Division = new Division();
            CustomerRangeFrom = new Party();
            CustomerRangeTo = new Party();
            ItemType = new ItemType();
            PurchaseOrderStatus = new PurchaseOrderStatus();
            PurchaseOrderReceivingStatus = new PurchaseOrderReceivingStatus();
            SalesPersonRangeFrom = new Party();
            SalesPersonRangeTo = new Party();
            Vendor = new Party();

            PurchaseOrderQueryBOMEnum = null;
            PurchaseOrderQueryDateRangeOptionsEnum = PurchaseOrderQueryDateRangeOptionsEnum.Entered;
            PurchaseOrderQueryRejectedOptionsEnum = null;
            PurchaseOrderQuerySortOptionsEnumOne = null;
            PurchaseOrderQuerySortOptionsEnumTwo = null;
            PurchaseOrderQuerySortOptionsEnumThree = null;
            PurchaseOrderReceivingDateRangeOptionsEnum = PurchaseOrderReceivingDateRangeOptionsEnum.Entered;

            PurchaseOrderReceivingSortOptionsEnumOne = null;
            PurchaseOrderReceivingSortOptionsEnumTwo = null;
            PurchaseOrderReceivingSortOptionsEnumThree = null;

            // SqlDateTime.MinValue is used here, not DateTime.MinValue (year 1), because year 1
            // falls below the range a SQL Server datetime column accepts. This keeps the lower
            // bound usable as a query parameter.
            DateRangeFrom = SqlDateTime.MinValue.Value;
            DateRangeTo = DateTime.MaxValue;
            Expediter = 0;
            ItemRangeFrom = String.Empty;
            ItemRangeTo = String.Empty;
            ApprovedReceivers = false;
            ExactMatch = false;
            ExportedReceivers = false;
            NotPosted = false;
            PaidInFull = false;
            Posted = false;
            SummaryByCustomer = false;
            SummaryByPart = false;
        }
    }
}
