using Lorrania.Maintenance.Report.Design;

namespace Lorrania.PreventiveMaintenance.Reports.Design
{
    /// <summary>
    /// Maintenance request list (report type 012002) of the requests the screen prints.
    /// </summary>
    public class MachineMaintenanceRequestReport : MaintenanceListReport
    {
        public MachineMaintenanceRequestReport()
            : base("Maintenance Requests", "Request #", "MaintenanceScheduleRequestNumber", "Machine", "Machine.MachineDescription", "Name", "Name", "Needed By", "NeededByDate", "Status", "MachineMaintenanceScheduleRequestStatus.Code")
        {
        }
    }
}
