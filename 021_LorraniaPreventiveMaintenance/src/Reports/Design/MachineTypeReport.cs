namespace Lorrania.PreventiveMaintenance.Reports.Design
{
    /// <summary>
    /// Machine type list (report type 025001) of the cached machine types.
    /// </summary>
    public class MachineTypeReport : Lorrania.Controls.LorraniaReportLayout
    {
        public MachineTypeReport()
            : base(landscape: false, "Machine Type List", "Code", "Code", "Description", "Description", "Notes", "Notes")
        {
        }
    }
}
