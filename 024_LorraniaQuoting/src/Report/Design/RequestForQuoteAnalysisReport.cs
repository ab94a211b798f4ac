namespace Lorrania.Quoting.Report.Design
{
    /// <summary>
    /// Request for quote analysis (report type 016003) of RequestForQuoteMaintenance: each line's
    /// quantities with cost, markup, price and hours.
    /// </summary>
    public class RequestForQuoteAnalysisReport : Lorrania.Controls.LorraniaReportLayout
    {
        public RequestForQuoteAnalysisReport()
            : base("Request For Quote Analysis")
        {
            AddDivisionParameters();
            AddFields(Detail, "RFQ Number", "RequestForQuoteNumber", "Customer", "Customer.Name", "Date", "CreateDate:{0:d}");
            AddList(AddList(this, "RequestForQuoteLineList", "Part Number", "Item.PartNumber", "Freight Cost", "FreightCost:{0:c}"),
                "RequestForQuoteLineList.RequestForQuoteLineQuantityList", "Quantity", "Quantity:{0:0.##}", "Cost", "Cost:{0:c}",
                "Markup %", "MarkupPercentage:{0:0.##}", "Price", "Price:{0:c}", "Extended", "ExtendedPrice:{0:c}", "Hours", "EstimatedHours:{0:0.##}");
        }
    }
}
