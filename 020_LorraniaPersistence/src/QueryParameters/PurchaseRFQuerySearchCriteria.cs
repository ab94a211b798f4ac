/*
 * Holds the filter, sort and range values for a purchase RFQ search as a set of independent
 * properties, with no validation or logic beyond storage. Most members are explicit getter and
 * setter pairs over private fields, while the keys, FilterName and PublicSearch are
 * auto-properties. ResetAll is the only method and moves every member to a known baseline. That
 * baseline differs from a freshly constructed instance for the keys, text and entity references,
 * so code that expects the -1 keys and empty-object references must call ResetAll after
 * construction.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.QueryParameters
{
    /// <summary>
    /// <para>
    /// The PurchaseRFQuerySearchCriteria class represents query parameters for purchase RFQ searches.
    /// </para>
    /// </summary>
    public class PurchaseRFQuerySearchCriteria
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
        /// Until assigned, this holds the enum's zero value, which is also what ResetAll restores.
        /// </summary>
        PurchaseOrderDictionary.PurchaseRFQueryDateRangeOptionsEnum purchaseRFQueryDateRangeOptionsEnum;
        public PurchaseOrderDictionary.PurchaseRFQueryDateRangeOptionsEnum PurchaseRFQueryDateRangeOptionsEnum
        {
            get
            {
                return purchaseRFQueryDateRangeOptionsEnum;
            }
            set
            {
                purchaseRFQueryDateRangeOptionsEnum = value;
            }
        }
        /// <summary>
        /// This is the first of three independent sort slots. The class keeps no rule between them,
        /// so the same option may sit in more than one slot.
        /// </summary>
        PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum purchaseRFQuerySortOptionsEnumOne;
        public PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum PurchaseRFQuerySortOptionsEnumOne
        {
            get
            {
                return purchaseRFQuerySortOptionsEnumOne;
            }
            set
            {
                purchaseRFQuerySortOptionsEnumOne = value;
            }
        }
        PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum purchaseRFQuerySortOptionsEnumTwo;
        public PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum PurchaseRFQuerySortOptionsEnumTwo
        {
            get
            {
                return purchaseRFQuerySortOptionsEnumTwo;
            }
            set
            {
                purchaseRFQuerySortOptionsEnumTwo = value;
            }
        }
        PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum purchaseRFQuerySortOptionsEnumThree;
        public PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum PurchaseRFQuerySortOptionsEnumThree
        {
            get
            {
                return purchaseRFQuerySortOptionsEnumThree;
            }
            set
            {
                purchaseRFQuerySortOptionsEnumThree = value;
            }
        }
        /// <summary>
        /// The entity-valued criteria from here through PurchaseRFQStatus are null after
        /// construction and become new, empty instances after ResetAll, so code reading them must
        /// handle both cases.
        /// </summary>
        Catalog catalog;
        public Catalog Catalog
        {
            get
            {
                return catalog;
            }
            set
            {
                catalog = value;
            }
        }
        CatalogCategory catalogCategory;
        public CatalogCategory CatalogCategory
        {
            get
            {
                return catalogCategory;
            }
            set
            {
                catalogCategory = value;
            }
        }
        Division division;
        public Division Division
        {
            get
            {
                return division;
            }
            set
            {
                division = value;
            }
        }
        ItemType itemType;
        public ItemType ItemType
        {
            get
            {
                return itemType;
            }
            set
            {
                itemType = value;
            }
        }
        /// <summary>
        /// SupplierFrom and SupplierTo are held as two separate Party objects; nothing here checks
        /// their order or requires both to be set.
        /// </summary>
        Party supplierFrom;
        public Party SupplierFrom
        {
            get
            {
                return supplierFrom;
            }
            set
            {
                supplierFrom = value;
            }
        }
        Party supplierTo;
        public Party SupplierTo
        {
            get
            {
                return supplierTo;
            }
            set
            {
                supplierTo = value;
            }
        }
        PurchaseRFQStatus purchaseRFQStatus;
        public PurchaseRFQStatus PurchaseRFQStatus
        {
            get
            {
                return purchaseRFQStatus;
            }
            set
            {
                purchaseRFQStatus = value;
            }
        }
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
        /// <summary>
        /// Both date bounds are plain DateTime, not nullable, and start at and reset to
        /// DateTime.MinValue, so a bound left alone reads as MinValue and never as null.
        /// </summary>
        DateTime dateRangeFrom = DateTime.MinValue;
        public DateTime DateRangeFrom
        {
            get
            {
                return dateRangeFrom;
            }
            set
            {
                dateRangeFrom = value;
            }
        }
        DateTime dateRangeTo = DateTime.MinValue;
        public DateTime DateRangeTo
        {
            get
            {
                return dateRangeTo;
            }
            set
            {
                dateRangeTo = value;
            }
        }
        /// <summary>
        /// The item bounds are strings that are null after construction but empty after ResetAll,
        /// so a null check and an empty check give different answers depending on whether a reset
        /// happened.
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
        #endregion

        #region Methods
        /// <summary>
        /// Puts every criterion into one baseline: -1 for keys, empty strings for text, false for
        /// the flag, the enum zero value for the four option slots, new empty entities for
        /// references and DateTime.MinValue for dates.
        /// </summary>
        public void ResetAll()
        {
            this.ReportFilterCriteriaPK = -1;
            this.FilterName = "";
            this.DivisionPK = -1;
            this.ReportTypePK = -1;
            this.PublicSearch = false;
            this.UserPK = -1;
            this.PurchaseRFQueryDateRangeOptionsEnum = default(PurchaseOrderDictionary.PurchaseRFQueryDateRangeOptionsEnum);
            this.PurchaseRFQuerySortOptionsEnumOne = default(PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum);
            this.PurchaseRFQuerySortOptionsEnumTwo = default(PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum);
            this.PurchaseRFQuerySortOptionsEnumThree = default(PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum);
            // References are replaced by new objects rather than set to null, so a reset leaves
            // any instance the caller assigned earlier untouched and simply stops pointing at it.
            this.catalog = new Catalog();
            this.catalogCategory = new CatalogCategory();
            this.division = new Division();
            this.itemType = new ItemType();
            this.supplierFrom = new Party();
            this.supplierTo = new Party();
            this.purchaseRFQStatus = new PurchaseRFQStatus();
            this.exactMatch = false;
            this.dateRangeFrom = DateTime.MinValue;
            this.dateRangeTo = DateTime.MinValue;
            this.itemRangeFrom = string.Empty;
            this.itemRangeTo = string.Empty;
        }
        #endregion
    }
}
