using System.Data.Linq;

namespace MelnoDex.LoadOptions
{
    public class ReportDivisionDataLoadOptions : BaseDataLoadOptions<ReportDivision>
    {
        /// <summary>
        /// load Report Division with Report
        /// </summary>
        private bool _ReportLoadWithReportDivision;
        public bool ReportLoadWithReportDivision
        {
            get { return _ReportLoadWithReportDivision; }
            set { _ReportLoadWithReportDivision = value; }
        }

        /// <summary>
        /// Load report with report type.
        /// </summary>
        private bool _ReportTypeLoadWithReport;
        public bool ReportTypeLoadWithReport
        {
            get { return _ReportTypeLoadWithReport; }
            set { _ReportTypeLoadWithReport = value; }
        }

        /// <summary>
        /// Load report type with report group
        /// </summary>
        private bool _ReportGroupLoadWithReportType;
        public bool ReportGroupLoadWithReportType
        {
            get { return _ReportGroupLoadWithReportType; }
            set { _ReportGroupLoadWithReportType = value; }
        }
    }
}
