using System;

namespace Lorrania.Accounting.Report.Design
{
    /// <summary>
    /// The shared plain layout (Lorrania.Controls.LorraniaReportLayout) with the page header and the
    /// report footer of the accounting report designs; the screens find the labels of the detail band
    /// to drill down from a row.
    /// </summary>
    public class AccountingReportLayout : Lorrania.Controls.LorraniaReportLayout
    {
        public AccountingReportLayout(string title)
            : base(title, withPageHeader: true, withReportFooter: true)
        {
        }

        /// <summary>The division's name and the report date that the report screens set, in the report header.</summary>
        protected void AddDivisionAndDateParameters()
        {
            AddParameter(null, "DivisionName", typeof(string), null);
            AddParameter(null, "ReportDate", typeof(DateTime), "{0:d}");
        }
    }
}
