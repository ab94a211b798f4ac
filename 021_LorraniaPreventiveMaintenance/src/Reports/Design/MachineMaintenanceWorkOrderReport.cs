namespace Lorrania.PreventiveMaintenance.Reports.Design
{
    /// <summary>
    /// Maintenance work order list (report type 014001) of the work orders the screen prints.
    /// </summary>
    public class MachineMaintenanceWorkOrderReport : Lorrania.Controls.LorraniaReportLayout
    {
        public MachineMaintenanceWorkOrderReport()
            : base(landscape: false, "Maintenance Work Orders", "Work Order #", "MachineMaintenanceScheduleWorkOrderNumber", "Machine", "Machine.MachineDescription", "Name", "Name", "Due", "DueDateTime", "Status", "MachineMaintenanceScheduleWorkOrderStatus.Code")
        {
        }
    }
}
