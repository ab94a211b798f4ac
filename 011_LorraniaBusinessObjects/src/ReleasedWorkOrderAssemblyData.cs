namespace Lorrania.BusinessObjects
{
    /// <summary>
    /// Row of a released work order's assembly offered for labor collection (kiosk); it carries the
    /// same flattened columns as WorkOrderAssemblyData.
    /// </summary>
    public class ReleasedWorkOrderAssemblyData : WorkOrderAssemblyData
    {
    }
}
