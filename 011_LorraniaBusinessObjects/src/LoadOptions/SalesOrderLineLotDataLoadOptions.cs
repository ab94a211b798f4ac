/*
 * Load options for SalesOrderLineLot with one switch, false by default, for its status record.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class SalesOrderLineLotDataLoadOptions : BaseDataLoadOptions<SalesOrderLineLot>
    {
        public bool SalesOrderLineLotStatusLoadWithSalesOrderLineLot { get; set; }
        public bool SalesOrderLineLoadWithSalesOrderLineLot { get; set; }
        public bool ItemLoadWithSalesOrderLine { get; set; }
    }
}
