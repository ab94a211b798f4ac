/*
 * Holds three flags, each false until set, that choose whether Division, ReportType and User
 * records load with a ReportFilterCriteria.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ReportFilterCriteriaDataLoadOptions : BaseDataLoadOptions<ReportFilterCriteria>
    {
        public bool DivisionLoadWithReportFilterCriteria { get; set; }
        public bool ReportTypeLoadWithReportFilterCriteria { get; set; }
        public bool UserLoadWithReportFilterCriteria { get; set; }
    }
}
