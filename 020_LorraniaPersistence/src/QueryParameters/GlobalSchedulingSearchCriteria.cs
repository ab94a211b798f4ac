/*
 * Holds the filter and sort settings for a global scheduling search: key fields, customer, item
 * and item-class ranges, due and production date ranges, three sort-option slots and several
 * boolean flags. ResetAll sets every property to a known default. Until ResetAll runs, properties
 * hold CLR defaults instead. The key fields are then 0 rather than -1, and the string and entity
 * properties are null rather than empty.
 */
using System;

using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.QueryParameters
{
    public class GlobalSchedulingSearchCriteria
    {
        public int ReportFilterCriteriaPK { get; set; }
        public string FilterName { get; set; }
        public int DivisionPK { get; set; }
        public int ReportTypePK { get; set; }
        public bool PublicSearch { get; set; }
        public int UserPK { get; set; }
        public CustomerGroup CustomerGroup { get; set; }
        public Division Division { get; set; }
        /// <summary>
        /// From and To form pairs of range bounds. ItemClass and Party bounds are entity objects,
        /// while the item range bounds are plain strings.
        /// </summary>
        public ItemClass ItemClassRangeFrom { get; set; }
        public ItemClass ItemClassRangeTo { get; set; }
        public Party CustomerRangeFrom { get; set; }
        public Party CustomerRangeTo { get; set; }

        /// <summary>
        /// Three separate sort-option slots of the same enum type, numbered One to Three. ResetAll
        /// sets all of them to None.
        /// </summary>
        public BusinessObjects.Enums.MiscellaneousDictionary.ProSchedulingSortOptionsEnum ProSchedulingSortOptionsOneEnum { get; set; }
        public BusinessObjects.Enums.MiscellaneousDictionary.ProSchedulingSortOptionsEnum ProSchedulingSortOptionsTwoEnum { get; set; }
        public BusinessObjects.Enums.MiscellaneousDictionary.ProSchedulingSortOptionsEnum ProSchedulingSortOptionsThreeEnum { get; set; }

        /// <summary>
        /// The date bounds are nullable, so a reset can leave each bound unset instead of holding
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? DueDateRangeFrom { get; set; }
        public DateTime? DueDateRangeTo { get; set; }
        public DateTime? ProductionDateRangeFrom { get; set; }
        public DateTime? ProductionDateRangeTo { get; set; }
        public int CellNumber { get; set; }
        public string ItemRangeFrom { get; set; }
        public string ItemRangeTo { get; set; }
        public bool DoNotShowThoseWithFixedSchedules { get; set; }
        public bool DoNotShowThoseSayingDoNotSchedule { get; set; }
        public bool ExactMatch { get; set; }
        public bool SearchByCustomerRange { get; set; }
        public bool SearchByCustomerGroup { get; set; }

        /// <summary>
        /// Sets the key fields to -1, the filter name and item bounds to empty strings, and the
        /// flags to false. It sets CellNumber to 0, not -1, and sets the four date bounds to null.
        /// </summary>
        public void ResetAll()
        {
            ReportFilterCriteriaPK = -1;
            FilterName = "";
            DivisionPK = -1;
            ReportTypePK = -1;
            PublicSearch = false;
            UserPK = -1;
            // The entity properties get new empty instances rather than null, so code that reads
            // their members after a reset does not dereference null.
            CustomerGroup = new CustomerGroup();
            Division = new Division();
            ItemClassRangeFrom = new ItemClass();
            ItemClassRangeTo = new ItemClass();
            CustomerRangeFrom = new Party();
            CustomerRangeTo = new Party();
            ProSchedulingSortOptionsOneEnum = BusinessObjects.Enums.MiscellaneousDictionary.ProSchedulingSortOptionsEnum.None;
            ProSchedulingSortOptionsTwoEnum = BusinessObjects.Enums.MiscellaneousDictionary.ProSchedulingSortOptionsEnum.None;
            ProSchedulingSortOptionsThreeEnum = BusinessObjects.Enums.MiscellaneousDictionary.ProSchedulingSortOptionsEnum.None;
            DueDateRangeFrom = null;
            DueDateRangeTo = null;
            ProductionDateRangeFrom = null;
            ProductionDateRangeTo = null;
            CellNumber = 0;
            ItemRangeFrom = string.Empty;
            ItemRangeTo = string.Empty;
            DoNotShowThoseWithFixedSchedules = false;
            DoNotShowThoseSayingDoNotSchedule = false;
            ExactMatch = false;
            SearchByCustomerRange = false;
            SearchByCustomerGroup = false;
        }
    }
}
