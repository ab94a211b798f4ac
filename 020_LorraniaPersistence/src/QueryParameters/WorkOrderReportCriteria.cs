/*
 * Holds the filter, sort and view choices for a work order report as plain settable properties.
 * They are grouped into identity fields, range and sort values, and extra switches. The class has
 * no constructor, so a new instance starts with language defaults: null references and strings,
 * zero ints, zero-valued enums and DateTime.MinValue. ResetAll overwrites every property with
 * blank-search values instead, so callers that want those values must call it.
 */
using System;
using System.Data.SqlTypes;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using static Lorrania.BusinessObjects.Enums.WorkOrderDictionary;

namespace Lorrania.Persistence.QueryParameters
{
    public class WorkOrderReportCriteria
    {
        // non-user inputs
        #region properties required by classes other than this to handle users input

        public int ReportFilterCriteriaPK { get; set; }
        public string FilterName { get; set; }
        public int DivisionPK { get; set; }
        public int ReportTypePK { get; set; }
        public bool PublicSearch { get; set; }
        public int UserPK { get; set; }
       
        #endregion

        #region Sort options object - Values/Display only


        public CustomerGroup CustomerGroup { get; set; }
        public Division Division { get; set; }
        public ItemClass ItemClassRangeFrom { get; set; }
        public ItemClass ItemClassRangeTo { get; set; }
        public Party CustomerRangeFrom { get; set; }
        public Party CustomerRangeTo { get; set; }
        public WorkOrderStatus WorkOrderStatus { get; set; }
        /// <summary>
        /// Unlike the other option enums this one is nullable; ResetAll sets it to NoneSelected, so
        /// it is null only if a caller assigns null.
        /// </summary>
        public WorkOrderReleasedOptionsEnum? WorkOrderReleasedOptionsEnum { get; set; }
        public WorkOrderDateRangeOptionsEnum WorkOrderDateRangeOptionsEnum { get; set; }
        public CommonViewOptionsEnum CommonViewOptionsEnum { get; set; }
        /// <summary>
        /// The three sort slots are set independently, and nothing here stops two slots from
        /// holding the same option.
        /// </summary>
        public WorkOrderSortOptionsEnum WorkOrderSortOptionsOneEnum { get; set; }
        public WorkOrderSortOptionsEnum WorkOrderSortOptionsTwoEnum { get; set; }
        public WorkOrderSortOptionsEnum WorkOrderSortOptionsThreeEnum { get; set; }
        public DateTime DateRangeFrom { get; set; }
        public DateTime DateRangeTo { get; set; }
        public int CellNumber { get; set; }
        public int Expediter { get; set; }
        public int OverEstimateRangeFrom { get; set; }
        public int OverEstimateRangeTo { get; set; }
        public string ItemRangeFrom { get; set; }
        public string ItemRangeTo { get; set; }
        #endregion

        #region Other Options
        public string ViewTypeString { get; set; }
        public bool ExactMatch { get; set; }
        public bool ExplodeAssembly { get; set; }
        public bool SearchByCustomerGroup { get; set; }
        public bool SearchByCustomerRange { get; set; }
        #endregion


        /// <summary>
        /// Resets to a blank search: no filter name, -1 keys, empty lookup objects, no sort, the
        /// AllOpen view, the widest date window and every switch off.
        /// </summary>
        public void ResetAll()
        {
            ReportFilterCriteriaPK = -1;
            FilterName = "";
            
            DivisionPK = -1;
            ReportTypePK = -1;
            PublicSearch = false;
            UserPK = -1;
            // Each reference property gets a new empty object instead of null, so member access on
            // these after a reset does not meet a null reference.
            CustomerGroup = new CustomerGroup();
            Division = new Division();
            ItemClassRangeFrom = new ItemClass();
            ItemClassRangeTo = new ItemClass();
            CustomerRangeFrom = new Party();
            CustomerRangeTo = new Party();
            WorkOrderStatus = new WorkOrderStatus();
            WorkOrderReleasedOptionsEnum = Lorrania.BusinessObjects.Enums.WorkOrderDictionary.WorkOrderReleasedOptionsEnum.NoneSelected;
            WorkOrderDateRangeOptionsEnum = WorkOrderDateRangeOptionsEnum.NoneValue;
            CommonViewOptionsEnum = CommonViewOptionsEnum.AllOpen;
            WorkOrderSortOptionsOneEnum = WorkOrderSortOptionsEnum.NoneValue;
            WorkOrderSortOptionsTwoEnum = WorkOrderSortOptionsEnum.NoneValue;
            WorkOrderSortOptionsThreeEnum = WorkOrderSortOptionsEnum.NoneValue;
            // The lower bound is the smallest value SqlDateTime accepts, which is later than
            // DateTime.MinValue and can be sent to a SQL datetime column without going out of
            // range.
            DateRangeFrom = SqlDateTime.MinValue.Value;
            DateRangeTo = DateTime.MaxValue;
            CellNumber = 0;
            Expediter = 0;
            OverEstimateRangeFrom = 0;
            OverEstimateRangeTo = 0;
            ItemRangeFrom = string.Empty;
            ItemRangeTo = string.Empty;
            ViewTypeString = string.Empty;
            ExactMatch = false;
            ExplodeAssembly = false;
            SearchByCustomerGroup = false;
            SearchByCustomerRange = false;
        }
    }
}
