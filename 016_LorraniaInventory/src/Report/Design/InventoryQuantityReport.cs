using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Lorrania.Inventory.Report.Design
{
    /// <summary>
    /// Inventory quantity list (report type 004001) of the rows the inventory quantity query shows;
    /// the first column's header is the PartyType parameter (customer or supplier) the screen sets.
    /// </summary>
    public class InventoryQuantityReport : Lorrania.Controls.LorraniaReportLayout
    {
        public InventoryQuantityReport()
            : base(landscape: true, "Inventory Quantity Report",
                   "Customer", "Party_Name", "Part Number", "Item_PartNumber", "Revision", "Item_Revision",
                   "Description", "Item_Description", "Location", "Location_Description",
                   "Location Quantity", "ItemInventoryLocation_Quantity", "On Hand", "ItemInventory_QuantityOnHand")
        {
            Parameter partyType = new Parameter { Name = "PartyType", Type = typeof(string) };
            Parameters.Add(partyType);
            FindControl("headerLabel0", false).DataBindings.Add(new XRBinding(partyType, "Text", string.Empty));
        }
    }
}
