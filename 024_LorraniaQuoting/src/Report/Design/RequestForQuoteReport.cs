namespace Lorrania.Quoting.Report.Design
{
    /// <summary>
    /// Request for quote letter (report type 016001) of RequestForQuoteMaintenance: the division,
    /// the RFQ, and each line with its quantities and prices.
    /// </summary>
    public class RequestForQuoteReport : Lorrania.Controls.LorraniaReportLayout
    {
        public RequestForQuoteReport()
            : base("Request For Quote")
        {
            AddDivisionParameters();
            AddFields(Detail, "RFQ Number", "RequestForQuoteNumber", "Customer", "Customer.Name", "Customer RFQ", "CustomerRequestForQuoteNumber",
                "Date", "CreateDate:{0:d}", "Due Date", "DueDate:{0:d}");
            AddList(AddList(this, "RequestForQuoteLineList", "Part Number", "Item.PartNumber", "Description", "CustomDescription"),
                "RequestForQuoteLineList.RequestForQuoteLineQuantityList", "Quantity", "Quantity:{0:0.##}", "Delivery", "Delivery:{0:0.##}",
                "Price", "Price:{0:c}", "Extended", "ExtendedPrice:{0:c}");
        }
    }
}
