/*
 * Lays out a columnar list over the ReportDataTable member, with the column captions in the page
 * header and one detail line for each row of the table. A subclass passes extra caption and field
 * pairs, and these become columns after the fixed ones.
 */
using System.Linq;

namespace Lorrania.SalesOrders.Report.Design
{
    /// <summary>
    /// Sales order list (report type 046001) of SalesOrdersReport: a line per row of the query result
    /// table.
    /// </summary>
    public class SalesOrderListReport : Lorrania.Controls.LorraniaReportLayout
    {
        public SalesOrderListReport()
            : this("Sales Order List")
        {
        }

        protected SalesOrderListReport(string title, params string[] moreCaptionsAndFields)
            : base(title, withPageHeader: true)
        {
            DataMember = "ReportDataTable";
            // The entries alternate between a caption and a field name, and a field may carry a
            // format after a colon.
            string[] captionsAndFields =
            {
                "Order", "Order_SalesOrderPK", "Customer", "Party_Name", "Part Number", "Item_PartNumber",
                "Job", "Line_JobNumber", "Due Date", "Lot_DueDate:{0:d}", "Due", "Lot_QuantityDue",
                "Shipped", "Lot_QuantityShipped", "Status", "Delivery_Status"
            };
            // Concat puts the subclass's pairs after the fixed ones. When no extra pairs are
            // passed, only the fixed columns are laid out.
            AddColumns(PageHeader, Detail, captionsAndFields.Concat(moreCaptionsAndFields).ToArray());
        }
    }
}
