namespace Lorrania.SalesOrders.Report.Design
{
    /// <summary>
    /// Sales order (report type 019001) of SalesOrderMain: the division's name and address, the order
    /// with its addresses, its lines and the delivery lots of each line.
    /// </summary>
    public class SalesOrderReport : Lorrania.Controls.LorraniaReportLayout
    {
        public SalesOrderReport()
            : this("Sales Order")
        {
        }

        protected SalesOrderReport(string title)
            : base(title, withPageHeader: true)
        {
            AddParameters(captioned: false, "DivisionName", "DivisionAddress1", "DivisionAddress2", "DivisionAddressAlt", "DivisionAddressCity",
                "DivisionAddressStateCode", "DivisionAddressZipCode", "DivisionPhone", "DivisionFax");
            AddFields(Detail, "Sales Order", "Id", "Date", "CreateDate:{0:d}", "Customer", "Customer.Name",
                "Purchase Order", "PurchaseOrderNumber", "Terms", "Term.Description", "Ship Via", "ShipVia.Description",
                "Bill To", "BillingAddressName", "", "BillingAddress1", "", "BillingAddressCity",
                "Ship To", "ShippingAddressName", "", "ShippingAddress1", "", "ShippingAddressCity");
            Lines = AddList(this, "SalesOrderLineList", "Line", "LineReferenceNumber", "Part Number", "PartNumber",
                "Description", "Item.Description", "Quantity", "QuantityOrdered", "Price", "Price:{0:c}", "Amount", "ExtendedAmount:{0:c}");
            AddList(Lines, "SalesOrderLineList.SalesOrderLineLotList", "Due Date", "DueDate:{0:d}", "Quantity Due", "QuantityDue");
        }

        /// <summary>The detail report of the order's lines.</summary>
        protected DevExpress.XtraReports.UI.DetailReportBand Lines { get; private set; }
    }
}
