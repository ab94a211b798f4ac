namespace Lorrania.SalesOrders.Report.Design
{
    /// <summary>
    /// Sales orders summed by part (report type 046004) of SalesOrdersReport: the by-customer layout
    /// with a line per part number.
    /// </summary>
    public class SalesOrderQueryByItem : SalesOrderQueryByCustomer
    {
        public SalesOrderQueryByItem()
            : base("Sales Orders by Part", "Part Number", "PartNumber")
        {
        }
    }
}
