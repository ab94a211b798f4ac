using Lorrania.Maintenance.Report.Design;

namespace Lorrania.PreventiveMaintenance.Reports.Design
{
    /// <summary>
    /// Machine type list (report type 025001) of the cached machine types.
    /// </summary>
    public class MachineTypeReport : MaintenanceListReport
    {
        public MachineTypeReport()
            : base("Machine Type List", "Code", "Code", "Description", "Description", "Notes", "Notes")
        {
        }
    }
}
