namespace Lorrania.PreventiveMaintenance.Reports.Design
{
    /// <summary>
    /// Maintenance work order schedule (report type 014002): the work orders the screen prints with their type, priority and dates.
    /// </summary>
    public class MaintenanceWorkOrderReport : Lorrania.Controls.LorraniaReportLayout
    {
        public MaintenanceWorkOrderReport()
            : base(landscape: false, "Maintenance Work Order Schedule", "Work Order #", "MachineMaintenanceScheduleWorkOrderNumber", "Type", "MachineMaintenanceScheduleType.Description", "Priority", "MachineMaintenancePriority.Description", "Start", "StartDateTime", "End", "EndDateTime")
        {
        }
    }
}
