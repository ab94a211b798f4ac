namespace Lorrania.PurchaseOrders.Report.Design
{
    /// <summary>Plain layout of the receiving query rows of PurchaseOrderReceivingReport (report type 0580xx), with the sort and date options the screen sets.</summary>
    public class PurchaseOrderReceivingByVendorItemDeliveryReport : Lorrania.Controls.LorraniaReportLayout
    {
        public PurchaseOrderReceivingByVendorItemDeliveryReport() : base("VENDOR DELIVERY BY ITEM")
        {
            AddParameters(captioned: true, "SortOptionOne", "SortOptionTwo", "SortOptionThree", "DateOptions", "DateRangeFrom", "DateRangeTo");
            AddColumns(ReportHeader, Detail, "Vendor", "Party_Name", "Part No.", "PurchaseOrderReceivingLine_PartNumber", "Due", "PurchaseOrderReceivingLine_DueDate:{0:d}", "Received", "PurchaseOrderReceivingLine_ReceiveDate:{0:d}", "Quantity", "PurchaseOrderReceivingLine_Quantity:{0:n2}", "Rejected", "PurchaseOrderReceivingLine_RejectedQuantity:{0:n2}");
        }
    }
}
