/*
 * Builds a table of purchase order requests: the item, the requested and approved quantities, the
 * dates, the requester and the status. It has no division parameters.
 */
namespace Lorrania.PurchaseOrders.Report.Design
{
    /// <summary>Plain layout of the purchase order requests listed on PurchaseOrderRequestMain.</summary>
    public class PurchaseOrderRequestReport : Lorrania.Controls.LorraniaReportLayout
    {
        public PurchaseOrderRequestReport() : base("PURCHASE ORDER REQUESTS")
        {
            // Each caption is followed by its path on the request, and the paths can go through
            // related objects. Both quantities are printed with two decimals.
            AddColumns(ReportHeader, Detail, "Part No.", "Item.PartNumber", "Description", "Item.Description", "Requested", "QuantityRequested:{0:n2}", "Approved", "QuantityApproved:{0:n2}",
                "Request Date", "RequestDate:{0:d}", "Due By", "DueByDate:{0:d}", "Requested By", "User1.FullName", "Status", "PurchaseOrderRequestStatus.Description");
        }
    }
}
