/*
 * Lays out the landscape count sheet for a worksheet's items as seven columns, each given to the
 * shared report layout as a heading and then its data field.
 */
namespace Lorrania.Inventory.Report.Design
{
    /// <summary>Count sheet (report type 006001) of the items of an inventory worksheet.</summary>
    public class WorksheetReport : Lorrania.Controls.LorraniaReportLayout
    {
        /// <summary>
        /// Location shows ItemInventoryLocationDescription, the location's text rather than its
        /// key.
        /// </summary>
        public WorksheetReport()
            : base(landscape: true, "Inventory Worksheet",
                   "Part Number", "PartNumber", "Revision", "Revision", "Description", "Description",
                   "Location", "ItemInventoryLocationDescription", "On Hand", "QuantityOnHand",
                   "Physical Count", "PhysicalCount", "Comment", "Comment")
        {
        }
    }
}
