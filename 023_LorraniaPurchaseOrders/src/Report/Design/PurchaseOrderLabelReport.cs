namespace Lorrania.PurchaseOrders.Report.Design
{
    /// <summary>Plain layout of the box labels of the purchase order lines that PurchaseOrderLabelPrintOption picks.</summary>
    public class PurchaseOrderLabelReport : Lorrania.Controls.LorraniaReportLayout
    {
        public PurchaseOrderLabelReport() : base("")
        {
            AddDivisionParameters();
            AddList(this, "PurchaseOrderPurchaseOrderLineLabelList", "P.O. No.", "PurchaseOrder.PurchaseOrderNumber", "Part No.", "PartNumber", "Rev", "Revision",
                "Description", "Description", "Qty / Box", "QuantityPerBox:{0:n2}", "Box", "BoxNumber");
        }
    }
}
