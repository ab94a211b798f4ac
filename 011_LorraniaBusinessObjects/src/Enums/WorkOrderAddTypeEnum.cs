namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// Where the jobs of a new work order come from; the new work order window sets up its grid for
    /// InventoryReport (the inventory report's SingleJobNumber) and MRPScheduleReport (MRP's WorkOrder).
    /// </summary>
    public enum WorkOrderAddTypeEnum
    {
        InventoryReport, MRPScheduleReport, NewFromJobNumber,
        SingleJobNumber = InventoryReport, WorkOrder = MRPScheduleReport
    }
}
