/*
 * Carries the settings for a work order bill-of-materials report: saved-filter identity, owner and
 * visibility, lookup objects for catalog, category, division, item and item type, a customer
 * range, an assembly BOM status, release, date and three sort selections, a date range, a cell
 * number and a production-hold flag. Nothing here runs a query. ResetAll sets every property to a
 * fixed starting value; until it runs, the reference properties are null, the released option is
 * null and the other enums hold their zero value.
 */
using System;
using Lorrania.BusinessObjects;
using static Lorrania.BusinessObjects.Enums.WorkOrderDictionary;
using System.Data.SqlTypes;

namespace Lorrania.Persistence.QueryParameters
{
    public class WorkOrderBOMReportCriteria
    {
        public int ReportFilterCriteriaPK {get; set;}
        public string FilterName { get; set; }
        public int DivisionPK { get; set; }
        public int ReportTypePK { get; set; }
        public bool PublicSearch { get; set; }  //T = public else private (to User only)
        public int UserPK {get; set;}


        public Catalog Catalog { get; set; }
        public CatalogCategory CatalogCategory { get; set; }
        public Division Division { get; set; }
        public Item Item { get; set; }
        public ItemType ItemType { get; set; }

        public Party CustomerRangeFrom { get; set; }
        public Party CustomerRangeTo { get; set; }

        public WorkOrderAssemblyBOMStatus WorkOrderAssemblyBOMStatus { get; set; }

        /// <summary>
        /// This is the only nullable option enum, so it alone can hold null, but ResetAll sets it
        /// to All rather than null.
        /// </summary>
        public WorkOrderReleasedOptionsEnum? WO4WorkOrderReportReleasedOptionsEnum { get; set; }
        public WorkOrderBOMDateOptionsEnum WorkOrderBOMDateOptionsEnum { get; set; }
        /// <summary>
        /// The three sort selections share one enum type, and ResetAll gives all three the same
        /// value, AssemblyItemCode.
        /// </summary>
        public WorkOrderBOMSortOptionsEnum WorkOrderBOMSortOptionsOneEnum { get; set; }
        public WorkOrderBOMSortOptionsEnum WorkOrderBOMSortOptionsTwoEnum { get; set; }
        public WorkOrderBOMSortOptionsEnum WorkOrderBOMSortOptionsThreeEnum { get; set; }

        public DateTime DateRangeFrom { get; set; }
        public DateTime DateRangeTo { get; set; }

        public int CellNumber { get; set; }

        public bool IncludeProductionHold { get; set; }

        /// <summary>
        /// This function should clear all the search criteria arguments.
        /// </summary>
        public void ResetAll()
        {
	        this.ReportFilterCriteriaPK = -1;
            this.FilterName = "";
            this.DivisionPK = -1;
            this.ReportTypePK = -1;
            this.PublicSearch = false;
            this.UserPK = -1;
            
            // Each lookup gets a fresh default-constructed object instead of null, so code that
            // reads a property such as Catalog after a reset gets an object rather than a null
            // reference.
            this.Catalog = new Catalog();
            this.CatalogCategory = new CatalogCategory();
            this.CustomerRangeFrom = new Party();
            this.CustomerRangeTo = new Party();
            this.Division = new Division();
            this.Item = new Item();
            this.ItemType = new ItemType();
            this.WorkOrderAssemblyBOMStatus = new WorkOrderAssemblyBOMStatus();
            this.WO4WorkOrderReportReleasedOptionsEnum = WorkOrderReleasedOptionsEnum.All;
            this.WorkOrderBOMDateOptionsEnum = WorkOrderBOMDateOptionsEnum.ActualStartDate;
            this.WorkOrderBOMSortOptionsOneEnum = WorkOrderBOMSortOptionsEnum.AssemblyItemCode;
            this.WorkOrderBOMSortOptionsTwoEnum = WorkOrderBOMSortOptionsEnum.AssemblyItemCode;
            this.WorkOrderBOMSortOptionsThreeEnum = WorkOrderBOMSortOptionsEnum.AssemblyItemCode;

            // SqlDateTime.MinValue is used because DateTime.MinValue is earlier than SqlDateTime
            // can hold; together with DateTime.MaxValue, the default range admits every date.
            this.DateRangeFrom = SqlDateTime.MinValue.Value;
            this.DateRangeTo = DateTime.MaxValue;
            this.CellNumber = 0; //default no cell given
            this.IncludeProductionHold = false;
	    }
    
    }
}
