/*
 * Holds the filter, sort and saved-filter settings for an inventory reorder report search as plain
 * settable properties. ResetAll puts every property back to a no-selection state. Until it is
 * called, reference-typed properties are null and numbers are zero, so reading values such as
 * Catalog.Id would throw.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.QueryParameters
{
    /// <summary>
    /// Search criteria for Inventory Reorder Report
    /// </summary>
    public class InventoryQuantityControlCriteria
    {
        public int ReportFilterCriteriaPK { get; set; }
        public string FilterName { get; set; }
        public int DivisionPK { get; set; }
        public int ReportTypePK { get; set; }
        public bool PublicSearch { get; set; }
        public int UserPK { get; set; }


        public Catalog Catalog { get; set; }
        public CatalogCategory CatalogCategory { get; set; }
        public CustomerGroup CustomerGroup { get; set; }
        public Division Division { get; set; }
        public ItemType ItemType { get; set; }
        public ItemClass ItemClassRangeFrom { get; set; }
        public ItemClass ItemClassRangeTo { get; set; }
        public Location LocationRangeFrom { get; set; }
        public Location LocationRangeTo { get; set; }
        public LocationType LocationType { get; set; }
        public Party CustomerRangeFrom { get; set; }
        public Party CustomerRangeTo { get; set; }
        /// <summary>
        /// Nullable so that "no inventory option chosen" can be told apart from every real enum
        /// value. ResetAll sets it to null.
        /// </summary>
        public ItemDictionary.InventoryOptionsDictionaryEnum? InventoryOptionsDictionaryEnum { get; set; }
        public ItemDictionary.InventorySortOptionsEnum InventorySortOptionsEnumOne { get; set; }
        public ItemDictionary.InventorySortOptionsEnum InventorySortOptionsEnumTwo { get; set; }
        public ItemDictionary.InventorySortOptionsEnum InventorySortOptionsEnumThree { get; set; }
        public ItemDictionary.InventorySortOptionsEnum InventorySortOptionsEnumFour { get; set; }
        public string ItemRangeFrom { get; set; }
        public string ItemRangeTo { get; set; }
        public bool ExactMatch { get; set; }
        public bool SearchByCustomerRange { get; set; }
        public bool SearchByCustomerGroup { get; set; }
        public bool Supplier { get; set; }

        /// <summary>
        /// Uses -1 for key fields with no selection. Lookup fields get fresh empty objects so their
        /// Id can be read without a null check, and text and flags get empty strings and false.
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
            ItemClassRangeFrom = new ItemClass();
            ItemClassRangeTo = new ItemClass();
            CustomerGroup = new CustomerGroup();
            CustomerRangeFrom = new Party();
            CustomerRangeTo = new Party();
            Division = new Division();
            ItemType = new ItemType();
            LocationRangeFrom = new Location();
            LocationRangeTo = new Location();
            LocationType = new LocationType();
            // Both item range ends become empty strings, not null.
            ItemRangeFrom = string.Empty;
            ItemRangeTo = string.Empty;
            ExactMatch = false;
            SearchByCustomerRange = false;
            SearchByCustomerGroup = false;
            Supplier = false;
            InventoryOptionsDictionaryEnum = null;
            // Each of the four sort keys goes back to the enum's zero value, whichever member that
            // is.
            InventorySortOptionsEnumOne = default(ItemDictionary.InventorySortOptionsEnum);
            InventorySortOptionsEnumTwo = default(ItemDictionary.InventorySortOptionsEnum);
            InventorySortOptionsEnumThree = default(ItemDictionary.InventorySortOptionsEnum);
            InventorySortOptionsEnumFour = default(ItemDictionary.InventorySortOptionsEnum);

        }
    }
}
