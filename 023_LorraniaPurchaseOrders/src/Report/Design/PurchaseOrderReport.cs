namespace Lorrania.PurchaseOrders.Report.Design
{
    /// <summary>Plain layout of the rows of the purchase order and RFQ query reports (PurchaseOrderQueryReport, PurchaseRFQueryReportMain print the selected result grid as a table).</summary>
    public class PurchaseOrderReport : Lorrania.Controls.LorraniaReportLayout
    {
        public PurchaseOrderReport() : base("PURCHASE ORDERS")
        {
            AddColumns(ReportHeader, Detail, "P.O. No.", "PurchaseOrder_PurchaseOrderNumber", "Vendor", "Party_Name", "Part No.", "Item_PartNumber", "Rev", "Item_Revision",
                "Description", "Item_Description", "Quantity", "PurchaseOrderLine_Quantity:{0:n2}", "Price", "PurchaseOrderLine_Price:{0:n2}", "Status", "PurchaseOrderStatus_Description");
        }
    }
}
