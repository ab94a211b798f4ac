namespace Lorrania.PurchaseOrders.Report.Design
{
    /// <summary>Plain layout of the box labels of the receiving lines that PurchaseOrderReceivingLabelPrintOption picks.</summary>
    public class PurchaseOrderReceivingLabelReport : Lorrania.Controls.LorraniaReportLayout
    {
        public PurchaseOrderReceivingLabelReport() : base("")
        {
            AddList(this, "PurchaseOrderReceivingPurchaseOrderReceivingLineLabelList", "P.O. No.", "PurchaseOrderNumber", "Part No.", "PartNumber", "Rev", "Revision",
                "Lot", "LotNumber", "Qty / Box", "QuantityPerBox:{0:n2}", "Box", "BoxNumber");
        }
    }
}
