/*
 * Holds one work-order release row for display, with a Material column whose text is picked from
 * three description fields by the chosen BOM sorting. Callers fill every field; nothing here sets
 * ChangesMade or the assembly list.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using Lorrania.BusinessObjects.Enums;
namespace Lorrania.BusinessObjects
{
    public class WorkOrderReleaseData
    {
        #region "Changes"
        public bool ChangesMade { get; set; }
        #endregion
        public int WorkOrderRelease_WorkOrderReleasePK { get; set; }
        public int? WorkOrderRelease_CellFK { get; set; }
        public DateTime? WorkOrder_DueDate { get; set; }
        public String WorkOrder_WorkOrderNumber { get; set; }
        public int? WorkOrder_Priority { get; set; }
        public String Customer_Name { get; set; }
        public String WorkOrderReleaseItem_PartNumber { get; set; }
        public DateTime? WorkOrderRelease_DueDate { get; set; }
        public Decimal WorkOrderRelease_QuantityToFabricate { get; set; }
        public String Router_RouterNumber { get; set; }
        public BOMSorting? SortingBOM { get; set; }
        /// <summary>
        /// Read-only and computed on each read, so it follows any later change to SortingBOM or to
        /// the three description properties.
        /// </summary>
        public String Material
        {
            get
            {
                // When no sorting is chosen, the result is an empty string rather than null.
                if (SortingBOM == null)
                {
                    return "";
                }
                // Example: with SortingBOM set to Hardware, the value is whatever
                // Material_HardwareDescription holds, which may itself be null.
                switch (SortingBOM.Value)
                {
                    case BOMSorting.Material:
                        return Material_MaterialDescription;

                    case BOMSorting.Hardware:
                        return Material_HardwareDescription;

                    case BOMSorting.OutsideProcessing:
                        return Material_OutsideProcessingDescription;

                    // Any other BOMSorting value also yields an empty string.
                    default:
                        return "";
                }
            }
        }

        public String Material_MaterialDescription { get; set; }
        public String Material_HardwareDescription { get; set; }
        public String Material_OutsideProcessingDescription { get; set; }
        public List<WorkOrderAssemblyData> WOAssemblyDataOrderedList { get; set; }
    }
}
