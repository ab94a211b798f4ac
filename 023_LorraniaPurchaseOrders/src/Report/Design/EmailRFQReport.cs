/*
 * Builds the request-for-quote layout in the constructor: title, division parameters, purchase
 * order header fields, then a supplier list and a line list. Arguments after the band or list name
 * come in caption and field pairs.
 */
namespace Lorrania.PurchaseOrders.Report.Design
{
    /// <summary>Plain layout of the request for quote of a purchase order to its suppliers (PurchaseOrderMain.OpenSaveAndReport.xaml.cs).</summary>
    public class EmailRFQReport : Lorrania.Controls.LorraniaReportLayout
    {
        public EmailRFQReport() : base("REQUEST FOR QUOTE")
        {
            AddDivisionParameters();
            AddFields(Detail, "P.O. No.", "PurchaseOrderNumber", "Date", "CreateDate:{0:d}", "Required", "PORequiredDate:{0:d}");
            AddList(this, "PurchaseOrderSupplierList", "Vendor", "Supplier.Name", "Contact", "Contact.Name", "E-mail", "Contact.Email");
            AddList(this, "PurchaseOrderLineList", "Line", "LineReferenceNumber", "Part No.", "PartNumber", "Rev", "Revision", "Description", "Description",
                "Quantity", "Quantity:{0:n2}", "Required", "RequiredDate:{0:d}");
        }
    }
}
