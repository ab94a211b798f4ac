namespace Lorrania.Invoices.Reports
{
    /// <summary>
    /// The invoice documents InvoiceMain prints (report group 007) over a list of the one invoice, whose
    /// lines carry their kit components: the invoice's header fields, its lines (with the components
    /// under each line in the kit variants) and, on invoices, the prices and totals.
    /// </summary>
    public abstract class InvoiceDocumentReport : Lorrania.Controls.LorraniaReportLayout
    {
        protected InvoiceDocumentReport(string title, bool withPrices, bool withKits) : base(title, withReportFooter: withPrices)
        {
            AddFields(Detail, "Invoice No.", "InvoicePK", "Date", "CreateDate:{0:d}", "Ship Date", "ShipDate:{0:d}", "Customer", "Customer.Name",
                "Bill To", "BillingAddressName", "Ship To", "ShippingAddressName", "P.O. No.", "PurchaseOrderNumber", "Ship Via", "ShipVia.Description");
            DevExpress.XtraReports.UI.DetailReportBand lines;
            if (withPrices)
            {
                AddFields(Detail, "Terms", "Term.Description", "Due Date", "PaymentDueDate:{0:d}", "F.O.B.", "FOB");
                lines = AddList(this, "InvoiceLineList", "Line", "LineReferenceNumber", "Part No.", "PartNumber", "Rev", "Revision", "Description", "Item.Description",
                    "Quantity", "Quantity:{0:n2}", "Price", "Price:{0:n2}", "Amount", "ExtendedAmount:{0:n2}");
            }
            else
            {
                AddFields(Detail, "Tracking No.", "CourierTrakingNumber", "Shipping Notes", "ShippingNotes");
                lines = AddList(this, "InvoiceLineList", "Line", "LineReferenceNumber", "Part No.", "PartNumber", "Rev", "Revision", "Description", "Item.Description",
                    "Ordered", "QuantityOrdered:{0:n2}", "Shipped", "Quantity:{0:n2}");
            }
            if (withKits)
            {
                AddList(lines, "InvoiceLineList.KitList", "Component", "Component.PartNumber", "Description", "Component.Description", "Quantity", "ComponentQuantity:{0:n2}");
            }
            if (withPrices)
            {
                AddFields(ReportFooter, "Taxable", "TaxableAmount:{0:n2}", "Non Taxable", "NonTaxableAmount:{0:n2}", "Freight", "FreightCharge:{0:n2}",
                    "Tax 1", "SalesTax1Amount:{0:n2}", "Tax 2", "SalesTax2Amount:{0:n2}", "Tax 3", "SalesTax3Amount:{0:n2}", "Tax 4", "SalesTax4Amount:{0:n2}",
                    "Total", "TotalAmount:{0:n2}");
            }
        }
    }

    /// <summary>Report type 007001.</summary>
    public class InvoiceReport : InvoiceDocumentReport
    {
        public InvoiceReport() : base("INVOICE", true, false) { }
    }

    /// <summary>Report type 007002.</summary>
    public class InvoiceWithKitReport : InvoiceDocumentReport
    {
        public InvoiceWithKitReport() : base("INVOICE", true, true) { }
    }

    /// <summary>Report type 007003.</summary>
    public class PackingSlipReport : InvoiceDocumentReport
    {
        public PackingSlipReport() : base("PACKING SLIP", false, false) { }
    }

    /// <summary>Report type 007004.</summary>
    public class PackingSlipWithKitReport : InvoiceDocumentReport
    {
        public PackingSlipWithKitReport() : base("PACKING SLIP", false, true) { }
    }

    /// <summary>
    /// The invoice query report (report type 032001): InvoiceReport prints the table of its selected
    /// result grid, a column per column.
    /// </summary>
    public class InvoiceReportReport : Lorrania.Controls.LorraniaReportLayout
    {
        public InvoiceReportReport() : base("INVOICES")
        {
            ListTableColumns();
        }
    }
}
