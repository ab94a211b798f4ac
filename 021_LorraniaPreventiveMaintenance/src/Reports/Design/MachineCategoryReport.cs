namespace Lorrania.PreventiveMaintenance.Reports.Design
{
    /// <summary>
    /// Machine category list (report type 024001) of the cached machine categories.
    /// </summary>
    public class MachineCategoryReport : Lorrania.Controls.LorraniaReportLayout
    {
        public MachineCategoryReport()
            : base(landscape: false, "Machine Category List", "Code", "Code", "Description", "Description", "Notes", "Notes")
        {
        }
    }
}
