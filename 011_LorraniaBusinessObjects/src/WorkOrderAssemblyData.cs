/*
 * Holds one work-order assembly row, flattened with values from its work order, release, router,
 * customer, labor status and prior assembly. The Material property reads SortingBOM and returns
 * one of three stored description fields, so SortingBOM and the descriptions should be set before
 * Material is read.
 */
using System;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.BusinessObjects
{
    public class WorkOrderAssemblyData
    {
        #region Properties

        public int WorkOrderAssembly_WorkOrderAssemblyPK { get; set; }
        public int? WorkOrderAssembly_SequenceNumber { get; set; }
        public decimal? WorkOrderAssembly_TotalEstimatedHours { get; set; }       
        public bool WorkOrderAssembly_DefaultMachinesExist { get; set; }
        public int? WorkOrderAssembly_WorkCenterFK { get; set; }
        public DateTime? WorkOrder_DueDate { get; set; }
        public string WorkOrder_WorkOrderNumber { get; set; }
        public int? WorkOrder_Priority { get; set; }
        public string Customer_Name { get; set; }
        public string WorkOrderReleaseItem_PartNumber { get; set; }
        public DateTime? WorkOrderRelease_DueDate { get; set; }
        public decimal WorkOrderRelease_QuantityToFabricate { get; set; }
        public string Router_RouterNumber { get; set; }
        public string WorkOrderAssemblyLaborStatus_Description { get; set; }
        public string PriorWorkOrderAssembly_WorkCenter { get; set; }
        public decimal PriorWorkOrderAssembly_TotalEstimatedHours { get; set; }

        public BOMSorting? SortingBOM { get; set; }
        public string Material
        {
            get
            {
                // A null SortingBOM, or any value other than the three cases below, gives an empty
                // string; for example, SortingBOM = Hardware returns Material_HardwareDescription,
                // which can itself be null.
                if( !SortingBOM.HasValue) return "";

                switch (SortingBOM)
                {
                    case BOMSorting.Material: return Material_MaterialDescription;
                    case BOMSorting.Hardware: return Material_HardwareDescription;
                    case BOMSorting.OutsideProcessing: return Material_OutsideProcessingDescription;
                    default: return "";
                }
            }
        }
        /// <summary>
        /// Material reads only the description matching SortingBOM.
        /// </summary>
        public string Material_MaterialDescription { get; set; }
        public string Material_HardwareDescription { get; set; }
        public string Material_OutsideProcessingDescription { get; set; }
        #endregion
    }
}
