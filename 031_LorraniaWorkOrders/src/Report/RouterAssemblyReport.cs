namespace Lorrania.WorkOrders.Report
{
    /// <summary>
    /// Router assembly report (report type 018001) of RouterMain: the router, its operations
    /// (RouterWorkCenterList) and under each the bill of material of its sub-router
    /// (RouterWorkCenterForReportList).
    /// </summary>
    public class RouterAssemblyReport : Lorrania.Controls.LorraniaReportLayout
    {
        public RouterAssemblyReport()
            : base("Router Assembly")
        {
            AddFields(Detail, "Router", "RouterNumber", "Part Number", "Item.PartNumber", "Description", "Item.Description");
            var operations = AddList(this, "RouterWorkCenterList", "Seq.", "SequenceNumber", "Work Center", "WorkCenter.Description",
                "Sub-Router", "ItemRouter.RouterNumber", "Quantity", "QuantityRequired:{0:0.####}", "Setup", "SetupTime:{0:0.00}", "Min./Part", "MinutesPerPart:{0:0.00}");
            AddList(operations, "RouterWorkCenterForReportList", "Seq.", "SequenceNumber", "Part Number", "Item.PartNumber",
                "Description", "Item.Description", "Quantity", "QuantityRequired:{0:0.####}");
        }
    }
}
