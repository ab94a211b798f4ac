/*
 * Adds one bool flag to BaseDataLoadOptions<ReportDivisionUser>, false until a caller sets it.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ReportDivisionUserDataLoadOptions : BaseDataLoadOptions<ReportDivisionUser>
    {
        public bool UserLoadWithReportDivisionUser { get; set; }
    }
}
