/*
 * Extends the shared layout's header fields with a nested detail report that prints one row per
 * required item of the work order. The label bindings and the DetailReportBand name the same list,
 * so each label resolves against the current item.
 */
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace Lorrania.PreventiveMaintenance.Reports.Design
{
    /// <summary>
    /// One maintenance work order (report type 013001): number, machine, name, due date and total cost,
    /// then its required items (MachineMaintenanceRequiredItemList, which the screen loads for it).
    /// </summary>
    public class MachineMaintenanceSingleWorkOrderReport : Lorrania.Controls.LorraniaReportLayout
    {
        public MachineMaintenanceSingleWorkOrderReport()
            : base(landscape: false, "Maintenance Work Order", "Work Order #", "MachineMaintenanceScheduleWorkOrderNumber",
                   "Machine", "Machine.MachineDescription", "Name", "Name", "Due", "DueDateTime", "Total Cost", "TotalCost")
        {
            DetailBand itemDetail = new DetailBand { Name = "RequiredItemDetail", HeightF = 25f };
            string[] fields = { "Item.PartNumber", "Name", "Quantity", "ActualQuantity", "ExtendedPrice" };
            // Five labels, each 130 wide, side by side at x = 10, 140, 270, 400 and 530.
            for (int i = 0; i < fields.Length; i++)
            {
                XRLabel label = new XRLabel
                {
                    Name = "requiredItemLabel" + i,
                    LocationFloat = new DevExpress.Utils.PointFloat(10f + i * 130f, 0f),
                    SizeF = new SizeF(130f, 23f)
                };
                // A null data source makes the label use the report's own data, with the path
                // running through the list to the item field.
                label.DataBindings.Add(new XRBinding("Text", null, "MachineMaintenanceRequiredItemList." + fields[i]));
                itemDetail.Controls.Add(label);
            }

            // DataMember makes the band repeat once per list item, and Level 0 puts it first among
            // the detail reports.
            DetailReportBand requiredItems = new DetailReportBand { Name = "RequiredItems", DataMember = "MachineMaintenanceRequiredItemList", Level = 0 };
            requiredItems.Bands.Add(itemDetail);
            Bands.Add(requiredItems);
        }
    }
}
