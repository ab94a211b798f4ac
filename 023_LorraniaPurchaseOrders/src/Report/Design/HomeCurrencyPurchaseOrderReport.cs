/*
 * Builds the printed layout of a purchase order in home currency. It adds the division parameters,
 * the header fields, a table of the non-blanket lines, and then the taxable, freight, tax and
 * total amounts. It matches the foreign-currency layout except that the amount paths have no
 * ForeignCurrency prefix.
 */
namespace Lorrania.PurchaseOrders.Report.Design
{
    /// <summary>Plain layout of a purchase order (PurchaseOrderMain.OpenSaveAndReport.xaml.cs prints a list of one PurchaseOrder after CreateReportData).</summary>
    public class HomeCurrencyPurchaseOrderReport : Lorrania.Controls.LorraniaReportLayout
    {
        /// <summary>
        /// The title is the same as on the foreign-currency layout, so the two prints differ only
        /// in which amounts they read.
        /// </summary>
        public HomeCurrencyPurchaseOrderReport() : base("PURCHASE ORDER")
        {
            AddDivisionParameters();
            AddFields(Detail, "P.O. No.", "PurchaseOrderNumber", "Date", "CreateDate:{0:d}", "Vendor", "Supplier.Name", "Bill To", "BillingAddressName", "Ship To", "ShippingAddressName", "Ship Via", "ShipVia.Description", "Terms", "Term.Description", "F.O.B.", "FreightOnBoard", "Required", "PORequiredDate:{0:d}");
            // Each caption is followed by its path on the line. Price and ExtendedAmount are the
            // home-currency values.
            AddList(this, "PurchaseOrderNonBlanketPurchaseOrderLineList", "Line", "LineReferenceNumber", "Part No.", "PartNumber", "Rev", "Revision", "Description", "Description",
                "Quantity", "Quantity:{0:n2}", "Required", "RequiredDate:{0:d}", "Price", "Price:{0:n2}", "Ext Price", "ExtendedAmount:{0:n2}");
            // The totals come after the line table. For example, a TotalAmount of 980 prints as
            // 980.00.
            AddFields(Detail, "Taxable", "TaxableAmount:{0:n2}", "Non Taxable", "NonTaxableAmount:{0:n2}", "Freight", "FreightCharge:{0:n2}", "Tax 1", "SalesTax1Amount:{0:n2}", "Tax 2", "SalesTax2Amount:{0:n2}", "Total", "TotalAmount:{0:n2}");
        }
    }
}
