namespace Lorrania.SalesOrders.Report.Design
{
    /// <summary>
    /// Sales order with kits (report type 019002) of SalesOrderMain: the sales order report with the
    /// kit components of each line.
    /// </summary>
    public class SalesOrderWithKitReport : SalesOrderReport
    {
        public SalesOrderWithKitReport()
            : base("Sales Order")
        {
            AddList(Lines, "SalesOrderLineList.KitList", "Component", "Component.PartNumber",
                "Description", "Component.Description", "Quantity", "ComponentQuantity");
        }
    }
}
