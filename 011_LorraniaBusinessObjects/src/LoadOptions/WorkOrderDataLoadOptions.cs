/*
 * Flags choosing which of a work order's related records load with it, from party and division
 * through certifications and router to totals and status. Three flags reach one step further,
 * loading from a related record rather than from the work order itself.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class WorkOrderDataLoadOptions : BaseDataLoadOptions<WorkOrder>
    {
        #region Boolean Properties
        public bool PartyLoadWithWorkOrder { get; set; }
        public bool DivisionLoadWithWorkOrder { get; set; }
        public bool DivisionParameterLoadWithDivision { get; set; }
        public bool ItemLoadWithWorkOrder { get; set; }
        public bool ItemInventoryLoadWithItem { get; set; }
        public bool HardwareCertificationLoadWithWorkOrder { get; set; }
        public bool MaterialCertificationLoadWithWorkOrder { get; set; }
        public bool OutsideProcessingLoadWithWorkOrder { get; set; }
        public bool RouterLoadWithWorkOrder { get; set; }
        public bool ItemLoadWithRouter { get; set; }
        public bool WorkOrderTotalLoadWithWorkOrder { get; set; }
        public bool WorkOrderStatusLoadWithWorkOrder { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Sets nothing, so every flag starts false.
        /// </summary>
        public WorkOrderDataLoadOptions() { }
        #endregion
    }
}
