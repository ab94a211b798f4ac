namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>Machine list (report type 023001) of WorkCenterMaintenance.</summary>
    public class MachineReport : MaintenanceListReport
    {
        public MachineReport()
            : base("Machine Report", "Machine Number", "MachineNumber", "Description", "MachineDescription", "Work Center", "WorkCenter.Description")
        {
        }
    }
}
