namespace Lorrania.PurchaseOrders.Report.Design
{
    /// <summary>Plain layout of the receiving query rows of PurchaseOrderReceivingReport (report type 0580xx), with the sort and date options the screen sets.</summary>
    public class PurchaseOrderReceivingByPONumberReport : Lorrania.Controls.LorraniaReportLayout
    {
        public PurchaseOrderReceivingByPONumberReport() : base("RECEIVINGS BY P.O. NUMBER")
        {
            AddParameters(captioned: true, "SortOptionOne", "SortOptionTwo", "SortOptionThree", "DateOptions", "DateRangeFrom", "DateRangeTo");
            AddColumns(ReportHeader, Detail, "P.O. No.", "PurchaseOrderReceiving_PurchaseOrderNumber", "Line", "PurchaseOrderReceivingLine_LineReferenceNumber", "Receiving No.", "PurchaseOrderReceiving_PurchaseOrderReceivingNumber", "Vendor", "Party_Name", "Part No.", "PurchaseOrderReceivingLine_PartNumber", "Quantity", "PurchaseOrderReceivingLine_Quantity:{0:n2}", "Price", "PurchaseOrderReceivingLine_Price:{0:n2}");
        }
    }
}
