namespace Lorrania.Quoting.Report.Design
{
    /// <summary>
    /// List of the requests for quote (report type 017001) that RequestForQuoteReport found.
    /// </summary>
    public class RequestForQuoteListReport : Lorrania.Controls.LorraniaReportLayout
    {
        public RequestForQuoteListReport()
            : base("Request For Quote List")
        {
            AddFields(Detail, "RFQ Number", "RequestForQuoteNumber", "Customer", "Customer.Name", "Date", "CreateDate:{0:d}",
                "Due Date", "DueDate:{0:d}", "Status", "RequestForQuoteStatus.Description");
        }
    }
}
