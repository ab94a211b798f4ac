namespace Lorrania.PreventiveMaintenance.Reports.Design
{
    /// <summary>
    /// Maintenance request list (report type 012002) of the requests the screen prints.
    /// </summary>
    public class MachineMaintenanceRequestReport : Lorrania.Controls.LorraniaReportLayout
    {
        public MachineMaintenanceRequestReport()
            : base(landscape: false, "Maintenance Requests", "Request #", "MaintenanceScheduleRequestNumber", "Machine", "Machine.MachineDescription", "Name", "Name", "Needed By", "NeededByDate", "Status", "MachineMaintenanceScheduleRequestStatus.Code")
        {
        }
    }
}
