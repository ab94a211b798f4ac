namespace Lorrania.PurchaseOrders.Report.Design
{
    /// <summary>Plain layout of the receiving query rows of PurchaseOrderReceivingReport (report type 0580xx), with the sort and date options the screen sets.</summary>
    public class PurchaseOrderReceivingByVendorReceivingReport : Lorrania.Controls.LorraniaReportLayout
    {
        public PurchaseOrderReceivingByVendorReceivingReport() : base("RECEIVINGS BY VENDOR")
        {
            AddParameters(captioned: true, "SortOptionOne", "SortOptionTwo", "SortOptionThree", "DateOptions", "DateRangeFrom", "DateRangeTo");
            AddColumns(ReportHeader, Detail, "Vendor", "Party_Name", "Receiving No.", "PurchaseOrderReceiving_PurchaseOrderReceivingNumber", "Voucher", "PurchaseOrderReceiving_Voucher", "Status", "PurchaseOrderReceivingStatus_Description", "P.O. No.", "PurchaseOrderReceiving_PurchaseOrderNumber", "Ext Price", "PurchaseOrderReceivingLine_ExtendedAmount:{0:n2}");
        }
    }
}
