namespace Lorrania.PreventiveMaintenance.Reports.Design
{
    /// <summary>
    /// One maintenance request (report type 012001): number, machine, name, needed-by date and instructions.
    /// </summary>
    public class MachineMaintenanceSingleRequestReport : Lorrania.Controls.LorraniaReportLayout
    {
        public MachineMaintenanceSingleRequestReport()
            : base(landscape: false, "Maintenance Request", "Request #", "MaintenanceScheduleRequestNumber", "Machine", "Machine.MachineDescription", "Name", "Name", "Needed By", "NeededByDate", "Instructions", "Instructions")
        {
        }
    }
}
