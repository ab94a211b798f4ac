namespace Lorrania.PurchaseOrders.Report.Design
{
    /// <summary>Plain layout of the receiving query rows of PurchaseOrderReceivingReport (report type 0580xx), with the sort and date options the screen sets.</summary>
    public class PurchaseOrderReceivingByVendorItemReport : Lorrania.Controls.LorraniaReportLayout
    {
        public PurchaseOrderReceivingByVendorItemReport() : base("RECEIVINGS BY VENDOR AND ITEM")
        {
            AddParameters(captioned: true, "SortOptionOne", "SortOptionTwo", "SortOptionThree", "DateOptions", "DateRangeFrom", "DateRangeTo");
            AddColumns(ReportHeader, Detail, "Vendor", "Party_Name", "Part No.", "PurchaseOrderReceivingLine_PartNumber", "Lot", "PurchaseOrderReceivingLine_LotNumber", "Quantity", "PurchaseOrderReceivingLine_Quantity:{0:n2}", "Price", "PurchaseOrderReceivingLine_Price:{0:n2}", "Ext Price", "PurchaseOrderReceivingLine_ExtendedAmount:{0:n2}");
        }
    }
}
