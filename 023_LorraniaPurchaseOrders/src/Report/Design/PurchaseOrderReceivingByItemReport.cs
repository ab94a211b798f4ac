namespace Lorrania.PurchaseOrders.Report.Design
{
    /// <summary>Plain layout of the receiving query rows of PurchaseOrderReceivingReport (report type 0580xx), with the sort and date options the screen sets.</summary>
    public class PurchaseOrderReceivingByItemReport : Lorrania.Controls.LorraniaReportLayout
    {
        public PurchaseOrderReceivingByItemReport() : base("RECEIVINGS BY ITEM")
        {
            AddParameters(captioned: true, "SortOptionOne", "SortOptionTwo", "SortOptionThree", "DateOptions", "DateRangeFrom", "DateRangeTo");
            AddColumns(ReportHeader, Detail, "Part No.", "PurchaseOrderReceivingLine_PartNumber", "Type", "ItemType_Description", "Received", "PurchaseOrderReceivingLine_ReceiveDate:{0:d}", "Vendor", "Party_Name", "Quantity", "PurchaseOrderReceivingLine_Quantity:{0:n2}", "Rejected", "PurchaseOrderReceivingLine_RejectedQuantity:{0:n2}", "Price", "PurchaseOrderReceivingLine_Price:{0:n2}");
        }
    }
}
