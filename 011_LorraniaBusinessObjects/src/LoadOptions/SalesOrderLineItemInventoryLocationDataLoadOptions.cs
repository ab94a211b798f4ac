/*
 * Four boolean flags, all false by default, choose related objects to load with a
 * SalesOrderLineItemInventoryLocation.
 */
using System.Data.Linq;
using CysaVio;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class SalesOrderLineItemInventoryLocationDataLoadOptions : BaseDataLoadOptions<SalesOrderLineItemInventoryLocation>
    {
        public bool ItemInventoryLocationLoadWithSalesOrderLineItemInventoryLocation { get; set; }
        public bool SalesOrderStatusLoadWithSalesOrderLineItemInventoryLocation { get; set; }
        public bool ItemLoadWithSalesOrderLineItemInventoryLocation { get; set; }
        /// <summary>
        /// Reaches through the Item that ItemLoadWithSalesOrderLineItemInventoryLocation names.
        /// </summary>
        public bool ItemInventoryLoadWithItem { get; set; }
    }
}
