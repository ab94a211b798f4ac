namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Keys of the SalesOrderLineLotStatus rows the MRP detail filters by.</summary>
    public enum ForecastLotStatusEnum { FORECAST_LOT = 1, SALES_ORDER_LINE_LOT = 2, SUGGESTED_ORDER_LINE_LOT = 3 }
}
