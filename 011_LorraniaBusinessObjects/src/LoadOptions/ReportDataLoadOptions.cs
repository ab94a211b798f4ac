/*
 * Extends BaseDataLoadOptions<Report> with two bool flags, one named for Report and one for
 * ReportType.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ReportDataLoadOptions : BaseDataLoadOptions<Report>
    {
        public bool ReportTypeLoadWithReport { get; set; }
        public bool ReportGroupLoadWithReportType { get; set; }
    }
}
