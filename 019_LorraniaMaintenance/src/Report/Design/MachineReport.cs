/*
 * Machine list report: portrait layout titled Machine Report, with heading and property-path pairs
 * for number, description and the work center's description.
 */
namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>Machine list (report type 023001) of WorkCenterMaintenance.</summary>
    public class MachineReport : Lorrania.Controls.LorraniaReportLayout
    {
        public MachineReport()
            : base(landscape: false, "Machine Report", "Machine Number", "MachineNumber", "Description", "MachineDescription", "Work Center", "WorkCenter.Description")
        {
        }
    }
}
