/*
 * Holds the settings for one MRP report search as plain public properties: identifiers for a saved
 * filter and its owner, many on/off flags, optional dates and an expediter number, text filters,
 * and a few object selections. ResetAll puts every property back to a fixed default, so one
 * instance can be cleared and reused between searches.
 */
using System;
using Lorrania.BusinessObjects;
using static Lorrania.BusinessObjects.Enums.WorkOrderDictionary;
using CysaVio;

namespace Lorrania.Persistence.QueryParameters
{
    /// <summary>
    /// A new instance holds the language defaults (0, false, null), not the -1 keys, empty strings
    /// and fresh MRP that ResetAll writes, so code that expects those values must call ResetAll
    /// after constructing it.
    /// </summary>
    public class MRPMainSearchCriteria
    {
        /// <summary>
        /// ResetAll sets this key and the other integer keys to -1 rather than 0.
        /// </summary>
        public int ReportFilterCriteriaPK { get; set; }
        public string FilterName { get; set; }
        public int ReportTypePK { get; set; }
        public int DivisionPK { get; set; }
        public bool PublicSearch { get; set; }
        public int UserPK { get; set; }
 
        /// <summary>
        /// ResetAll replaces this with a new MRP instance, so any other reference to the previous
        /// object keeps its old state.
        /// </summary>
        public MRP MRP { get; set; }
        public bool DisplayForecastOrders { get; set; }
        public bool DisplayPlannedOrders { get; set; }
        public bool DoNotDisplayReworkOrders { get; set; }
        public bool DoNotDisplayRMAOrders { get; set; }
        public bool ExcludeAllWorkOrders { get; set; }
        public bool IncludeWorkOrdersOnly { get; set; }
        public bool MakeComponetEndOnStartDate { get; set; }
        public bool SplitSalesQuantity { get; set; }
        public CustomerGroup CustomerGroup { get; set; }
        /// <summary>
        /// ResetAll assigns the underlying value 0, which C# allows for any enum even when no named
        /// member has that value.
        /// </summary>
        public MRPDateOptionsEnum MRPDateOptionsEnum { get; set; }
        public ItemClass ItemClass { get; set; }
        public Party SingleCustomer { get; set; }
        public bool AllBool { get; set; }
        public bool AssemblyQueryBool { get; set; }
        public bool CustomerGroupBool { get; set; }
        public bool SingleCustomerBool { get; set; }
        public bool SingleJobNumberBool { get; set; }
        public bool SingleJobNumberAndLotBool { get; set; }
        public bool SinglePONumberBool { get; set; }
        public bool AndDetailsNeededGTZero { get; set; }
        public bool DisplayForecastItemsOnly { get; set; }
        public bool DisplayPlannedItemsOnly { get; set; }
        public bool DoNotDisplayWhenQtyOnHandGTQtyAllocated { get; set; }
        public bool DisplayPullOnly { get; set; }
        public bool Exclude { get; set; }
        public bool FilterPickedItems { get; set; }
        public bool IncludeForecast { get; set; }
        public bool IncludePlanned { get; set; }
        public bool QuantityNeededGTZero { get; set; }
        public bool SubtractOutStrappedFromNetOnHand { get; set; }
        /// <summary>
        /// Both dates are nullable and become null on reset; nothing here checks that FromDate
        /// falls before ToDate.
        /// </summary>
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public int? ExpediterIntegerUpDown { get; set; }
        /// <summary>
        /// These text filters are null on a new instance but string.Empty after ResetAll, so
        /// readers may see either value for "no filter".
        /// </summary>
        public string PartNumber { get; set; }
        public string Planner { get; set; }
        public string SingleJobNumber { get; set; }
        public string SingleLot { get; set; }
        public string SinglePONumber { get; set; }
        /// <summary>
        /// Assigns every property in turn; the setters are auto-properties with no side effects, so
        /// the order of these assignments does not change the result.
        /// </summary>
        public void ResetAll()
        {
            ReportFilterCriteriaPK = -1;
            DivisionPK = -1;
            FilterName = "";
            ReportTypePK = -1;
            PublicSearch = false;
            UserPK = -1;

            MRP = new MRP();
            DisplayForecastOrders = false;
            DisplayPlannedOrders = false;
            DoNotDisplayReworkOrders = false;
            DoNotDisplayRMAOrders = false;
            ExcludeAllWorkOrders = false;
            IncludeWorkOrdersOnly = false;
            MakeComponetEndOnStartDate = false;
            SplitSalesQuantity = false;
            CustomerGroup = null;
            MRPDateOptionsEnum = 0;
            ItemClass = null;
            SingleCustomer = null;
            AllBool = false;
            AssemblyQueryBool = false;
            CustomerGroupBool = false;
            SingleCustomerBool = false;
            SingleJobNumberBool = false;
            SingleJobNumberAndLotBool = false;
            SinglePONumberBool = false;
            AndDetailsNeededGTZero = false;
            DisplayForecastItemsOnly = false;
            DisplayPlannedItemsOnly = false;
            DoNotDisplayWhenQtyOnHandGTQtyAllocated = false;
            DisplayPullOnly = false;
            Exclude = false;
            FilterPickedItems = false;
            IncludeForecast = false;
            IncludePlanned = false;
            QuantityNeededGTZero = false;
            SubtractOutStrappedFromNetOnHand = false;
            FromDate = null;
            ToDate = null;
            ExpediterIntegerUpDown = null;
            PartNumber = string.Empty;
            Planner = string.Empty;
            SingleJobNumber = string.Empty;
            SingleLot = string.Empty;
            SinglePONumber = string.Empty;
        }
    }
}
