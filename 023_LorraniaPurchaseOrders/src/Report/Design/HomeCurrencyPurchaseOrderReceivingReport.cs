namespace Lorrania.PurchaseOrders.Report.Design
{
    /// <summary>Plain layout of a purchase order receiving in home currency (PurchaseOrderReceivingMain prints a list of one receiving); ForeignCurrencyPurchaseOrderReceivingReport is its foreign-currency twin.</summary>
    public class HomeCurrencyPurchaseOrderReceivingReport : Lorrania.Controls.LorraniaReportLayout
    {
        public HomeCurrencyPurchaseOrderReceivingReport() : base("PURCHASE ORDER RECEIVING")
        {
            AddFields(Detail, "P.O Receiving No.", "PurchaseOrderReceivingNumber", "P.O No.", "PurchaseOrderNumber", "Vendor", "Supplier.Name", "Date", "ReceiveDate:{0:d}");
            AddList(this, "PurchaseOrderReceivingLineList", "Line No.", "LineReferenceNumber", "Part No.", "Item.PartNumberExtend", "Status", "PurchaseOrderReceivingLineStatus.Description",
                "Delivery Schedule", "DueDate:{0:d}", "Quantity", "Quantity:{0:n2}", "Reject Quantity", "RejectedQuantity:{0:n2}", "Price", "Price:{0:n2}", "Ext Price", "ExtendedAmount:{0:n2}");
        }
    }
}
