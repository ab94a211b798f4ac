/*
 * Load options for ReportType with one flag for its report group.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ReportTypeDataLoadOptions : BaseDataLoadOptions<ReportType>
    {
         public bool ReportGroupLoadWithReportType { get; set; }
    }
}
