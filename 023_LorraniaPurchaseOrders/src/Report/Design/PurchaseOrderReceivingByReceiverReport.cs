namespace Lorrania.PurchaseOrders.Report.Design
{
    /// <summary>Plain layout of the receiving query rows of PurchaseOrderReceivingReport (report type 0580xx), with the sort and date options the screen sets.</summary>
    public class PurchaseOrderReceivingByReceiverReport : Lorrania.Controls.LorraniaReportLayout
    {
        public PurchaseOrderReceivingByReceiverReport() : base("RECEIVINGS BY RECEIVER")
        {
            AddParameters(captioned: true, "SortOptionOne", "SortOptionTwo", "SortOptionThree", "DateOptions", "DateRangeFrom", "DateRangeTo");
            AddColumns(ReportHeader, Detail, "Receiving No.", "PurchaseOrderReceiving_PurchaseOrderReceivingNumber", "Received", "PurchaseOrderReceivingLine_ReceiveDate:{0:d}", "Vendor", "Party_Name", "P.O. No.", "PurchaseOrderReceiving_PurchaseOrderNumber", "Part No.", "PurchaseOrderReceivingLine_PartNumber", "Quantity", "PurchaseOrderReceivingLine_Quantity:{0:n2}", "Ext Price", "PurchaseOrderReceivingLine_ExtendedAmount:{0:n2}");
        }
    }
}
