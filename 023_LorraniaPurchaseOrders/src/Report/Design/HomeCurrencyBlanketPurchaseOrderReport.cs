/*
 * Builds the printed layout of a blanket purchase order in home currency. It has the same header
 * fields as the plain order, a TotalValue parameter, and a table of the blanket lines. No taxable,
 * freight or tax totals are added.
 */
namespace Lorrania.PurchaseOrders.Report.Design
{
    /// <summary>Plain layout of a purchase order (PurchaseOrderMain.OpenSaveAndReport.xaml.cs prints a list of one PurchaseOrder after CreateReportData).</summary>
    public class HomeCurrencyBlanketPurchaseOrderReport : Lorrania.Controls.LorraniaReportLayout
    {
        public HomeCurrencyBlanketPurchaseOrderReport() : base("BLANKET PURCHASE ORDER")
        {
            AddDivisionParameters();
            // TotalValue is a decimal parameter printed with two decimals. It is the only total
            // this layout adds, because no totals fields follow the list.
            AddParameter("TotalValue", "TotalValue", typeof(decimal), "{0:n2}");
            AddFields(Detail, "P.O. No.", "PurchaseOrderNumber", "Date", "CreateDate:{0:d}", "Vendor", "Supplier.Name", "Bill To", "BillingAddressName", "Ship To", "ShippingAddressName", "Ship Via", "ShipVia.Description", "Terms", "Term.Description", "F.O.B.", "FreightOnBoard", "Required", "PORequiredDate:{0:d}");
            // The lines come from PurchaseOrderBlanketPurchaseOrderLineList, not from the
            // non-blanket list that the plain order prints. The price columns are in home
            // currency.
            AddList(this, "PurchaseOrderBlanketPurchaseOrderLineList", "Line", "LineReferenceNumber", "Part No.", "PartNumber", "Rev", "Revision", "Description", "Description",
                "Quantity", "Quantity:{0:n2}", "Required", "RequiredDate:{0:d}", "Price", "Price:{0:n2}", "Ext Price", "ExtendedAmount:{0:n2}");
        }
    }
}
