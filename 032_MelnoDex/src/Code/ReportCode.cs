/*
 * Fixed report codes: each group code has three digits, and each report code is its group code
 * followed by "001", e.g. "003" and "003001".
 */
namespace MelnoDex.Code
{
    public static class ReportCode
    {
        public const string QuoteDetailReportGroup = "001";
        public const string QuoteDetailReport = "001001";

        public const string QuoteSummaryReportGroup = "002";
        public const string QuoteSummaryReport = "002001";

        public const string TaskDetailReportGroup = "003";
        public const string TaskDetailReport = "003001";

        public const string TaskListReportGroup = "004";
        public const string TaskListReport = "004001";
    }
}
