using Lorrania.Maintenance.Report.Design;

namespace Lorrania.PreventiveMaintenance.Reports.Design
{
    /// <summary>
    /// One maintenance request (report type 012001): number, machine, name, needed-by date and instructions.
    /// </summary>
    public class MachineMaintenanceSingleRequestReport : MaintenanceListReport
    {
        public MachineMaintenanceSingleRequestReport()
            : base("Maintenance Request", "Request #", "MaintenanceScheduleRequestNumber", "Machine", "Machine.MachineDescription", "Name", "Name", "Needed By", "NeededByDate", "Instructions", "Instructions")
        {
        }
    }
}
