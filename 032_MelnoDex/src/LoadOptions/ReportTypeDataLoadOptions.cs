/*
 * Holds a single load flag for ReportType. It is stored in a plain private field, so it is false
 * until it is set.
 */
using System.Data.Linq;

namespace MelnoDex.LoadOptions
{
    public class ReportTypeDataLoadOptions : BaseDataLoadOptions<ReportType>
    {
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
