using Lorrania.Maintenance.Report.Design;

namespace Lorrania.PreventiveMaintenance.Reports.Design
{
    /// <summary>
    /// Machine category list (report type 024001) of the cached machine categories.
    /// </summary>
    public class MachineCategoryReport : MaintenanceListReport
    {
        public MachineCategoryReport()
            : base("Machine Category List", "Code", "Code", "Description", "Description", "Notes", "Notes")
        {
        }
    }
}
