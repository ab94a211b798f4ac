/*
 * Holds the filter settings for a work-order work-center loading search, including the saved
 * filter's key, name and visibility. ResetAll puts the date option, status, sort order, view
 * option, selected entities, date range and text filters back to defaults.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using System.Data.SqlTypes;

namespace Lorrania.Persistence.QueryParameters
{
    public class WorkOrderWorkCenterLoadingSearchCriteria
    {
        /// <summary>
        /// ResetAll clears this key, FilterName and PublicSearch, but leaves DivisionPK,
        /// ReportTypePK and UserPK as they are.
        /// </summary>
        public int ReportFilterCriteriaPK { get; set; }
        public string FilterName { get; set; }
        public int DivisionPK { get; set; }
        public int ReportTypePK { get; set; }
        public bool PublicSearch { get; set; }
        public int UserPK { get; set; }


        public WorkOrderDictionary.WorkOrderWorkCenterLoadingDateOptionsEnum WorkOrderWorkCenterLoadingDateOptionsEnum { get; set; }
        public WorkOrderDictionary.WorkOrderWorkCenterStatusEnum WorkOrderWorkCenterStatusEnum { get; set; }
        /// <summary>
        /// The three sort keys are nullable. ResetAll sets all three to OrderDate rather than
        /// leaving them null.
        /// </summary>
        public WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum? WorkOrderWorkCenterSortOptionsEnumOne { get; set; }
        public WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum? WorkOrderWorkCenterSortOptionsEnumTwo { get; set; }
        public WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum? WorkOrderWorkCenterSortOptionsEnumThree { get; set; }
        public CommonViewOptionsEnum CommonViewOptionsEnum { get; set; }
        public Division Division { get; set; }
        public ItemType ItemType { get; set; }
        public WorkCenter WorkCenter { get; set; }
        public WorkOrderStatus WorkOrderStatus { get; set; }
        public DateTime DateRangeFrom { get; set; }
        public DateTime DateRangeTo { get; set; }
        public int CellNumber { get; set; }
        public string Material { get; set; }
        public bool DoNotShowWOAlreadyAssignedToNest { get; set; }


        public void ResetAll()
        {
           // Defaults: filter on ready date and running status, and show all under the common view
           // option.
           this.WorkOrderWorkCenterLoadingDateOptionsEnum = WorkOrderDictionary.WorkOrderWorkCenterLoadingDateOptionsEnum.ReadyDate;
           this.WorkOrderWorkCenterStatusEnum = WorkOrderDictionary.WorkOrderWorkCenterStatusEnum.Running;
           this.WorkOrderWorkCenterSortOptionsEnumOne = WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum.OrderDate;
           this.WorkOrderWorkCenterSortOptionsEnumTwo = WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum.OrderDate;
           this.WorkOrderWorkCenterSortOptionsEnumThree = WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum.OrderDate;
           this.CommonViewOptionsEnum = CommonViewOptionsEnum.All;
           // Fresh empty objects replace the selected Division, ItemType, WorkCenter and
           // WorkOrderStatus, so after a reset these properties are non-null.
           this.Division = new Division();
           this.ItemType = new ItemType();
           this.WorkCenter = new WorkCenter();
           this.WorkOrderStatus = new WorkOrderStatus();
           // The range starts at the smallest value a SQL Server datetime holds, because
           // DateTime.MinValue falls below that type's range. The end is DateTime.MaxValue, so the
           // default range has no practical bound on either side.
           this.DateRangeFrom = SqlDateTime.MinValue.Value;
           this.DateRangeTo = DateTime.MaxValue;
           this.CellNumber = 0;
           this.Material = string.Empty;
           this.DoNotShowWOAlreadyAssignedToNest = false;
           this.ReportFilterCriteriaPK = 0;
           this.FilterName = string.Empty;
           this.PublicSearch = false;
         
        }
    }
}
