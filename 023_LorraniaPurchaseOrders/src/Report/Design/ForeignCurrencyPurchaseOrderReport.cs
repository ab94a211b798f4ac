/*
 * Builds the printed layout of a purchase order in foreign currency. It adds the division
 * parameters, then the order's header fields, then a table of its non-blanket lines, then the
 * order's totals. Every price and amount is read from the ForeignCurrency properties.
 */
namespace Lorrania.PurchaseOrders.Report.Design
{
    /// <summary>Plain layout of a purchase order (PurchaseOrderMain.OpenSaveAndReport.xaml.cs prints a list of one PurchaseOrder after CreateReportData).</summary>
    public class ForeignCurrencyPurchaseOrderReport : Lorrania.Controls.LorraniaReportLayout
    {
        /// <summary>
        /// The base constructor gets the title text that is printed as the heading.
        /// </summary>
        public ForeignCurrencyPurchaseOrderReport() : base("PURCHASE ORDER")
        {
            AddDivisionParameters();
            // The strings come in caption and path pairs. A suffix such as ":{0:d}" formats the
            // value, here as a short date.
            AddFields(Detail, "P.O. No.", "PurchaseOrderNumber", "Date", "CreateDate:{0:d}", "Vendor", "Supplier.Name", "Bill To", "BillingAddressName", "Ship To", "ShippingAddressName", "Ship Via", "ShipVia.Description", "Terms", "Term.Description", "F.O.B.", "FreightOnBoard", "Required", "PORequiredDate:{0:d}");
            // The Price and Ext Price columns read ForeignCurrencyPrice and
            // ForeignCurrencyExtendedAmount, so the line's home-currency Price is not printed
            // here.
            AddList(this, "PurchaseOrderNonBlanketPurchaseOrderLineList", "Line", "LineReferenceNumber", "Part No.", "PartNumber", "Rev", "Revision", "Description", "Description",
                "Quantity", "Quantity:{0:n2}", "Required", "RequiredDate:{0:d}", "Price", "ForeignCurrencyPrice:{0:n2}", "Ext Price", "ForeignCurrencyExtendedAmount:{0:n2}");
            // The totals are added after the list. With {0:n2}, a value of 1234.5 prints as
            // 1,234.50 under an English culture.
            AddFields(Detail, "Taxable", "ForeignCurrencyTaxableAmount:{0:n2}", "Non Taxable", "ForeignCurrencyNonTaxableAmount:{0:n2}", "Freight", "ForeignCurrencyFreightCharge:{0:n2}", "Tax 1", "ForeignCurrencySalesTax1Amount:{0:n2}", "Tax 2", "ForeignCurrencySalesTax2Amount:{0:n2}", "Total", "ForeignCurrencyTotalAmount:{0:n2}");
        }
    }
}
