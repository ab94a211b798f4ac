/*
 * Machine setup list report: portrait layout titled Machine Setup Report, with heading and
 * property-path pairs for description, the four trims and parts spacing.
 */
namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>Machine setup list (report type 011001) of MachineSetupMaintenance.</summary>
    public class MachineSetupReport : Lorrania.Controls.LorraniaReportLayout
    {
        public MachineSetupReport()
            : base(landscape: false, "Machine Setup Report", "Description", "Description", "Top Trim", "TopTrim", "Bottom Trim", "BottomTrim", "Left Trim", "LeftTrim", "Right Trim", "RightTrim", "Parts Spacing", "PartsSpacing")
        {
        }
    }
}
