namespace Lorrania.SalesOrders.Report.Design
{
    /// <summary>
    /// Sales order list with amounts (report type 046002) of SalesOrdersReport: the list with the
    /// ordered, shipped and open amount of each row.
    /// </summary>
    public class SalesOrderListReportAmount : SalesOrderListReport
    {
        public SalesOrderListReportAmount()
            : base("Sales Order List", "Amount", "Lot_ExtendedAmount:{0:c}", "Shipped Amount", "Lot_ShippedAmount:{0:c}",
                "Balance", "Lot_BalanceAmount:{0:c}")
        {
        }
    }
}
