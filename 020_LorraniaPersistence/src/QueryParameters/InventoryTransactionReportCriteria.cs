/*
 * Carries the filter settings for an inventory transaction report: saved-filter fields (key, name,
 * division key, report type, owner, public flag), item, class, type and location ranges, a
 * transaction type, up to three sort options, a date range and an exact-match flag. ResetAll
 * returns each setting to a default value.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.QueryParameters
{
    public class InventoryTransactionReportCriteria
    {
        public int ReportFilterCriteriaPK { set; get; }

        public string FilterName { set; get; }

        public int DivisionPK { set; get; }

        public int ReportTypePK { set; get; }

        public bool PublicSearch { set; get; }

        public int UserPK { set; get; }

        public Division Division { set; get; }

        public ItemInventoryTransactionType ItemInventoryTransactionType { set; get; }

        public ItemClass ItemClassRangeFrom { set; get; }

        public ItemClass ItemClassRangeTo { set; get; }

        public ItemType ItemType { set; get; }

        public Location LocationRangeFrom { set; get; }

        public Location LocationRangeTo { set; get; }

        public LocationType LocationType { set; get; }

        public ItemDictionary.InventoryTransactionSortOptionsEnum InventoryTransactionSortOptionsEnumOne { set; get; }

        public ItemDictionary.InventoryTransactionSortOptionsEnum InventoryTransactionSortOptionsEnumTwo { set; get; }

        public ItemDictionary.InventoryTransactionSortOptionsEnum InventoryTransactionSortOptionsEnumThree { set; get; }

        public DateTime DateRangeFrom { set; get; }

        public DateTime DateRangeTo { set; get; }

        public string ItemRangeFrom { set; get; }

        public string ItemRangeTo { set; get; }

        public bool ExactMatch { set; get; }

        public void ResetAll()
        {
            // Keys reset to -1 rather than 0, and the filter name to an empty string.
            ReportFilterCriteriaPK = -1;
            FilterName = "";
            DivisionPK = -1;
            ReportTypePK = -1;
            PublicSearch = false;
            UserPK = -1;
            // Reference filters get fresh empty instances, not null, so after a reset each of them
            // can be read without a null check.
            Division = new Division();
            ItemInventoryTransactionType = new ItemInventoryTransactionType();
            ItemClassRangeFrom = new ItemClass();
            ItemClassRangeTo = new ItemClass();
            ItemType = new ItemType();
            LocationRangeFrom = new Location();
            LocationRangeTo = new Location();
            LocationType = new LocationType();
            // Each of the three sort slots ends up as None.
            InventoryTransactionSortOptionsEnumOne = ItemDictionary.InventoryTransactionSortOptionsEnum.None;
            InventoryTransactionSortOptionsEnumOne = ItemDictionary.InventoryTransactionSortOptionsEnum.None;
            InventoryTransactionSortOptionsEnumTwo = ItemDictionary.InventoryTransactionSortOptionsEnum.None;
            InventoryTransactionSortOptionsEnumTwo = ItemDictionary.InventoryTransactionSortOptionsEnum.None;
            InventoryTransactionSortOptionsEnumThree = ItemDictionary.InventoryTransactionSortOptionsEnum.None;
            InventoryTransactionSortOptionsEnumThree = ItemDictionary.InventoryTransactionSortOptionsEnum.None;
            // The dates span from SqlDateTime's minimum to its maximum, the full range that SQL
            // Server datetime columns can hold, so a reset range covers every storable date.
            DateRangeFrom = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            DateRangeTo = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
            // Item bounds reset to empty strings, and exact matching is turned off.
            ItemRangeFrom = string.Empty;
            ItemRangeTo = string.Empty;
            ExactMatch = false;
        }
    }
}
