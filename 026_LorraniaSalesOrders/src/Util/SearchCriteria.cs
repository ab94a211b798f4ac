/*
 * Holds the settings of a search or report filter as plain settable properties: keys, from/to
 * ranges, four sort slots, a date range, status options and summary flags. ResetAll moves every
 * property to its "not chosen" value. A freshly constructed instance instead has the language
 * defaults (0, false, null, DateTime.MinValue) until ResetAll is called.
 */
using System;

namespace Lorrania.SalesOrders.Util
{
    public class SearchCriteria
    {
        public int ReportFilterCriteriaPK  {get; set;}
        public string FilterName  {get; set;}
        public int DivisionPK  {get; set;}
        public int ModulePK { get; set; }
        public bool PublicSearch  {get; set;}
        public int UserPK  {get; set;}
        public int CatalogPK  {get; set;}
        public int CatalogCatagoryPK  {get; set;}
        public int ClassRangeFromPK  {get; set;}
        public int ClassRangeToPK  {get; set;}
        public int SortCriteriaOne  {get; set;}
        public int SortCriteriaTwo  {get; set;}
        public int SortCriteriaThree  {get; set;}
        public int SortCriteriaFour  {get; set;}
        public int CustomerGroupPK { get; set; }
        public int CustomerRangeFromPK { get; set; }
        public int CustomerRangeToPK { get; set; }
        public DateTime DateRangeFrom { get; set; }
        public DateTime DateRangeTo { get; set; }
        public int DateOptions { get; set; }
        public int Expediter  {get; set;}
        public bool IncludeRMAs  {get; set;}
        public int InventoryOptions  {get; set;}
        public int ItemRangeFromPK  {get; set;}
        public int ItemRangeToPK  {get; set;}
        public int LocationRangeFromPK  {get; set;}
        public int LocationRangeToPK  {get; set;}
        public int OrderStatus  {get; set;}
        public int OrderReleaseStatus  {get; set;}
        public int POStatus  {get; set;}
        public bool SearchByCustomerRange { get; set; }
        public bool SearchByCustomerGroup { get; set; }
        public bool SummaryByLots  {get; set;}
        public bool SummaryByCustomer  {get; set;}
        public bool SummaryByPeriod  {get; set;}
        public int ViewType  {get; set;}
        public string ViewTypeString  {get; set;}

        /// <summary>
        /// Every integer except Expediter becomes -1, so a reset key can be told apart from the 0 a
        /// new instance holds. Flags all become false.
        /// </summary>
        public void ResetAll()
        {
            ReportFilterCriteriaPK = -1;
            // FilterName and ViewTypeString become empty, so neither is null after a reset, unlike
            // on a fresh instance.
            FilterName = "";
            DivisionPK = -1;
            ModulePK = -1;
            PublicSearch = false;
            UserPK = -1;
            CatalogPK = -1;
            CatalogCatagoryPK = -1;
            ClassRangeFromPK = -1;
            ClassRangeToPK = -1;
            SortCriteriaOne = -1;
            SortCriteriaTwo = -1;
            SortCriteriaThree = -1;
            SortCriteriaFour = -1;
            CustomerGroupPK = -1;
            CustomerRangeFromPK = -1;
            CustomerRangeToPK = -1;
            // DateTime.MinValue is also a new instance's default, so a reset date range cannot be
            // told apart from one that was never set.
            DateRangeFrom = DateTime.MinValue;
            DateRangeTo = DateTime.MinValue;
            DateOptions = -1;
            // Expediter is the only integer reset to 0 instead of -1.
            Expediter = 0;
            IncludeRMAs = false;
            InventoryOptions = -1;
            ItemRangeFromPK = -1;
            ItemRangeToPK = -1;
            LocationRangeFromPK = -1;
            LocationRangeToPK = -1;
            OrderStatus = -1;
            OrderReleaseStatus = -1;
            POStatus = -1;
            SearchByCustomerRange = false;
            SearchByCustomerGroup = false;
            SummaryByLots = false;
            SummaryByCustomer = false;
            SummaryByPeriod = false;
            ViewType = -1;
            ViewTypeString = string.Empty;
        }
    }
}
