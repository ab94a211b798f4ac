namespace Lorrania.Accounting.Report.Design
{
    /// <summary>Plain layout of a voucher check per selected check (BillPaymentViewCheck prints a list of BillPaymentCheck with the bills each pays).</summary>
    public class BillPaymentVoucherCheckReport : AccountingReportLayout
    {
        public BillPaymentVoucherCheckReport() : base("CHECK")
        {
            AddFields(Detail, "Check No.", "CheckNumber", "Date", "CreateDate:{0:d}", "Pay to the Order of", "Supplier.Name", "Amount", "Amount:{0:n2}",
                "Address", "BillingAddress.Address1", "", "BillingAddress.Address2", "", "BillingAddress.City", "", "BillingAddress.ZipCode", "Memo", "Memo");
            AddList(this, "BillPaymentApplyList", "P.O. No.", "SupplierAging.PurchaseOrderNumber", "Date", "SupplierAging.DateStamp:{0:d}",
                "Amount", "SupplierAging.NetAmount:{0:n2}", "Discount", "DiscountAmount:{0:n2}", "Credit", "CreditAmount:{0:n2}", "Payment", "PaymentAmount:{0:n2}");
        }
    }
}
