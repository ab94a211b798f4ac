namespace Lorrania.Quoting.Report.Design
{
    /// <summary>
    /// Quote (report type 015001) of the quote window: the quote and its quantities and prices.
    /// </summary>
    public class QuoteReport : Lorrania.Controls.LorraniaReportLayout
    {
        public QuoteReport()
            : base("Quote")
        {
            AddFields(Detail, "Quote Number", "QuoteNumber", "Customer", "Customer.Name", "Part Number", "PartNumber", "Revision", "Revision",
                "Date", "DateStamp:{0:d}", "Comment", "Comment");
            AddList(this, "QuoteQuantityList", "Quantity", "Quantity:{0:0.##}", "Delivery", "Delivery:{0:0.##}", "Price", "Price:{0:c}",
                "Extended", "ExtendedPrice:{0:c}", "Tooling", "ToolingCharge:{0:c}");
        }
    }
}
